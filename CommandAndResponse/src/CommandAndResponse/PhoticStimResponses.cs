/*
 * Photic stimulator response codes: button up, button down, LED temperature.
 */
namespace CommandAndResponse
{
   //
   // Responses
   //
   public enum PhoticStimResponses
   {
      PhoticStimButtonUp = 1,
      PhoticStimButtonDown = 2,
      PhoticStimLEDTemperature = 3
   };
}
