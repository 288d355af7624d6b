using System.Diagnostics;
using System.Threading;

namespace System.Threading
{
  /// <summary>
  /// Records which thread last entered a tracked lock, for deadlock reports.
  /// </summary>
  class LockInformation
  {
    public Thread TargetThread  { get; set; }
    public StackTrace CurrentCallStack
    {
      get
      {
        // A thread cannot capture its own stack this way, so the current thread yields null.
        if (TargetThread != null && TargetThread != Thread.CurrentThread)
        {
          StackTrace result = null;
          try
          {
            // This should only be used for diagnostic purposes never for runtime code individual threads should notify each other.
            TargetThread.Suspend();
            try
            {
              result = new StackTrace(TargetThread, true);
            }
            finally
            {
              TargetThread.Resume();
            }
          }
          catch
          {
            result = null; // Imply we failed to retrieve as best we can. We could be calling Suspend on a thread that has exited.
          }

          return result;

        }

        return null;
      }
    }
  }
}
