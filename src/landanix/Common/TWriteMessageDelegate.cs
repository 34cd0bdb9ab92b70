/*
 * Declares the callback signature used for string message events.
 */
namespace landanix.Common
{
	public delegate void TWriteMessage(string message);
}
