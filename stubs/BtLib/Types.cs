// Stand-in for BtLib (Btrieve access to Pastel data): operations, extended-read modes and the status exception.
namespace BtLib
{
    public enum Operation : short
    {
        Insert = 2,
        Update = 3,
        Get_Equal = 5,
        Get_First = 12,
        Get_Next_Extended = 36
    }

    public enum ExtendedMode
    {
        New,
        Append
    }

    public class Exception : System.Exception
    {
        public Exception(short errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public short ErrorCode { get; }

        public override string ToString() => "Btrieve status " + ErrorCode + ": " + Message;
    }
}
