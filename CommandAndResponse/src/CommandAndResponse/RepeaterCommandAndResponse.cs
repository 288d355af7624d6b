/*
 * Repeater command, connectivity check mode and response codes, each enum numbered on its own from
 * 1, or for modes from an invalid 0.
 */
namespace CommandAndResponse
{
    /// <summary>
    /// Commands
    /// </summary>
    public enum RepeaterCommands
    {
        ResetAttachedDeviceCommand = 1,
        SetHubHandleCommand = 2,
        ConnectionStatusCommand = 3,
        /// <summary>
        /// No command uses 4; PowerEnableCommand jumps to 5.
        /// </summary>
        PowerEnableCommand = 5,
        SetConnectivityCheckModeCommand = 6
    };

    /// <summary>
    /// Connectivity check modes
    /// </summary>
    public enum RepeaterConnectionCheckMode
    {
        /// <summary>
        /// Zero is reserved as invalid, so a default-initialized mode reads as invalid rather than
        /// as Off.
        /// </summary>
        ConnectivityCheckModeInvalid = 0,
        ConnectivityCheckModeOff = 1,
        ConnectivityCheckModeDefault = 2,
        ConnectivityCheckModeFast = 3,
        ConnectivityCheckModeQuiet = 4
    };

    /// <summary>
    /// Responses
    /// </summary>
    public enum RepeaterResponses
    {
        ConnectionStatusResponse = 1,
        CommunicationErrorResponse = 2,
        ConnectionChangeResponse = 3,
        EnableConnectivityCheckResponse = 4,
        CommandVerifyFailed = 5,
        ResponseVerifyFailed = 6
    };
}
