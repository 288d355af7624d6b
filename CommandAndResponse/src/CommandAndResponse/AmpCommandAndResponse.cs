namespace CommandAndResponse
{
    /// <summary>
    /// Amplifier user interface commands
    /// </summary>
    public enum AmpUICommands
    {
        AmpLightOn = 1,
        SetAmpLED = 2
    };

    /// <summary>
    /// Amplifier user interface responses
    /// </summary>
    public enum AmpUIResponses
    {
        AmpButtonPressed = 1
    };

    /// <summary>
    /// Operating mode of the amplifier
    /// </summary>
    public enum AmplifierMode
    {
        Unknown = 0,
        Active = 1,
        Calibrate = 2,
        MeasureActiveImpedance = 3,
        MeasureReferenceImpedance = 4,
        MeasureGroundImpedance = 5
    };

    /// <summary>
    /// EEG common reference selection
    /// </summary>
    public enum EEGCommonReference
    {
        /// <summary>
        /// Unknown is -1 so that the value 0 can stay A1, the first real electrode.
        /// </summary>
        Unknown = -1,
        A1 = 0,
        T3 = 1,
        C3 = 2,
        Cz = 3,
        C4 = 4,
        T4 = 5,
        A2 = 6,
        /// <summary>
        /// Gnd is 7, the last slot in the 0 to 7 range of selectable references.
        /// </summary>
        Gnd = 7
    };
}
