/*
 * Returns the entry assembly's major.minor.build version, or an empty string when there is no
 * entry assembly.
 */
using System.Reflection;

namespace RadiusCSharp.Core.AssemblyTools;

public static class AssemblyVersionFunctions
{
    public static string MajorMinorPatch() => Assembly.GetEntryAssembly()?.GetName().Version.ToString(3) ?? "";
}
