/*
 * Status light indices. Names sharing 10 or 11 are aliases, equal as values and indistinguishable
 * once converted.
 */
using System.Diagnostics.CodeAnalysis;
using VersionedSerialization;

#region Helper Enumerations

public enum StatusLight
{
    StatusLight0 = 0,
    StatusLight1 = 1,
    StatusLight2 = 2,
    StatusLight3 = 3,
    PowerLightIndex = 10,
    LogoLightIndex = 11, 
    PhoticLight1 = 10,
    PhoticLight2 = 11,
    EStimHandleSetLED = 10,
    EStimControllerLightOn = 10,
}
#endregion
