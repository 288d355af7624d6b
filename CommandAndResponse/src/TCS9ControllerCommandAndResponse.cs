/*
 * Command IDs for the TCS9 controller run consecutively from 1 to 14, so inserting a member shifts
 * every later ID. The two response IDs are 1 and 2.
 */
using VersionedSerialization;

public enum TCS9ControllerCommands
{
    SetVoltageControlDACCommand = 0x01,
    SetCurrentControlDACCommand,
    EnableHighVoltageSupplyCommand,
    SetHighVoltageCommand,
    SetHV_Set_ControlLinesCommand,
    EnableHVDischargerCommand,
    SetHVSupplySyncFrequencyCommand,
    SetThreePointThreeVoltSupplySyncFrequencyCommand,
    ConfigureElectrodesCommand,
    ResetElectrodesCommand,
    ReadbackElectrodesCommand,
    EnableHVSupplySyncCommand,
    EnableThreePointThreeVoltSupplySyncCommand,
    EnableTenVoltSupplyCommand // this is for OPL - no version check.
}

public enum TCS9ControllerResponses
{
    TCS9SensorPulseReadings = 0x01,
    TCS9ReadbackElectrodesResponse = 0x02
}
