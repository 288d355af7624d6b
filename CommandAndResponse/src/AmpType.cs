/// <summary>
/// Amplifier kinds by channel count; -1 is undefined and AmpTypeCount is 3.
/// </summary>
public enum AmpType
{
    TypeUndefined = -1,
    TwoChannel = 0,
    FourChannel = 1,
    EightChannel = 2,
    AmpTypeCount = 3
}
