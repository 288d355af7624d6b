namespace CommandAndResponse
{
    /// <summary>
    /// One-byte command codes; values of 0xFF and above are read as reporter requests.
    /// </summary>
    public enum AmbAmplifierCommands
    {
        SetCommonRefCommand = 0x02,
        SetIndividualReferenceCommand = 0x03,
        SetAmpImpedanceState = 0x04,
        SetOperatingModeCommand = 0x05,
        SetRecordingStateCommand = 0x06,
        ClearStoredDataFast = 0x07,
        SetRecorderTimes = 0x08,
        GetRecorderTimes = 0x09,
        EnableEegAmplifierDataStorageRateAdjust = 0x0A,
        GetRecorderTickTimes = 0x0B,
        GetCommonRefCommand = 0x0C,
        GetIndividualReferenceCommand = 0x0D,
        SetAmpImpedanceMode = 0x0E,
        SetCalibrationMode = 0x0F,
        
        // NOTE ! Do not add more commands past 0xFE, they'll be interpreted as reporter requests
        // also, if you need to move commands from here due to a bunch of commands, then you must renumber the responses
    }
}
