/// <summary>
/// Zero means no line; the legacy names in the trailing notes are the old bit names.
/// </summary>
public enum EstimControlLine
{
    EstimUndefinedBitLine = 0x00,
    HV5EnableControlLine = 0x01, // LVPS
    HV400EnableControlLine = 0x02, // HVPS
    ControllerOutputClampControlLine = 0x03, // was ClampGndBit
    CableClampGroundControlLine = 0x04,// was ControllerOutputGndBit
    ControllerOutputConnectAControlLine = 0x05,// was ControllerOutputConnectABit
    ControllerOutputConnectBControlLine = 0x06, //was ControllerOutputConnectBBit
    FailsafeOutputClampControlLine = 0x07,
    CurrentDriveEnablePositiveControlLine = 0x08,
    CurrentDriveEnableNegativeControlLine = 0x09
}
