namespace landanix.Common
{
    /// <summary>
    /// Delegate type for a callback that receives a message string to output.
    /// </summary>
    /// <param name="message">The message text to write.</param>
    public delegate void TWriteMessage(string message); 
}
