/*
 * Fixed codes for firmware update commands, responses and status, plus flash address maps for
 * three processor families. Map ranges are inclusive, so a range's size is End − Start + 1 and an
 * adjacent range starts at End + 1. Several names share one value, which C# allows, though
 * converting such a value back to a name may yield either member.
 */
namespace CommandAndResponse
{
    /// <summary>
    /// Firmware update commands
    /// </summary>
    public enum FirmwareUpdateCommands
    {
        OpenProgrammerCommand = 1,
        EraseSectorsCommand = 2,
        WritePromCommand = 3,
        ReadPromCommand = 4,
        CopyShadowToProgramCommand = 5,
        ComputeChecksumCommand = 6,
        WriteOTPCommand = 11,
        WriteProtectOTPCommand = 13
    };

    /// <summary>
    /// Firmware update responses
    /// </summary>
    public enum FirmwareUpdateResponses
    {
        GetProgrammingBlockSizeResponse = 1,
        FirmwareUpdateStatusResponse = 2,
        ReadPromResponse = 3,
        ComputeChecksumResponse = 4
    };

    /// <summary>
    /// Firmware update status
    /// </summary>
    public enum FirmwareUpdateStatus
    {
        FirmwareUpdateStatusUnknown = 0,
        FirmwareUpdatePromErased = 1,
        FirmwareUpdatePromWritten = 2
    };

    /// <summary>
    /// Flash memory map of F1 processors
    /// </summary>
    public enum F1SectorMap
    {
        /// <summary>
        /// Program and shadow ranges are each 30720 addresses, and the shadow starts right after
        /// the program.
        /// </summary>
        F1ProgramStartAddress = 134217728,
        F1ProgramEndAddress = 134248447,
        F1ShadowStart = 134248448,
        F1ShadowEnd = 134279167,
        /// <summary>
        /// EC storage and OTP span 1024 addresses each; board info equals the OTP range, and
        /// write-protect is the first address past it.
        /// </summary>
        F1ECStorageAddress = 134279168,
        F1ECStorageEndAddress = 134280191,
        F1OTPStartAddress = 134280192,
        F1OTPEndAddress = 134281215,
        F1OTPWriteProtectAddress = 134281216,
        F1BoardInfoStartAddress = 134280192,
        F1BoardInfoEndAddress = 134281215,
        /// <summary>
        /// The serial number takes offsets 2 through 13 of board info.
        /// </summary>
        F1BoardInfoSerialNumberOffset = 2,
        F1BoardInfoSerialNumberSize = 12
    };

    /// <summary>
    /// Flash memory map of F2 processors
    /// </summary>
    public enum F2SectorMap
    {
        /// <summary>
        /// Sectors 0–3 span 16384 addresses each, sector 4 spans 65536, and sectors 5–11 span
        /// 131072 each.
        /// </summary>
        Sector0Start = 134217728,
        Sector0End = 134234111,
        Sector1Start = 134234112,
        Sector1End = 134250495,
        Sector2Start = 134250496,
        Sector2End = 134266879,
        Sector3Start = 134266880,
        Sector3End = 134283263,
        Sector4Start = 134283264,
        Sector4End = 134348799,
        Sector5Start = 134348800,
        Sector5End = 134479871,
        Sector6Start = 134479872,
        Sector6End = 134610943,
        Sector7Start = 134610944,
        Sector7End = 134742015,
        Sector8Start = 134742016,
        Sector8End = 134873087,
        Sector9Start = 134873088,
        Sector9End = 135004159,
        Sector10Start = 135004160,
        Sector10End = 135135231,
        Sector11Start = 135135232,
        Sector11End = 135266303,
        /// <summary>
        /// Program covers sectors 0–5 and shadow covers sectors 8–9, both 262144 addresses; EC
        /// storage starts at sector 7.
        /// </summary>
        F2ProgramStartAddress = 134217728,
        F2ProgramEndAddress = 134479871,
        F2ShadowStartAddress = 134742016,
        F2ShadowEndAddress = 135004159,
        F2ECStorageAddress = 134610944,
        /// <summary>
        /// This 512-address OTP range lies outside the sector table; the OTP test start, board info
        /// start and sector 10 start coincide.
        /// </summary>
        _F2OTPStartAddress = 536836096,
        _F2OTPEndAddress = 536836607,
        _F2OTPTestStartAddress = 135004160,
        F2BoardInfoStartAddress = 135004160,
        F2BoardInfoEndAddress = 135004671,
        F2OTPBoardInfoWriteProtectAddress = 135004672,
        /// <summary>
        /// User memory is exactly sector 11.
        /// </summary>
        F2BoardUserMemoryStartAddress = 135135232,
        F2BoardUserMemoryEndAddress = 135266303,
        BoardInfoSerialNumberOffset = 2,
        BoardInfoSerialNumberSize = 12
    };

    /// <summary>
    /// Flash memory map of MSP430 processors
    /// </summary>
    public enum MSP430SectorMap
    {
        /// <summary>
        /// Program and shadow each span 61440 addresses, with a 4096-address gap between them.
        /// </summary>
        MSP430ProgramStartAddress = 17408,
        MSP430ProgramEndAddress = 78847,
        MSP430ShadowStart = 82944,
        MSP430ShadowEnd = 144383,
        MSP430ECStorageAddress = 144384,
        MSP430ECStorageEndAddress = 145407,
        MSP430OTPStartAddress = 145408,
        MSP430OTPEndAddress = 146431,
        MSP430OTPWriteProtectAddress = 146432,
        MSP430BoardInfoStartAddress = 145408,
        MSP430BoardInfoEndAddress = 146431,
        MSP430BoardInfoSerialNumberOffset = 2,
        MSP430BoardInfoSerialNumberSize = 12
    };
}
