namespace CommandAndResponse
{
    /// <summary>
    /// Gaps in these codes are left open; values of 0xFF and above are read as reporter requests.
    /// </summary>
    public enum AmbRecorderCommands
    {
        FlashLEDCommand = 0x01,
        GetVersionCommand = 0x04,
        BatteryVoltageCommand = 0x05,
        GetCanStreamInfo = 0x06,
        GetRecorderStreamInfo = 0x07,
        GetCanStreamCount = 0x08,
        GetRecorderStreamCount = 0x09,
        GetRecordingStatus = 0x0C,
        GetRecorderTimes = 0x0E,
        GetRecorderTickTimes = 0x0F,

        // NOTE ! if you need to move commands from here due to a bunch of commands, then you must renumber the responses
        // NOTE ! Do not add more commands past 0xFE, they'll be interpreted as reporter requests
    }
}
