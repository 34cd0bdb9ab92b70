/*
 * Holds a licence's activation flag and expiration date, both settable.
 */
using System;

namespace CashbookUtilities2.Interfaces
{
    public interface ILicenseDescriptor
    {
        bool IsActivated { get; set; }
        DateTime ExpirationDate { get; set; }
    }
}
