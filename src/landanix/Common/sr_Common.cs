/*
 * Produces a fresh random GUID as a hyphenated string.
 */
using System;

namespace landanix.Common
{
	public class sr_Common
	{
		public static string MakeGUID()
		{
			return Guid.NewGuid().ToString();
		}
	}
}
