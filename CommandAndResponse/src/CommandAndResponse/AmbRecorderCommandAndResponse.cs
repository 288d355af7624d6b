using System.Linq;
using VersionedSerialization;

namespace CommandAndResponse
{
    /// <summary>
    /// Status when querying information on the ambulatory device
    /// </summary>
    public enum AmbRecorderStatus
    {
        /// <summary>
        /// Values start at 1, so a zero read from the device matches no member of this enum.
        /// </summary>
        Idle = 1,                  // Doing nothing
        WaitingToStart = 2,        // Recorder in recording mode and waiting to start
        WaitingToRestart = 3,      // Recorder recording another sleep day 
        RecordingInProgress = 4,   // Recorder recording data to the compact flash
        RecordingComplete = 5      // Recorder recording complete
    } ; 
 
    /// <summary>
    /// Status of the ambulatory device
    /// </summary>
    public enum AmbRecordingState
    {
        Running = 1,             // Currently in battery mode and recording
        DelayedStart = 2,        // Waiting for signal from DAC
        Stopped = 3              // Done recording
    };

    /// <summary>
    /// Possible responses from Recorder
    /// </summary>
    public enum AmbRecorderResponses
    {
        /// <summary>
        /// Codes 1 and 3 are not used here. Each value is the wire code, so any gap must stay open
        /// and no member may be renumbered.
        /// </summary>
        VersionResponse = 2,
        BatteryVoltageResponse = 4,
        CanStreamInfoResponse = 5,
        RecorderStreamInfoResponse = 6,
        SetRecorderTimesAcknowledge = 7,
        GetRecorderTimesResponse = 8,
        GetRecorderTickTimesAcknowledge = 9,
        GetCommonReferenceResponse = 10,
        GetIndividualReferenceResponse = 11,
        SetIndividualReferenceAcknowledge = 12,
        GetCanStreamCountResponse = 13,
        GetRecorderStreamCountResponse = 14,
        /// <summary>
        /// The jump from 14 to 18 leaves codes 15 to 17 unassigned, so they match no member here.
        /// </summary>
        GetRecordingStatusResponse = 18,
        SetRecordingStateCommandAcknowledge = 19,
        SetAmpImpedanceModeAcknowledge = 20,
        SetAmpImpedanceStateAcknowledge = 21,
        SetCalibrationModeAcknowledge = 22,
    }

    /// <summary>
    /// Charging status of the recorder battery
    /// </summary>
    public enum BatteryChargingStatus
    {
        /// <summary>
        /// Zero is kept for Unknown, so a field that was never set reads as Unknown and not as a
        /// real state.
        /// </summary>
        Unknown = 0,
        NoBatteryDetected = 1,
        Charging = 2,
        Ready = 3
    };

    /// <summary>
    /// Compact flash storage commands
    /// </summary>
    public enum CompactFlashStorageCommands
    {
        /// <summary>
        /// These command codes are a separate numbering from the response codes below, which begin
        /// at 1 as well.
        /// </summary>
        GetCompactFlashAttributesCommand = 1,
        ReadCompactFlashSectorsCommand = 2,
        ResetCompactFlashDataSectorNumberCommand = 3,
        GetWalkaboutCompactFlashBlockInfoRev2Command = 4,
        GetCompactFlashSectorFromSequenceNumberCommand = 5,
        ClearPatientDataCommand = 6,
        WriteCompactFlashSectorCommand = 7,
        ClearPatientInformationCommand = 8,
        WritePatientInformationCommand = 9,
        GetEventLogCountCommand = 10,
        GetCompactFlashSectorMapping = 11
    };

    /// <summary>
    /// Compact flash storage responses
    /// </summary>
    public enum CompactFlashStorageResponses
    {
        /// <summary>
        /// Response codes do not match the command codes one to one. For example,
        /// ClearPatientDataCommand is 6 but ClearPatientDataResponse is 8, because the unsolicited
        /// responses take slots in between.
        /// </summary>
        GetCompactFlashAttributesResponse = 1,
        ReadCompactFlashSectorsResponse = 2,
        ReadCompactFlashSectorsUnsolicitedResponse = 3,
        ResetCompactFlashDataSectorNumberResponse = 4,
        GetWalkaboutCompactFlashBlockInfoRev2Response = 5,
        GetCompactFlashSectorFromSequenceNumberResponse = 6,
        GetCompactFlashSectorFromSequenceNumberUnsolicitedResponse = 7,
        ClearPatientDataResponse = 8,
        SendCompactFlashEraseProgressResponse = 9,
        WriteCompactFlashSectorResponse = 10,
        ClearPatientInformationResponse = 11,
        WritePatientInformationResponse = 12,
        GetEventLogCountResponse = 13,
        GetCompactFlashSectorMappingResponse = 14
    };
}
