//  A pulse function may have up to ten pulse measurements.  Each pulse has a sensor reading for each electrode channel
public enum TCS9ADCLimits
{
    /// <summary>
    /// 6 sensors times up to 10 pulses gives up to 60 readings.
    /// </summary>
    TCS9ADCSensorCount = 6,
    TCS9ADCMaxPulseMeasurements = 10
}
