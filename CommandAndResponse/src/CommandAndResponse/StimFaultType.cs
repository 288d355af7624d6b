/*
 * Stimulus fault codes. Unnumbered members count up from NoStimFault = 0, so StimAlreadyInProgress
 * is 10.
 */
namespace CommandAndResponse
{
    /// <summary>
    /// Stimulus fault types.
    /// </summary>
    public enum StimFaultType
    {
        NoStimFault = 0,
        ScheduledTimeTooCloseToCurrentTime,
        ScheduledTimeTooFarAhead,
        StimRequestWhileFaulted,
        QueueBufferOverrun,
        StimOperatingFault,
        StimDescriptorNotValid,
        UpdateIntensityRequestNotValid,
        StimDescriptorIndexNotValid,
        StimNotActivated,
        StimAlreadyInProgress,
        /// <summary>
        /// Explicit numbering resumes at 13, leaving 11 and 12 without names; inserting a member
        /// above this point would shift the implicit codes 1–10.
        /// </summary>
        StimRequestTimedOut = 13,
        FailsafeUnclampedBeforeStim = 14,
        FailsafeClampedDuringPreStim = 15,
        FailsafeClampedDuringStim = 16,
        FailsafeClampedDuringPostStim = 17,
        FailsafeUnclampedAfterStim = 18,
        StimOverCurrentFault = 19,
        StimLeakageFault = 20,
    };
}
