/// <summary>
/// Biphasic pulse order: 1 puts the positive phase first, 2 the negative.
/// </summary>
public enum TCS9BiphasicPolarity
{
    PositiveFirst = 1,
    NegativeFirst
}
