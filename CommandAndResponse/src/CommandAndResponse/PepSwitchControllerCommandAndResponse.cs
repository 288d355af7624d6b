namespace CommandAndResponse
{
    /// <summary>
    /// Status LED modes
    /// </summary>
    public enum PepStatusLEDMode
    {
        /// <summary>
        /// Values start at 1, so zero is not a valid LED mode.
        /// </summary>
        SteadyOn = 1,
        Flashing = 2,
        Off = 3
    };

    /// <summary>
    /// Limits related to the switch controller
    /// </summary>
    public enum PepSwitchADCLimits
    {
        /// <summary>
        /// This is a count of sensors and not a message code.
        /// </summary>
        PepSwitchADCSensorCount = 4
    };

    /// <summary>
    /// Commands
    /// </summary>
    public enum PepSwitchControllerFunctionCommands
    {
        SetRelayControlDAC = 1,
        SetPepStatusLED = 2,
        GetSenseValues = 3
    };

    /// <summary>
    /// Responses
    /// </summary>
    public enum PepSwitchControllerFunctionResponses
    {
        GetSenseValuesResponse = 1
    };
}
