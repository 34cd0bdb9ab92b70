/*
 * Extension form of string.IsNullOrWhiteSpace, so it can be called on a null reference.
 */
namespace RadiusCSharp.Core.Strings;

public static class StringFunctions
{
    public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);
}
