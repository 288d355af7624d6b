using System.Diagnostics.CodeAnalysis;
using System.Linq;
using VersionedSerialization;

/// <summary>
/// Codes start at 1 and count upward; codes of 0xFF and above are handled by the reporter code.
/// </summary>
public enum BoardStatusCommands
{
    GetReporterCountCommand = 0x01,
    GetReporterTypeCommand,
    SetReporterRateCommand,
    ForceReporterUpdateCommmand,
    EnableStatusReportingCommmand,
    // if you need to move commands from here due to a bunch of commands, then you must renumber the responses
    // Don't add any new status commands after 0xFE unless you dupdate the Reporter.cs code.
}

/// <summary>
/// Response codes start at 1.
/// </summary>
public enum BoardStatusResponses
{
    UpdatedStatusResponse = 0x01,
    ReporterCountResponse,
    ReporterTypeResponse

    // Don't add any new status responses after 0xFF unless you dupdate the Reporter.cs code.
}
