/// <summary>
/// Source of a TCS9 sensor conversion request: 0 none, 1 idle function, 2 pulse function.
/// </summary>
public enum TCS9SensorConversionRequestSource
{
    TCS9ConversionRequestNone = 0,
    TCS9ConversionRequestIsIdleFunction = 1,
    TCS9ConversionRequestIsPulseFunction = 2
}
