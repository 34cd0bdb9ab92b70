/*
 * Two-valued debit or credit flag with explicit values 0 and 1.
 */
namespace TelneMex
{
    public enum TDebitCredit
    {
        Debit = 0,
        Credit = 1
    }
}
