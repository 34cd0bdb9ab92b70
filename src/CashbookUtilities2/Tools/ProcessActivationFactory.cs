/*
 * Creates activation objects bound to the application's shared registry key.
 */
using landanix.Activation;

namespace CashbookUtilities2.Tools;

public static class ProcessActivationFactory
{
    public static TProcessActivation New() => new TProcessActivation
    {
        RegistryKey = RegistryHelperFunctions.RegistryKey
    };
}
