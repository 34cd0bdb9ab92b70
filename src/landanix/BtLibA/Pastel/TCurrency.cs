/*
 * Holds one currency's code, description, multiply flag, and this-year and last-year rates.
 */
using System;


namespace landanix.BtLibA.Pastel
{
    public class TCurrency
    {
        public Int16 CurrCode;
        public string CurrDesc;
        public bool MustMultiply;
        public decimal[] RateThis = new decimal[13]; // 1..12
        public decimal[] RateLast = new decimal[13]; // 1..12
    }
}
