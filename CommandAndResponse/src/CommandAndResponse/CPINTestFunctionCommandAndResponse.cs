namespace CommandAndResponse
{
    /// <summary>
    /// Test function commands
    /// </summary>
    public enum CPINTestFunctionCommands
    {
        /// <summary>
        /// These commands fault the firmware on purpose, so they are only for test runs.
        /// </summary>
        ForceStackOverflow = 1,
        ExecuteBadInstruction = 2,
        ForceUSBTimeoutCommand = 3,
        SendBlockCommand = 4,
        EchoKnownResponseCommand = 5
    };

    /// <summary>
    /// Test function responses
    /// </summary>
    public enum CPINTestFunctionResponses
    {
        EchoSpeedResponse = 1
    };
}
