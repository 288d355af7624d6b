using Xunit;

// Several tests change process-wide state (lock timeouts, the status report, the diagnostic log).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
