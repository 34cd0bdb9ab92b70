/*
 * Declares MapLoop, an enum with the two values Continue and Break.
 */
namespace CashbookUtilities2.Model.Mapping
{
    public enum MapLoop
    {
        Continue,
        Break
    }
}
