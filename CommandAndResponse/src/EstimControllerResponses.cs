using VersionedSerialization;

//  Command IDs 0 - 39 are reserved for responses.
public enum EstimControllerResponses
{
    /// <summary>
    /// SwitchPressed and ReportADCValue are fixed firmware codes and must not move.
    /// </summary>
    EstimSensorPulseReadings = 0x01,

    SwitchPressed = 0x14, // this FW response has been here for a while - don't change it
    ReportADCValue = 0x15, // and this one..
     EstimReportControlBitReadback = 0x16,
     GetQueueCountResponse =0x17, 

     //  Command IDs 10 - 19 are reserved for responses.
    //  Command IDs 20 - 29 are reserved for UI responses.
    //  Command IDs 30 - 39 reserved for error responses
    //  Command IDs 50 - 59 are reserved for Estim Commands.
    //  Command IDs 120 - 129 are reserved for Estim messages.
}
