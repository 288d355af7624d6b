/*
 * Trigger input codes: enable and disable commands, plus a response reporting that a trigger
 * occurred.
 */
namespace CommandAndResponse
{
    /// <summary>
    /// Commands
    /// </summary>
    public enum TriggerInCommands
    {
        EnableTriggerInCommand = 1,
        DisableTriggerInCommand = 2
    };

    /// <summary>
    /// Responses
    /// </summary>
    public enum TriggerInResponses
    {
        TriggerInOccurredResponse = 1
    };
}
