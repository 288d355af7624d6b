//  Note that the value for PADCH9 should also change; its value is defined in Estim.cpp as 0x08. 
//  A pulse function may have up to ten pulse measurements.  Each pulse has a sensor reading for each electrode channel
public enum EstimADCLimits
{
    /// <summary>
    /// 8 sensors times up to 10 pulses gives up to 80 readings per pulse function.
    /// </summary>
    EstimADCSensorCount = 8,
    EstimADCMaxPulseMeasurements = 10
}
