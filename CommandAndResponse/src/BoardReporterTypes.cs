/// <summary>
/// Rate codes run from 0 to 4; adding more also requires changes to the reporter code.
/// </summary>
public enum BoardReporterRate
{
    ReporterDisable = 0x00,
    ReporterUpdateEverySecond = 0x01,
    ReporterUpdateEveryTenSeconds = 0x02,
    ReporterUpdateEveryMinute = 0x03,
    ReporterUpdateOnChange = 0x04, // only for temperature sensors
    // Don't add any new rates after 5 unless you dupdate the Reporter.cs code.
}

/// <summary>
/// Reporter type codes 4-9 are unassigned.
/// </summary>
public enum BoardReporterTypes
{
    BoardReporterTypeInvalid = 0x00,
    BoardReporterDebugTestType = 0x01,
    ComponentTemperatureReporterType = 0x02,
    LeakageCurrentReporterType = 0x03,
    PatientTemperatureReporterType = 10,
    Plus15VoltCPINSupplyReporterType = 11
}
