/// <summary>
/// TCS9 pulse polarity: Positive is 1 and Negative is 2.
/// </summary>
public enum TCS9PulsePolarity
{
    Positive = 1,
    Negative
}
