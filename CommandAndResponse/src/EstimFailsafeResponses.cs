    //  Command IDs 10 - 19 are reserved for experiment responses.
    //  Command IDs 20 - 29 are reserved for UI responses.
    //  Command IDs 30 - 39 reserved for error responses
    //  Command IDs 50 - 59 are reserved for Estim Commands.
    //  Command IDs 120 - 129 are reserved for messages

public enum EstimFailsafeResponses
{
    /// <summary>
    /// Code 0x01 reports a fault from overcurrent protection.
    /// </summary>
    ReportFailsafeError = 0x01, // overcurrent protection
    FailsafeReportControlBitReadback = 0x14,
}
