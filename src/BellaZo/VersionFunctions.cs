using System;

namespace BellaZo
{
    /// <summary>
    /// Static holder for the application version string.
    /// </summary>
    public static class VersionFunctions
    {
        /// <summary>
        /// Gets or sets the application version string.
        /// </summary>
        public static String ApplicationVersion { get; set; }
    }
}
