/*
 * Defines the numeric codes used with the amplifier controller. These are the command and response
 * IDs, and the setting values that the comments mark as command arguments: gain and low-cut steps,
 * operating modes, input configurations, calibration and impedance signal names, and crosspoint
 * switch inputs and outputs. Only enums are declared, so each meaning rests on its number alone,
 * and renumbering a member changes the value any code using it produces. Several enums leave 0
 * unused or reserve it for an invalid or not-connected entry. Members without an explicit value
 * count up from the one before.
 */
using System.Linq;

public enum AmpControllerCommands
{
    /// <summary>
    /// Command IDs start at 1, and 8, 9 and 20 are not assigned.
    /// </summary>
    SetLowCutCommand = 1,
    SetGainCommand = 2,
    SetAmplifierOperatingModeCommand = 3,
    SetCalibrationSignalCommand = 4,
    SetImpedanceSignalCommand = 5,
    SetAmpInputConfigurationCommand = 6,
    SetBufferBoardInputConfigurationCommand = 7,

    EnableAnalogBoardPower = 10,
    EnableBufferBoardPower = 11,

    /// <summary>
    /// The crosspoint commands use 12 to 14, between the power commands and the board configuration
    /// commands.
    /// </summary>
    ResetCrosspointSwitches = 12,
    ReadCrosspointSwitches = 13,
    SetCrosspointSwitches = 14,

    SetAnalogBoardConfiguration = 15,
    EnableGroundImpedanceCheckCommand = 16,

    GetGainCommand = 17,
    GetLowcutCommand = 18,
    GetAmpInputConfigurationCommand = 19,

    //  Ground protection command
    EnableBarrierCapCommand = 21,

    //  Amp controller commands for common mode rejection adjustment
    WriteCMRRValueCommand = 0x16,
    /// <summary>
    /// 0x17 is 23, so the hex CMRR IDs 0x16 to 0x19 run on as 22 to 25 straight after
    /// EnableBarrierCapCommand at 21.
    /// </summary>
    ReadCMRRValueCommand = 0x17,
    WriteCMRRMemoryCommand = 0x18,
    ReadCMRRRegisterCommand = 0x19,

    //  Command IDs 30 - 39 are reserved for responses.
    //  Command IDs 40 - 49 are reserved for messages        
}

public enum AmpControllerResponses
{
    /// <summary>
    /// Responses count up from 20 to 25 and then restart at 30. The numbers 20 to 25 also appear in
    /// AmpControllerCommands with different meanings there.
    /// </summary>
    WriteCMRRValueResponse = 20,
    ReadCMRRValueResponse,
    ReadCMRRRegisterResponse,
    ReadCrosspointSwitchResponse,
    SetCrosspointSwitchesResponse,
    /// <summary>
    /// SetAnalogBoardConfigurationResponse gets 25 by counting on from 20.
    /// </summary>
    SetAnalogBoardConfigurationResponse,

    //  Command IDs 30 - 39 are reserved for responses.
    GetGainResponse = 30,
    GetLowcutResponse,
}

/// <summary>
/// Gain settings for the two channel amplifier.
/// </summary>
public enum Amp2ChGainSettings
{
    /// <summary>
    /// Values 1 to 4 give gains of 1, 4, 40 and 400. Unlike the 4Ch and 8Ch gain enums, this one
    /// has no member for 0.
    /// </summary>
    Gain_x1_2Ch = 1,
    Gain_x4_2Ch,
    Gain_x40_2Ch,
    Gain_x400_2Ch,
}

//  Amplifier Operating Modes
public enum AmplifierOperatingMode
{
    /// <summary>
    /// These are codes, not flags: 3 is unused, and 5 holds the bits of 1 and 4, so a bitwise test
    /// for ImpedanceActive also matches CalibrationActive.
    /// </summary>
    AmplifierInactive = 0x00,
    AcquireModeActive = 0x01,
    ContinuityCheckActive = 0x02,
    ImpedanceActive = 0x04,
    CalibrationActive = 0x05,
}

/// <summary>
/// Amp2Ch LowCut settings.
/// </summary>
public enum Amp2ChLowcutSettings
{
    /// <summary>
    /// Values 1 to 8 step up through cutoffs of 0.3, 1, 3.2, 10, 32, 100, 320 and 1000 Hz, about a
    /// factor of 3.16 per step.
    /// </summary>
    LowCut_0point3Hz_2Ch = 1,
    LowCut_1Hz_2Ch,
    LowCut_3point2Hz_2Ch,
    LowCut_10Hz_2Ch,
    LowCut_32Hz_2Ch,
    LowCut_100Hz_2Ch,
    LowCut_320Hz_2Ch,
    LowCut_1000Hz_2Ch,
}

//  Used as command for SetAmpInputConfiguration
public enum AmpInputConfiguration
{
    /// <summary>
    /// Values 0x00 to 0x0D are contiguous, with the third and fourth ground measurements placed
    /// after the calibration entries. 0x0E is unused and Invalid is 0x0F.
    /// </summary>
    AmpInputsIsolated = 0x00,
    SetToPatientConnections = 0x01, // This is the normal amplifier configuration used for EP or EEG recordings.
    SetForActiveImpedanceMeasurement = 0x02,
    SetForReferenceImpedanceMeasurement = 0x03,
    SetForRef1ImpedanceMeasurement = 0x04,
    SetForRef2ImpedanceMeasurement = 0x05,
    SetForGroundImpedanceMeasurement1 = 0x06,
    SetForGroundImpedanceMeasurement2 = 0x07,
    SetToCalibrateChannel1 = 0x08,
    SetToCalibrateChannel2 = 0x09,
    SetToCalibrateAllChannels = 0x0a,
    SetForGroundImpedanceMeasurement3 = 0x0B,
    SetForGroundImpedanceMeasurement4 = 0x0C,
    SetForEPGroundImpedanceMeasurement = 0x0D,
    Invalid = 0x0F,
}

//  Used as command for SetBufferBoardInputConfiguration
public enum DualAmpControllerBufferBoardInputConfiguration
{
    /// <summary>
    /// Values start at 1, so 0 names no buffer board configuration.
    /// </summary>
    BufferBoardInputConfigDisconnect = 0x01,
    BufferBoardInputConfigSetForElectrode = 0x02,
    BufferBoardInputConfigSetForCalibration = 0x03,
    BufferBoardInputConfigSetForGroundInpedance = 0x04,
}

/// <summary>
/// Amp2Ch signal generator frequencies.
/// </summary>
public enum Amp2ChSignalGeneratorFrequency
{
    /// <summary>
    /// Values 1 to 4 rise with frequency.
    /// </summary>
    TwentyHz = 0x01,
    FortyHz,
    OneHundredHz,
    OneThousandHz
}

//  Calibration Signal Names - used as command for SetCalibrationSignal
public enum AmpCalibrationSignalNames
{
    /// <summary>
    /// 0 disconnects, 1 to 6 pick amplitudes rising from 50 uV to 10 mV, 7 routes oscillator 0
    /// positive and 8 routes ground.
    /// </summary>
    CalSignalNotConnected = 0x00,
    CalSignal50uV = 0x01,
    CalSignal200uV = 0x02,
    CalSignal500uV = 0x03,
    CalSignal2mV = 0x04,
    CalSignal5mV = 0x05,
    CalSignal10mV = 0x06,
    CalSignalOsc0Pos = 0x07,
    CalSignalGnd = 0x08
}

//  Names of EMG impedance input matrix - used as command for SetCrosspointSwitches
public enum AmpEMGImpedanceSignalNames
{
    /// <summary>
    /// Same numbering as AmpEPImpedanceSignalNames: 0 is off, 1 to 4 are the two oscillators'
    /// positive and negative sides, and 5 is ground.
    /// </summary>
    EMGImpedanceSignalNotConnected = 0x00,
    EMGImpedanceSignalOSC0Pos = 0x01,
    EMGImpedanceSignalOSC0Neg = 0x02,
    EMGImpedanceSignalOSC1Pos = 0x03,
    EMGImpedanceSignalOSC1Neg = 0x04,
    EMGImpedanceSignalGnd = 0x05
}

public enum AmpEMGImpedanceOutputNames
{
    /// <summary>
    /// Channel n's A end is 2n-1 and its R end is 2n; for channel 3, 3A is 5 and 3R is 6.
    /// </summary>
    EMGImpedanceOutputNotConnected = 0x00,
    EMGImpedance1A = 0x01,
    EMGImpedance1R = 0x02,
    EMGImpedance2A = 0x03,
    EMGImpedance2R = 0x04,
    EMGImpedance3A = 0x05,
    EMGImpedance3R = 0x06,
    EMGImpedance4A = 0x07,
    EMGImpedance4R = 0x08
}

//  Names of EMG calibration output matrix - used as command for SetCrosspointSwitches
public enum AmpEMGCalibrationOutputNames
{
    /// <summary>
    /// Numbered like AmpEMGImpedanceOutputNames, with A ends odd and R ends even.
    /// </summary>
    EMGCalOutputNotConnected = 0x00,
    EMGCal1A = 0x01,
    EMGCal1R = 0x02,
    EMGCal2A = 0x03,
    EMGCal2R = 0x04,
    EMGCal3A = 0x05,
    EMGCal3R = 0x06,
    EMGCal4A = 0x07,
    EMGCal4R = 0x08
}

//  Names of EP calibration output matrix - used as command for SetCrosspointSwitch
public enum AmpEPCalibrationOutputNames
{
    /// <summary>
    /// Input n is numbered n for 1 to 20, and ground follows at 0x15 (21).
    /// AmpEPImpedanceOutputNames uses the same numbering.
    /// </summary>
    EPCalOutputNotConnected = 0x00,
    EPCalIn1 = 0x01,
    EPCalIn2 = 0x02,
    EPCalIn3 = 0x03,
    EPCalIn4 = 0x04,
    EPCalIn5 = 0x05,
    EPCalIn6 = 0x06,
    EPCalIn7 = 0x07,
    EPCalIn8 = 0x08,
    EPCalIn9 = 0x09,
    EPCalIn10 = 0x0A,
    EPCalIn11 = 0x0B,
    EPCalIn12 = 0x0C,
    EPCalIn13 = 0x0D,
    EPCalIn14 = 0x0E,
    EPCalIn15 = 0x0F,
    EPCalIn16 = 0x10,
    EPCalIn17 = 0x11,
    EPCalIn18 = 0x12,
    EPCalIn19 = 0x13,
    EPCalIn20 = 0x14,
    EPCalGnd = 0x15
}

//  Names of EP impedance output matrix - used as command for SetCrosspointSwitches
public enum AmpEPImpedanceOutputNames
{
    EPImpedanceInNotConnected = 0x00,
    EPImpedanceIn1 = 0x01,
    EPImpedanceIn2 = 0x02,
    EPImpedanceIn3 = 0x03,
    EPImpedanceIn4 = 0x04,
    EPImpedanceIn5 = 0x05,
    EPImpedanceIn6 = 0x06,
    EPImpedanceIn7 = 0x07,
    EPImpedanceIn8 = 0x08,
    EPImpedanceIn9 = 0x09,
    EPImpedanceIn10 = 0x0A,
    EPImpedanceIn11 = 0x0B,
    EPImpedanceIn12 = 0x0C,
    EPImpedanceIn13 = 0x0D,
    EPImpedanceIn14 = 0x0E,
    EPImpedanceIn15 = 0x0F,
    EPImpedanceIn16 = 0x10,
    EPImpedanceIn17 = 0x11,
    EPImpedanceIn18 = 0x12,
    EPImpedanceIn19 = 0x13,
    EPImpedanceIn20 = 0x14,
    EPImpedanceGnd = 0x15
}

public enum AmpEPImpedanceSignalNames
{
    EPImpedanceSignalNotConnected = 0x00,
    EPImpedanceSignalOSC0Pos = 0x01,
    EPImpedanceSignalOSC0Neg = 0x02,
    EPImpedanceSignalOSC1Pos = 0x03,
    EPImpedanceSignalOSC1Neg = 0x04,
    EPImpedanceSignalGnd = 0x05
}

/// <summary>
/// Crosspoint switch indices.
/// </summary>
public enum CrosspointSwitchIndex
{
    /// <summary>
    /// Indices run 1 to 10: the four EP montage switches are 1 to 4, EP calibration is 5 and 6, EP
    /// impedance is 7 and 8, EMG calibration is 9 and EMG impedance is 10.
    /// </summary>
    EPMontage0 = 1,
    EPMontage1,
    EPMontage2,
    EPMontage3,
    EPCal0,
    EPCal1,
    EPImp0,
    EPImp1,
    EMGCal,
    EMGImp
}

public enum AmpSignalGeneratorWaveShape
{
    AmpSignalGeneratorSquareWave = 0x01,
    AmpSignalGeneratorSineWave = 0x02,
}

public enum EStimControllerUIResponses
{
    EStimControllerButtonPressed = 0x01,
}

/// <summary>
/// Amp8Ch gain settings
/// </summary>
public enum Amp8ChGainSettings
{
    /// <summary>
    /// 0 is invalid; 1 to 3 give gains of 1, 10 and 100.
    /// </summary>
    Gain_8Ch_Invalid = 0x00,
    Gain_x1_8Ch = 0x01,
    Gain_x10_8Ch,
    Gain_x100_8Ch,
}

/// <summary>
/// Amp8Ch LowCut settings.
/// </summary>
public enum Amp8ChLowcutSettings
{
    /// <summary>
    /// 0 is invalid; 1 to 8 follow the same cutoff order as Amp2ChLowcutSettings.
    /// </summary>
    LowCut_8Ch_Invalid = 0x00,
    LowCut_0point3Hz_8Ch = 0x01,
    LowCut_1Hz_8Ch,
    LowCut_3point2Hz_8Ch,
    LowCut_10Hz_8Ch,
    LowCut_32Hz_8Ch,
    LowCut_100Hz_8Ch,
    LowCut_320Hz_8Ch,
    LowCut_1000Hz_8Ch,
}

public enum Amp8ChMontageInputNames
{
    /// <summary>
    /// 0 leaves an input open and 1 to 20 are inputs, then 21 is oscillator 0 positive, 22 is InGnd
    /// and 23 is Gnd. Ground here is not 21 as it is in the EP calibration names.
    /// </summary>
    InputNotConnected = 0,
    In1 = 1,
    In2 = 2,
    In3 = 3,
    In4 = 4,
    In5 = 5,
    In6 = 6,
    In7 = 7,
    In8 = 8,
    In9 = 9,
    In10 = 10,
    In11 = 11,
    In12 = 12,
    In13 = 13,
    In14 = 14,
    In15 = 15,
    In16 = 16,
    In17 = 17,
    In18 = 18,
    In19 = 19,
    In20 = 20,
    OSC0_POS = 21,
    InGnd = 22,
    Gnd = 23
}

public enum Amp8ChMontageOutputNames
{
    /// <summary>
    /// Numbering is zero-based: amplifier n's A end is 2(n-1) and its R end is 2n-1, so EPAMP_5A is
    /// 8 and EPAMP_5R is 9. The EMG output enums start at 1 instead.
    /// </summary>
    EPAMP_1A = 0x00, // to second sallen key filter
    EPAMP_1R = 0x01, // from second sallen key filter

    EPAMP_2A = 0x02,
    EPAMP_2R = 0x03,

    EPAMP_3A = 0x04,
    EPAMP_3R = 0x05,

    EPAMP_4A = 0x06,
    EPAMP_4R = 0x07,

    EPAMP_5A = 0x08,
    EPAMP_5R = 0x09,

    EPAMP_6A = 0x0A,
    EPAMP_6R = 0x0B,

    EPAMP_7A = 0x0C,
    EPAMP_7R = 0x0D,

    EPAMP_8A = 0x0E,
    EPAMP_8R = 0x0F,
}

public enum Amp4ChGainSettings
{
    /// <summary>
    /// 0 is invalid; 1 to 4 give gains of 1, 2, 20 and 200.
    /// </summary>
    Gain_4Ch_Invalid = 0x00,
    Gain_x1_4Ch = 0x01,
    Gain_x2_4Ch,
    Gain_x20_4Ch,
    Gain_x200_4Ch,
}

public enum Amp4ChLowcutSettings
{
    /// <summary>
    /// Same numbering as Amp8ChLowcutSettings, with 0 invalid.
    /// </summary>
    LowCut_4Ch_Invalid = 0x00,
    LowCut_0point3Hz_4Ch = 0x01,
    LowCut_1Hz_4Ch,
    LowCut_3point2Hz_4Ch,
    LowCut_10Hz_4Ch,
    LowCut_32Hz_4Ch,
    LowCut_100Hz_4Ch,
    LowCut_320Hz_4Ch,
    LowCut_1000Hz_4Ch,
}
