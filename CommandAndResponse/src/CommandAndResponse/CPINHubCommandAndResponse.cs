using System.Linq;
using VersionedSerialization;
using System.Runtime.InteropServices;

namespace CommandAndResponse
{
    /// <summary>
    /// Error codes from device to host
    /// </summary>
    public enum CPINErrorType
    {
        /// <summary>
        /// Values with no explicit number count up from 0. NoError is 0 and PingReceived is 22, so
        /// inserting a member anywhere before PingReceived would shift every code after it.
        /// </summary>
        NoError,
        NotReady,
        BadHandle,
        BadIndex,
        BadCommand,
        BadChecksum,
        UnhandledInterrupt,        // Firmware Debug only
        MemoryAllocationFailed,    // CommandPacketPool 
        BadResponseMessageType,    // Should never happen
        InvalidParameter,
        BadUnemeratedCommand,
        PacketOverRun,             // buffer overrun during receive
        PacketUnderRun,
        EventTimedOut,
        InvalidCommandMarker,
        InvalidResponseMarker,
        PacketSizeMismatch,
        OpenFailure,               // one or more devices failed to open during enumeration
        NonEventTimeOut,           // get reported when a timeout occurs and event is not signaled
        PacketLengthChecksumError, // when a length error is found on receive
        BadPacket,                 // got bad checksum or length error on received packet
        NullReference,
        PingReceived,              // This value is received when a ping "Timed Out" event occurs (VT)
        /// <summary>
        /// The codes from 23 to 29 are skipped. Values from 30 up are status reports rather than
        /// faults.
        /// </summary>
        DeltaTimeStatusReport = 30, // This value represents the actual time delta for the USB communication interface

        /// <summary>
        /// This starts a separate range at 100 for the hub's own CAN faults.
        /// RepeaterHasNoConnection then takes 101.
        /// </summary>
        NullCANMaster = 100,       // Null Can master, it should not be null at any time
        RepeaterHasNoConnection,   // Nothing is attached to the repeater

        /// <summary>
        /// These three codes count down from 253 and are listed out of numeric order. The values,
        /// not the listing order, decide what is sent.
        /// </summary>
        UndefinedStimType = 253,        // Bad stim type
        UndefinedDescriptorType = 252,  // Bad descriptor type
        StimFaultError = 251        // Stim Error
    };

    /// <summary>
    /// The CAN bus fault codes use the high nibble: 0x10 through 0x70. The connection states 0xAA
    /// and 0xAB are outside that range.
    /// </summary>
    public enum CAN_ErrorCode
    {
        CAN_Connected = 0xAA,   /**<  value represent connected* */
        CAN_Disconnected = 0xAB, /**<  value represent disconnected * */
        CAN_NoError = 0x0,
        CAN_StuffError = 0x10, /**<Value to indicate a CAN error*/
        CAN_FormError = 0x20, /**<Value to indicate a CAN error*/
        CAN_AcknowledgeError = 0x30, /**<Value to indicate a CAN error*/
        CAN_BitRecessiveError = 0x40, /**<Value to indicate a CAN error*/
        CAN_BitDominantError = 0x50, /**<Value to indicate a CAN error*/
        CAN_CRCError = 0x60, /**<Value to indicate a CAN error*/
        CAN_SoftwareSetError = 0x70,  /**<Value to indicate a CAN error*/
    };

    /// <summary>
    /// Hub commands
    /// </summary>
    public enum CPINHubCommands
    {
        /// <summary>
        /// Zero means no command, so a command field left at its default asks for nothing.
        /// </summary>
        NoCPINCmd = 0,
        GetDeviceConfiguration = 1,
        GetFunctionDescriptorCommand = 2,
        SetFunctionHandleCommand = 3,
        WatchDogWaitForReset = 4,
        WatchDogResetNow = 5,
        SetWatchDogResetTimeout = 6
    };

    /// <summary>
    /// Hub responses
    /// </summary>
    public enum CPINHubResponses
    {
        DeviceConfigurationResponse = 1,
        FunctionDescriptorResponse = 2,
        ComPortReceiveErrorResponse = 3,
        GetSlotIDResponse = 4,
        /// <summary>
        /// The codes from 5 to 9 are skipped, so the responses at 10 and 11 stand apart from the
        /// query responses.
        /// </summary>
        CommandPerformanceResponse = 10,
        InterruptErrorReport = 11
    };

    /// <summary>
    /// LED user interface commands
    /// </summary>
    public enum CPINLedUICommands
    {
        CPINLightOn = 1
    };

    /// <summary>
    /// Delivery or module types
    /// </summary>
    public enum CPINModuleType
    {
        ModuleTypeUnknown = 0,
        /// <summary>
        /// Module types are multiples of 256, or close to them. For example, EstimModule is 512 = 2
        /// × 256, and each device type in CPINDeviceType falls just above its module, such as
        /// EstimController at 514.
        /// </summary>
        SyncBoardModule = 256,
        EstimModule = 512,
        DataAcqModule = 768,
        FootswitchModule = 1024,
        KeyboardModule = 1280,
        PhoticStimModule = 1536,
        /// <summary>
        /// Checkerboard, VideoSync, AmbulatoryRecorder and Addin are not multiples of 256. For
        /// example, 1616 = 1536 + 80, so dividing a module type by 256 does not give a unique
        /// index.
        /// </summary>
        CheckerboardModule = 1616,
        AudioStimModule = 1792,
        DualUSBtoCANModule = 2048,
        VideoSyncModule = 2128,
        TCS9Module = 2304,
        SoftwareModule = 4096,
        AmbulatoryRecorderModule = 4176,
        AddinModule = 4354
    };

    /// <summary>
    /// Device types
    /// </summary>
    public enum CPINDeviceType
    {
        DeviceTypeUnknown = 0,
        /// <summary>
        /// Device type codes are compared by value against what each device reports. Two devices
        /// may not share a value.
        /// </summary>
        SyncController = 257,
        FailsafeController = 513,
        EstimController = 514,
        DataAcqController = 769,
        Amp2ChController = 770,
        Amp12ChController = 774,
        FootswitchController = 1025,
        CheckerboardController = 1105,
        KeyboardController = 1281,
        PhoticStimController = 1537,
        AudioStimController = 1793,
        USBtoCANController = 2049,
        VideoSyncController = 2080,
        TCS9Controller = 2305,
        SummitStimHandleController = 4113,
        AscentStimHandleController = 8209,
        SmartProbeController = 12305,
        AmbulatoryController = 16384,
        VideoRecorderController = 16640,
        NoninXPODController = 16896,
        PepSwitchController = 17152
    };

    /// <summary>
    /// Listing of function types.
    /// </summary>
    public enum TypeOfFunction
    {
        /// <summary>
        /// Function type values are sent in descriptors, so gaps must be kept. Several values match
        /// a module base, such as DataHubFunctionType at 768.
        /// </summary>
        UnknownFunctionFunctionType = 0,
        NullFunctionFunctionType = 1,
        HubFunctionType = 7,
        RepeaterFunctionType = 9,
        TimeStandardFunctionType = 22,
        TriggerInFunctionType = 39,
        TriggerOutFunctionType = 58,
        FirmwareUpdateFunctionType = 80,
        PhoticStimFlashFunctionType = 272,
        OximeterFunctionType = 277,
        Amp2ChControllerFunctionType = 560,
        DualAmpControllerFunctionType = 561,
        AmpUIFunctionType = 567,
        AmpCMRRAdjustFunctionType = 576,
        ContinuityTesterType2ChAmp = 608,
        ContinuityTesterTypeDualAmp = 609,
        DataHubFunctionType = 768,
        EstimFailsafeUIFunctionType = 4148,
        EstimFailsafeClampFunctionType = 4149,
        EstimControllerUIFunctionType = 4160,
        EstimPulseFunctionType = 4164,
        KeyboardButtonFunctionType = 4432,
        KeyboardEncoderFunctionType = 4433,
        KeyboardDisplayFunctionType = 4434,
        IDChipFunctionType = 4435,
        FootswitchFunctionType = 4864,
        AudioStimFunctionType = 5120,
        CheckerboardFunctionType = 5200,
        VideoSyncFunctionType = 5232,
        PepSwitchControllerFunctionType = 5248,
        AscentStimHandleControlFunctionType = 5376,
        SummitStimHandleControlFunctionType = 5392,
        SmartProbeControlFunctionType = 5408,
        USBPortPowerFunctionType = 5456,
        BatteryChargingFunctionType = 8193,
        AmbulatoryAmpFunctionType = 8194,
        AmbRecorderFunctionType = 8196,
        AmbRecorderStatusFunctionType = 8197,
        StoredDataFunctionType = 8198,
        PatientDataFunctionType = 8199,
        PatientInformationFunctionType = 8200,
        CompactFlashStorageFunctionType = 8201,
        TCS9ControllerFunctionType = 12289,
        CPINTestFunctionType = 16385,
        BoardStatusFunctionType = 16386
    };

    /// <summary>
    /// Communication port status
    /// </summary>
    public enum ComPortStatus
    {
        SendOK = 0,
        SendFailed = 1,
        SendBusy = 2,
        TransmitPacketTooBig = 3,
        ReceivePacketTooBig = 4,
        ReceiveBufferFull = 5,
        PacketSequencingError = 6,
        /// <summary>
        /// Value 15 is the upper limit for a 4-bit status field. No status may go above it.
        /// </summary>
        ComPortStatusMaxValue = 15
    };

    /// <summary>
    /// Communication port types
    /// </summary>
    public enum ComPortType
    {
        ComportTypeUndefined = 0,
        ComPortGenericType = 1,
        ComportUSBType = 2,
        ComportCANType = 3,
        ComportUARTType = 4
    };

    /// <summary>
    /// Command message markers
    /// </summary>
    public enum CommandMessageType
    {
        /// <summary>
        /// These markers let a receiver check the start of a packet. A wrong marker gives
        /// InvalidCommandMarker or InvalidResponseMarker.
        /// </summary>
        CommandMessageType0 = 37523,
        PingMessageType = 2468
    };

    /// <summary>
    /// Response message markers
    /// </summary>
    public enum ResponseMessageType
    {
        /// <summary>
        /// Response markers are different from the command markers, so a packet cannot be taken for
        /// the other kind.
        /// </summary>
        ResponseMessageMarker = 15145,
        PongResponseType = 8462
    };

    /// <summary>
    /// Response categories
    /// </summary>
    public enum ResponseCategory
    {
        commandResponseCategory = 1,
        unsolicitedResponseCategory = 2,
        errorResponseCategory = 3,
        errorResponseCategoryWithCommandInfo = 4
    };

    /// <summary>
    /// Default device handles
    /// </summary>
    public enum DefaultDeviceHandles
    {
        /// <summary>
        /// Handles from 0 to 9 are kept for fixed uses. Dynamically assigned handles begin at
        /// FirstAssignedHandle (10).
        /// </summary>
        Unenumerated = 0,
        FootswitchHandle = 1,
        CheckerboardFunctionHandle = 2,
        /// <summary>
        /// This is a fixed handle that never belongs to a device. It is used to get a BadHandle
        /// error.
        /// </summary>
        GuaranteedBadHandle = 5,
        FirstAssignedHandle = 10
    };

    /// <summary>
    /// USB product ids
    /// </summary>
    public enum USB_ProductIDList
    {
        Invalid_PID = 0,
        SyncBoard_PID = 546,
        GalileoEStim_PID = 547,
        USBToCan_PID = 548,
        GalileoKeyboard_PID = 549,
        AudioStim_PID = 550,
        PhoticStim_PID = 551,
        VideoSync_PID = 552,
        USBtoUARTConverter_PID = 656,
        DataHubPID = 42146,
        FootswitchPID = 45184,
        FTDI_USBtoUARTConverter_PID = 24577
    };

    /// <summary>
    /// USB vendor ids
    /// </summary>
    public enum USB_VendorIDList
    {
        Invalid_VID = 0,
        Zalnono_VID = 10176,
        FootswitchVID = 4037,
        FTDI_VID = 1027
    };

    /// <summary>
    /// Compatibility between device and software versions
    /// </summary>
    public enum VersionCompatibility
    {
        Unknown = 0,
        IncompatibleInterface = 1,
        SoftwareVersionDifference = 2,
        OK = 3
    };

    /// <summary>
    /// Log entry types
    /// </summary>
    public enum LogEntryType
    {
        /// <summary>
        /// The values are single bits (1, 2, 4 … 32), so log entry types can be combined into a
        /// mask.
        /// </summary>
        Error = 1,
        Warning = 2,
        Information = 4,
        SuccessAudit = 8,
        FailureAudit = 16,
        StatusOnly = 32
    };

    /// <summary>
    /// Hardware versions of the devices
    /// </summary>
    public enum DeviceHardwareVersion
    {
        /// <summary>
        /// Several members share one value. Converting a number back to a name cannot tell which
        /// device was meant, so compare values only against the expected member.
        /// </summary>
        SyncBoardHardwareVersion = 1,
        EstimHandleHardwareVersion = 1,
        Amp2ChHardwareVersion = 3,
        Amp812ChHardwareVersion = 1,
        DualAmpControllerHardwareVersion = 1,
        EstimHardwareVersion = 3,
        KeyboardHardwareVersion = 3,
        AudioStimHardwareVersion = 2,
        PhoticStimHardwareVersion = 1,
        SmartProbeHardwareVersion = 1,
        SmartProbeEsixHardwareVersion = 1,
        DualUSBtoCANHardwareVersion = 1,
        VideoSyncHardwareVersion = 1,
        DataAcqHardwareVersion = 2,
        TCSIXHardwareVersion = 1,
        PepSwitchHardwareVersion = 1
    };

    /// <summary>
    /// Firmware versions and dates of the devices
    /// </summary>
    public enum DeviceFirmwareVersion
    {
        /// <summary>
        /// InvalidVersion and InvalidFirmwareDate both equal 0. Version and date members share this
        /// one enum, so a version and a date can have the same number.
        /// </summary>
        InvalidVersion = 0,
        InvalidFirmwareDate = 0,
        VersionNotSpecified = 255,
        /// <summary>
        /// The "not specified" markers are 255 for versions and 999 for dates. Both are outside the
        /// ranges of the real entries.
        /// </summary>
        FirmwareDateNotSpecified = 999,
        SyncBoardFirmwareVersion = 102,
        SyncBoardFirmwareDate = 11414,
        SummitEstimHandleFirmwareVersion = 104,
        SummitEstimHandleFirmwareDate = 40516,
        AscentEstimHandleFirmwareVersion = 105,
        AscentEstimHandleFirmwareDate = 40516,
        Amp2ChFirmwareVersion = 100,
        Amp2ChFirmwareDate = 10713,
        DualAmpControllerFirmwareVersion = 113,
        DualAmpControllerFirmwareDate = 12014,
        EstimControllerFirmwareVersion = 105,
        EstimControllerFirmwareDate = 32116,
        EstimFailSafeFirmwareVersion = 103,
        EstimFailSafeFirmwareDate = 32116,
        USBtoCANFirmwareVersion = 102,
        USBtoCANFirmwareDate = 11513,
        KeyboardFirmwareVersion = 200,
        KeyboardFirmwareDate = 40516,
        AudioStimFirmwareVersion = 200,
        AudioStimFirmwareDate = 80515,
        PhoticStimFirmwareVersion = 103,
        PhoticStimFirmwareDate = 82913,
        SmartProbeFirmwareVersion = 100,
        SmartProbeFirmwareDate = 10713,
        DataAcqFirmwareVersion = 300,
        DataAcqFirmwareDate = 121015,
        AmbulatoryFirmwareVersion = 100,
        AmbulatoryFirmwareDate = 10713,
        VideoSyncFirmwareVersion = 100,
        VideoSyncFirmwareDate = 10713,
        TCS9ControllerFirmwareVersion = 1,
        TCS9ControllerFirmwareDate = 91913,
        PepSwitchFirmwareVersion = 101,
        PepSwitchFirmwareDate = 120413
    };

    /// <summary>
    /// Latest bill of material levels of the devices
    /// </summary>
    public enum LatestDeviceBOMLevel
    {
        /// <summary>
        /// Zero means an invalid BOM level, and 255 means no level was given. Every device now
        /// expects level 1.
        /// </summary>
        InvalidBOMLevel = 0,
        ECLevelNotSpecified = 255,
        SyncBoardECLevel = 1,
        SummitEstimHandleECLevel = 1,
        AscentEstimHandleECLevel = 1,
        Amp2ChBoardECLevel = 1,
        Amp8ChBoardECLevel = 1,
        DualAmpControllerBoardECLevel = 1,
        EstimBoardECLevel = 1,
        KeyboardECLevel = 1,
        AudioStimECLevel = 1,
        PhoticStimECLevel = 1,
        VideoSyncECLevel = 1,
        SmartProbeECLevel = 1,
        SmartProbeEsixECLevel = 1,
        DataAcqECLevel = 1,
        AmbulatoryFirmwareECLevel = 1,
        DualUSBtoCANECLevel = 1,
        TCSIXECLevel = 1,
        PepSwitchECLevel = 1
    };
}
