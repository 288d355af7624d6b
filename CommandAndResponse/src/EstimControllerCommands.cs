using VersionedSerialization;

//  Command IDs 10 - 19 are reserved for responses.
//  Command IDs 20 - 29 are reserved for UI responses.
//  Command IDs 30 - 39 reserved for error responses
//  Command IDs 50 - 59 are reserved for Estim Commands.
//  Command IDs 120 - 129 are reserved for Estim messages.
public enum EstimControllerCommands
{
    /// <summary>
    /// Codes 1-3 and 7-9 are unused here.
    /// </summary>
    EnableLoadResistor = 0x04,
    EnableHandlePower = 0x05,
     GetEstimSensorOffsetReadings = 0x06,
    EstimControlBitEnable = 0x0A,
    EstimControlBitReadback = 0x0B,
    SetDACRequest = 0x0C, // Added for Summit
    ResetDACRequest = 0x0D, // Added or Summit
     GetQueueCountCommand =0x0E, // summit
}
