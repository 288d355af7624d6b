/*
 * Lists AM3517 flash address boundaries, with several names sharing one address. Program and
 * shadow both span 0 to 0x031FFFFF, and storage, Block0 and EC storage all start at 0x03200000.
 * Block0 and Block1 each span 0x80000 bytes.
 */
namespace CommandAndResponse
{
    public enum AM3517SectorMap
    {
        AM3517ProgramStartAddress = 0x00000000,
        AM3517ProgramEndAddress = 0x031FFFFF,
        AM3517ShadowStartAddress = 0x00000000,
        AM3517ShadowEndAddress = 0x031FFFFF,

        AM3517StorageAddress = 0x03200000,//Block0Start
        AM3517Block0Start = 0x03200000,
        AM3517ECStorageAddress = 0x03200000,
        AM3517ECStorageEndAddress = 0x0327FFFF,
        AM3517StorageEndAddress = 0x0327FFFF,
        AM3517Block0End = 0x0327FFFF,

        AM3517OTPStart = 0x03280000,
        AM3517Block1Start = 0x03280000,
        AM3517BoardInfoStartAddress = 0x03280000,
        AM3517BoardInfoEndAddress = 0x032FFFFF,
        AM3517OTPEnd = 0x032FFFFF,
        AM3517OTPBoardInfoWriteProtectAddress = 0x032FFFFF,
        AM3517Block1End = 0x032FFFFF,

        /// <summary>
        /// Offset 2 and size 12 match BoardInformation.Data, where a version byte and a layout byte
        /// come before the twelve serial bytes.
        /// </summary>
        AM3517BoardInfoSerialNumberOffset = 2,
        AM3517BoardInfoSerialNumberSize = 12
        }    
}
