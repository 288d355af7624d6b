using VersionedSerialization;

/// <summary>
/// Shared commands sit at the top of the byte range, apart from the per-device codes.
/// </summary>
public enum MultipleClassCommands
{
    SetAcknowledgeMode = 0xFC,
    ResetHubRequest = 0xFA,
    SetRootHandle = 0xF9,
    HostClosingCommunications = 0xF8, //" with a payload of 2 bytes for the version, 2 bytes for the serial id)
    SetStatusLightCommand = 0xF7,  // legacy command for keyboard
    GetSlotID = 0xF6,
    SetBackPanelLED = 0xF5, // this is a Dual Amp specific command
    EnableHostConnectionMonitorCommand = 0xF4,
}

/// <summary>
/// These codes sit at the top of the range, apart from the per-device responses.
/// </summary>
public enum MultipleClassResponses
{
    CommandAcknowledge = 0xFA,
    LossOfCommunicationResponse = 0xF9
}
