/*
 * Wraps Monitor in a timed lock: EnterLock waits at most ThreadDeadlockException.DeadlockTimeout
 * and, on timeout, writes the suspected holder's name and stack into ApplicationLog before
 * throwing ThreadDeadlockException. To know the holder, each entry records its thread per lock
 * object and a nesting count, both removed when the outermost hold exits.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using ExtensionMethods;
using Debug = System.Diagnostics.Debug;
using Core.ApplicationReporting;
using System.Globalization;

namespace System.Threading
{
  public static class MonitorExtensions
  {
    /// <summary>
    /// Nested holds per lock object; a key exists only while the lock is held through EnterLock.
    /// </summary>
    private static ConcurrentDictionary<object, int> _activeLockCounts = new ConcurrentDictionary<object, int>();
    private static ConcurrentDictionary<object, LockInformation> _activeLockHolders = new ConcurrentDictionary<object, LockInformation>();

    public static void EnterLock(this Object locker, Action action)
    {
      locker.EnterLock<object>(() => { action(); return null; });
    }

    public static T EnterLock<T>(this Object locker, Func<T> action)
    {
      if (action == null) throw new ArgumentNullException("action");

      // ReaderWriterLockSlim objects are refused; their modes are handled by
      // ReaderWriterLockSlimExtensions.
      if (typeof(ReaderWriterLockSlim).IsAssignableFrom(locker.GetType())) throw new InvalidOperationException("Please use ReaderWriterLockSlim's read/write lock functions");

      // With Timeout.Infinite this waits without limit and no deadlock is ever reported.
      if (!Monitor.TryEnter(locker, ThreadDeadlockException.DeadlockTimeout))
      {
        ReportLockingThreadInfo(locker);
        System.Diagnostics.Debug.WriteLine("Thread deadlocked: " + Thread.CurrentThread.Name);
        throw new ThreadDeadlockException("Thread deadlocked: " + Thread.CurrentThread.Name);
      }

      T result;

      try
      {
        result = default(T);

        IncrementLockTracking(locker);
        result = action();
      }
      finally
      {
        // Tracking is cleared before Monitor.Exit, while the lock is still held, so no other
        // thread can enter and record itself before this entry is removed.
        DecrementLockTracking(locker);
        Monitor.Exit(locker);
      }
      return result;
    }

    private static void DecrementLockTracking(Object locker)
    {
      int currentValue = 0;
      if (_activeLockCounts.TryGetValue(locker, out currentValue))
      {
        if (currentValue > 1)
        {
          if (!_activeLockCounts.TryUpdate(locker, currentValue - 1, currentValue)) throw new InvalidOperationException("Invalid access to _activeLockCounts");
        }
        else
        {
          _activeLockCounts.TryRemove(locker, out currentValue);

          LockInformation li;
          _activeLockHolders.TryRemove(locker, out li);
        }
      }
      else
      {
        throw new InvalidOperationException("Invalid access to _activeLockCounts");
      }
    }

    /// <summary>
    /// A nested entry by the same thread raises the count, e.g. 1 to 2; DecrementLockTracking
    /// lowers it back to 1, and exiting at 1 removes both entries.
    /// </summary>
    private static void IncrementLockTracking(Object locker)
    {
      int currentValue = 0;
      if (_activeLockCounts.TryGetValue(locker, out currentValue))
      {
        if (!_activeLockCounts.TryUpdate(locker, currentValue + 1, currentValue)) throw new InvalidOperationException("Invalid access to _activeLockCounts");
      }
      else
      {
        if (!_activeLockCounts.TryAdd(locker, 1)) throw new InvalidOperationException("Invalid access to _activeLockCounts");
      }

      // The holder is replaced by the current thread on every entry, nested ones included.
      _activeLockHolders.AddOrUpdate(locker, new LockInformation { TargetThread = Thread.CurrentThread }, (key, info) => new LockInformation { TargetThread = Thread.CurrentThread });
    }

    private static void ReportLockingThreadInfo(Object locker)
    {
      ApplicationLog.WriteComment("Deadlock");
      LockInformation li = null;
      // No entry means the object is not held through EnterLock, e.g. it was taken with a plain
      // lock statement.
      if (_activeLockHolders.TryGetValue(locker, out li))
      {
        ApplicationLog.WriteComment(String.Format(CultureInfo.InvariantCulture, "Thread, {0}, deadlocked or starvation waiting on thread, {1}, to release a lock.", Thread.CurrentThread.Name, li.TargetThread.Name));
        StackTrace trace = li.CurrentCallStack;
        if (trace != null) ApplicationLog.WriteSpecificEvent("StackTraceThreadWithLock", trace.ToString());
        else ApplicationLog.WriteSpecificEvent("StackTraceThreadWithLock", " Thread was not active");
      }
      else
      {
        ApplicationLog.WriteComment(String.Format(CultureInfo.InvariantCulture, "Thread, {0}, deadlocked or starvation waiting on unknown thread.", Thread.CurrentThread.Name));
      }
    }
  }
}
