/*
 * Button and encoder action, state and function codes. Button codes sit in the 20s and encoder
 * codes in the 30s, with each command number followed by its response numbers.
 */
using System.Text;
using VersionedSerialization;

namespace CommandAndResponse
{
   public enum ButtonAction
   {
      NoAction = 0,
      ButtonDown = 1,
      ButtonPressed = 2,
      ButtonUp = 3
   } ;

   public enum ButtonState
   {
      /// <summary>
      /// No member is 0, so a default-initialized ButtonState holds no named value.
      /// </summary>
      NotPressed = 1,
      Pressed    = 2
   } ; 

   //
   // Commands
   //
   public enum ButtonFunctionCommands
   {
      GetButtonLatencyCommand = 20
   };
   //
   // Responses
   //
   public enum ButtonFunctionResponses
   {
      ButtonEvent = 21,
      ButtonLatencyStatusResponse = 22
   };

   //
   // Encoder commands
   //
   public enum EncoderFunctionCommands
   {
      GetEncoderLatencyCommand = 30
   };
   //
   // Encoder responses
   //
   public enum EncoderFunctionResponses
   {
      EncoderDelta = 31,
      EncoderLatencyStatusResponse = 32
   };
}
