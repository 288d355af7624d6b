/// <summary>
/// Failsafe control bit codes: 0 is undefined and 1 is the output clamp.
/// </summary>
public enum EstimFailsafeControlBit
{
    FailsafeUndefinedBitSet = 0x00,
    OutputClampControlBit = 0x01,
}
