/// <summary>
/// TCS9 descriptor table size is 4; electrode count and maximum pulses are both 9.
/// </summary>
public enum TCS9DescriptorProperties
{
    TCS9DescriptorTableSize = 0x04,
    TCS9ElectrodeCount = 0x09,
    TCS9MaxPulseCount = 0x09,
}
