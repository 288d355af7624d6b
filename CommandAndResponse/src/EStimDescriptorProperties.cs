/// <summary>
/// Electrode connection codes 0 to 3, and a descriptor table size of 3.
/// </summary>
public enum ElectrodeStimulusConnection
{
    NoConnect = 0,
    Anode = 1,
    Cathode = 2,
    Shorted = 3,
}

public enum EStimDescriptorProperties
{
    EStimDescriptorTableSize = 0x03,
}
