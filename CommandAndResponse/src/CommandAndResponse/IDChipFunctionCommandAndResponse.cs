/*
 * Numeric codes for ID chip device kinds, commands, responses and memory sizes. Commands and
 * responses are numbered separately: GetConnectedStateCommand is 5 while GetConnectedStateResponse
 * is 4, so pairs cannot be matched by value.
 */
namespace CommandAndResponse
{
    /// <summary>
    /// Device types identified by an ID chip
    /// </summary>
    public enum IDChipDeviceType
    {
        IDChipDeviceTypeUnknown = 0,
        /// <summary>
        /// Kinds are grouped by thousands: 1000s for Ascent and Summit, 2000s for amplifier boards,
        /// 3000s for audio transducers and goggles.
        /// </summary>
        Ascent = 1000,
        Summit = 1001,
        DualAmp8ChannelAnalogBoard = 2000,
        DualAmp4ChannelAnalogBoard = 2001,
        DualAmpBufferBoard = 2020,
        AudioStimTransducerPhones = 3001,
        AudioStimTransducerInserts = 3002,
        AudioStimTransducerBoneVibrator = 3003,
        VEPGoggles = 3004
    };

    /// <summary>
    /// Commands
    /// </summary>
    public enum IDChipFunctionCommands
    {
        ReadSerialNumberCommand = 1,
        ReadMemoryBlockCommand = 2,
        WriteMemoryBlockCommand = 3,
        WriteProtectPageCommand = 4,
        GetConnectedStateCommand = 5,
        GetIDChipCountCommand = 6,
        ConfigureConnectionDetectCommand = 7
    };

    /// <summary>
    /// Responses
    /// </summary>
    public enum IDChipFunctionResponses
    {
        ReadSerialNumberResponse = 1,
        ReadMemoryBlockResponse = 2,
        WriteMemoryBlockResponse = 3,
        GetConnectedStateResponse = 4,
        ConnectedStateChangeResponse = 5,
        GetIDChipCountResponse = 6
    };

    /// <summary>
    /// ID chip memory sizes
    /// </summary>
    public enum IDChipSize
    {
        /// <summary>
        /// Total 128 over page 32 gives 4 pages, and page 32 over block 8 gives 4 blocks per page.
        /// </summary>
        IDChipPageSize = 32,
        IDChipBlockSize = 8,
        IDChipTotalSize = 128
    };
}
