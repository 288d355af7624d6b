namespace CommandAndResponse
{
    /// <summary>
    /// Detection mode for VideoSync.
    /// </summary>
    public enum VideoDetectMode
    {
        /// <summary>
        /// Members count up from 0, so a device reporting mode 1 means MinMax and mode 2 means
        /// Transition.
        /// </summary>
        VideoDetectDisabledMode = 0, // ignores all video events (off)
        VideoDetectMinMaxMode,      // photocell operation in this mode
        VideoDetectTransitionMode    // signal generator operation in this mode (not implemented)
    } ;

    /// <summary>
    /// Commands
    /// </summary>
    public enum VideoSyncCommands
    {
        VideoDetectModeCommand = 1,
        /// <summary>
        /// This has the implicit value 2.
        /// </summary>
        VideoDetectThreshholdCommand
    } ; 

    /// <summary>
    /// Responses.
    /// </summary>
    public enum VideoSyncResponse
    {
        /// <summary>
        /// Transition gets the implicit value 2.
        /// </summary>
        VideoDetectMinMaxResponse = 1,   // mode 2 response (sports TV)
        VideoDetectTransitionResponse    // mode 3 response (digital TV)
    } ; 
}
