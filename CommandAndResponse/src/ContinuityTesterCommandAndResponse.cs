/*
 * Command and response IDs for the continuity tester; each enum holds 1.
 */
using VersionedSerialization;

public enum ContinuityTesterCommands
{
    SetContinuityThreshholdResistanceCommand = 0x01
}

public enum ContinuityTesterResponses
{
    ContinuityReadingResponse = 0x01
}
