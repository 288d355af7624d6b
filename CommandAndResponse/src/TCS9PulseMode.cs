/// <summary>
/// TCS9 pulse modes 1 to 4: two single-polarity modes and two biphasic orders.
/// </summary>
public enum TCS9PulseMode
{
    SinglePositive = 1,
    SingleNegative,
    BiphasicPositiveFirst,
    BiphasicNegativeFirst
}
