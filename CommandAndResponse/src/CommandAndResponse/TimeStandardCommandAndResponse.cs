namespace CommandAndResponse
{
    /// <summary>
    /// Commands
    /// </summary>
    public enum TimeStandardCommands
    {
        /// <summary>
        /// Code 2 is not used here, but the response enum does use 2, for
        /// TimeStatusResponseFormat2.
        /// </summary>
        TimeStatusCommand = 1,
        TimeAffiliationCommand = 3
    };

    /// <summary>
    /// Time standard groups
    /// </summary>
    public enum TimeStandardGroupAffiliation
    {
        /// <summary>
        /// Zero means the device is in no group.
        /// </summary>
        NoTimeStandardGroup = 0,
        SharedSyncGroup = 1,
        PhoticGroup = 2,
        AmbulatoryGroup = 3,
        VideoSyncGroup = 4
    };

    /// <summary>
    /// Time standard responder types
    /// </summary>
    public enum TimeStandardResponderType
    {
        ResponderUndefined = 0,
        SlaveResponder = 1,
        MasterResponder = 2,
        IndependentResponder = 3
    };

    /// <summary>
    /// Responses
    /// </summary>
    public enum TimeStandardResponse
    {
        TimeStatusResponseFormat1 = 1,
        TimeStatusResponseFormat2 = 2,
        TimeAffiliationResponse = 3
    };
}
