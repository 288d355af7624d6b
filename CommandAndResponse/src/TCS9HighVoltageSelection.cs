/// <summary>
/// Selectable TCS9 high voltage levels, coded 1 to 4 in ascending order.
/// </summary>
public enum TCS9HighVoltageSelection
{
    FiveHundredThirtyThreeVolts = 1,
    EightHundredVolts = 2,
    NineHundredFiftyTwoVolts = 3,
    TwelveHundredSeventeenVolts = 4
}
