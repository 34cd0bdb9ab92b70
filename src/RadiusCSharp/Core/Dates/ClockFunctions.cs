using System;

namespace RadiusCSharp.Core.Dates;

/// <summary>
/// The result has DateTimeKind.Unspecified, so it is not marked as UTC.
/// </summary>
public static class ClockFunctions
{
    // South African Standard Time: UTC+2 all year.
    public static DateTime NowZa() => new DateTime(DateTime.UtcNow.AddHours(2).Ticks);
}
