//  Command IDs 10 - 19 are reserved for responses.
//  Command IDs 20 - 29 are reserved for UI responses.
//  Command IDs 30 - 39 reserved for error responses
//  Command IDs 50 - 59 are reserved for Estim Commands.
//  Command IDs 120 - 129 are reserved for Estim messages.
public enum EstimFailsafeUIResponses
{
    /// <summary>
    /// Only one button code exists.
    /// </summary>
    FailsafeButton1Pressed = 0x01, // there is no second button.
}
