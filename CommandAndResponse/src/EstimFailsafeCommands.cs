using VersionedSerialization;

//  Command IDs 10 - 19 are reserved for experiment responses.
//  Command IDs 20 - 29 are reserved for UI responses.
//  Command IDs 30 - 39 reserved for error responses
//  Command IDs 50 - 59 are reserved for Estim Commands.
//  Command IDs 120 - 129 are reserved for messages
public enum EstimFailsafeCommands
{
    /// <summary>
    ///  Enables or disable a control bit.
    /// </summary>
    FailsafeControlBitEnable  = 0x0A,
    /// <summary>
    /// The readback reply comes back as FailsafeReportControlBitReadback, code 0x14.
    /// </summary>
    FailsafeControlBitReadback = 0x0B,
}
