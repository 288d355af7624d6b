/*
 * Operating mode codes for Amb: Normal is 0 and Setup is 1.
 */
namespace CommandAndResponse
{
    public enum AmbOperatingMode
    {
        Normal = 0x00,
        Setup = 0x01
    }
}
