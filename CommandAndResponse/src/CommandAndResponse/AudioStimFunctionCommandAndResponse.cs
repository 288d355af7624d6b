using VersionedSerialization;

namespace CommandAndResponse
{
    /// <summary>
    /// Stimulus types audio stimulator can produce
    /// </summary>
    public enum AudioStimType
    {
        /// <summary>
        /// Later members have no explicit value, so they count up from 0. Putting a new member in
        /// the middle would shift every value after it on the wire.
        /// </summary>
        AudioStimDisabled = 0,    // indicates the audio stim type field is disabled
        ClickStimType,
        ToneStimType
    } ;

    /// <summary>
    /// Polarity type for click-like stimuli
    /// </summary>
    public enum AudioStimPolarityType
    {
        /// <summary>
        /// Zero means invalid, so a field left at its default is never read as a real polarity.
        /// </summary>
        PolarityInvalid = 0,
        Positive_Condensation,
        Negative_Rarefaction,
        Alternating
    } ;

    /// <summary>
    /// Envelope types
    /// </summary>
    public enum AudioStimEnvelopeType
    {
        /// <summary>
        /// None (0) and Rectangular (1) are separate codes, and the order of the shapes sets their
        /// wire values from 2 upward.
        /// </summary>
        None = 0,                // No effect
        Rectangular,
        Linear,                // amplitude varies linearly with time between zero an full amplitude
        Hanning,                // amplitude varies according to one half a Hanning window shape
        Gaussian,                // amplitude varies according to one half a Gaussian shape
        Blackman                // amplitude varies according to one half a Blackman window shape
    } ;

    /// <summary>
    /// Masking noise type
    /// </summary>
    public enum AudioStimMaskingType
    {
        NoMasking = 0,            // indicates that no masking should be supplied
        White = 1,                // white noise
        HighPass = 2,            // high pass noise
        Notched = 3,              // notched noise
        /// <summary>
        /// LastValue has the same value as Notched, 3. Converting 3 back may return either name,
        /// and any new masking type must also move LastValue.
        /// </summary>
        LastValue = 3             // indicates the last masking type
    } ; 

    /// <summary>
    /// Commands
    /// </summary>
    public enum AudioStimFunctionCommands
    {
        /// <summary>
        /// The later commands get the values 2, 3 and 4 implicitly, so the order of the members
        /// matters.
        /// </summary>
        SetStimulusIntensityCommand = 1, // attenuation level for this stim
        SetMaskingDescriptorCommand,     // Masking noise to go the next stim
        SetMaskingIntensityCommand,      // attenuation level for the background noise
        SetAttenuatorLevelCommand        // Set the amplitude for the next stimulus
    };

    /// <summary>
    /// Responses
    /// </summary>
    public enum AudioStimFunctionResponses
    {
        AudioStimSensorReadings = 1
    };
    
    /// <summary>
    /// Limits related to AudioStim
    /// </summary>
    public enum AudioStimADCLimits
    {
        /// <summary>
        /// This is a count and not a message code. It gives the number of sensor values and must
        /// match the device.
        /// </summary>
        AudioStimADCSensorCount = 9,
        AudioStimADCStimReadingCount = 2      // number of audiostim physiological sensor readings per transmitted reading block
    } ;

    /// <summary>
    /// Audio stim descriptor properties
    /// </summary>
    public enum AudioStimDescriptorProperties
    {
        AudioStimSettingsCount = 4
    };

    /// <summary>
    /// Sound isolation attenuator level
    /// </summary>
    public enum AudioAttenuatorValue
    {
        /// <summary>
        /// Zero means the field is unspecified. The real attenuator levels begin at 1.
        /// </summary>
        NoAttenuationSpecified = 0,
        ZerodBAttenuation,        // No attenuation
        FifteendBAttenuation,     // 15 dB attenuation
        FiftyPointFivedBAttenuation// 50.5 dB attenuation
    };
}
