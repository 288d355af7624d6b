using VersionedSerialization;

//  Command IDs 50 - 59 are reserved for Estim Commands.
public enum StimCommands
{
    /// <summary>
    /// Starts at 0x32 (50), the first ID in the 50-59 block; the other three are 51-53.
    /// </summary>
    SetStimDescriptorCommand = 0x32,
    ActivateStimCommand,
    ScheduleStimCommand,
    StopStimCommand
}
