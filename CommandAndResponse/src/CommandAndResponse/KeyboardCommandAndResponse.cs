/*
 * Keyboard display, button and encoder codes; the button and encoder latency status responses both
 * use 10, each in its own enum.
 */
namespace CommandAndResponse
{
   //
   // Commands
   //
   public enum KeyboardDisplayFunctionCommands
   {
      KeyboardSetLEDCommand = 1,
   };

   //
   // Responses
   //
   public enum KeyboardButtonFunctionResponses
   {
      KeyboardButtonPressedResponse = 1,
      KeyboardButtonLatencyStatusResponse = 10
   };

   public enum KeyboardEncoderFunctionResponses
   {
      KeyboardEncoderDelta = 2,
      KeyboardEncoderLatencyStatusResponse = 10,
   };
}
