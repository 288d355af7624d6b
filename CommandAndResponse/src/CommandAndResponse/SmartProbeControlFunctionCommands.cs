/*
 * Smart probe control command codes; only LED setting is defined.
 */
namespace CommandAndResponse
{
   public enum SmartProbeControlFunctionCommands
   {
      SmartProbeSetLED = 1,
   };
}
