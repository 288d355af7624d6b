/*
 * Timed wrappers for ReaderWriterLockSlim's read, upgradeable-read and write modes, each waiting
 * at most ThreadDeadlockException.DeadlockTimeout and, on timeout, logging the suspected holder
 * before throwing ThreadDeadlockException. Each mode has a delegate form that enters, runs the
 * action and exits in a finally block, and a bare enter method the caller must pair with the
 * matching Exit method on the same thread. Only upgradeable and write holds are tracked, apart
 * from MonitorExtensions, so a timeout can name a writer or upgradeable holder but never a reader.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Debug = System.Diagnostics.Debug;
using Core.ApplicationReporting;

namespace System.Threading
{
  public static class ReaderWriterLockSlimExtensions
  {
    /// <summary>
    /// An upgradeable hold that then takes the write lock on the same thread counts 2 for that
    /// lock.
    /// </summary>
    private static ConcurrentDictionary<object, int> _activeLockCounts = new ConcurrentDictionary<object, int>();

    private static ConcurrentDictionary<object, LockInformation> _activeLockHolders = new ConcurrentDictionary<object, LockInformation>();

    public static void ReadLock(this ReaderWriterLockSlim locker, Action action)
    {
      locker.ReadLock<object>(() => { action(); return null; });
    }

    public static T ReadLock<T>(this ReaderWriterLockSlim locker, Func<T> action)
    {
      // A null locker also throws ArgumentNullException, named action.
      if (action == null || locker == null) throw new ArgumentNullException("action");

      // Readers block only while a writer holds or waits for the lock, so the thread reported is
      // the tracked writer or upgradeable holder.
      if (!locker.TryEnterReadLock(ThreadDeadlockException.DeadlockTimeout))
      {
        ReportLockingThreadInfo(locker);
        System.Diagnostics.Debug.WriteLine("Thread deadlocked: " + Thread.CurrentThread.Name);
        throw new ThreadDeadlockException("Thread deadlocked: " + Thread.CurrentThread.Name);
      }

      T result;

      try
      {
        result = default(T);

        result = action();
      }
      finally
      {
        // Nothing is untracked here because read holds are never tracked.
        locker.ExitReadLock();
      }
      return result;
    }

    /// <summary>
    /// Pair with ReadLockExit on the same thread; ReaderWriterLockSlim throws
    /// SynchronizationLockException when a thread exits a read lock it does not hold.
    /// </summary>
    public static void ReadLock(this ReaderWriterLockSlim locker)
    {
      if (!locker.TryEnterReadLock(ThreadDeadlockException.DeadlockTimeout))
      {
        ReportLockingThreadInfo(locker);
        System.Diagnostics.Debug.WriteLine("Thread deadlocked: " + Thread.CurrentThread.Name);
        throw new ThreadDeadlockException("Thread deadlocked: " + Thread.CurrentThread.Name);
      }
    }

    public static void ReadLockExit(this ReaderWriterLockSlim locker)
    {
      locker.ExitReadLock();
    }

    public static void UpgradeableReadLock(this ReaderWriterLockSlim locker, Action action)
    {
      locker.UpgradeableReadLock<object>(() => { action(); return null; });
    }

    public static T UpgradeableReadLock<T>(this ReaderWriterLockSlim locker, Func<T> action)
    {
      if (action == null || locker == null) throw new ArgumentNullException("action");

      // Only one thread at a time may hold the upgradeable lock, so this also times out behind
      // another upgradeable holder or a writer.
      if (!locker.TryEnterUpgradeableReadLock(ThreadDeadlockException.DeadlockTimeout))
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
        // Tracking is removed before the lock is released so another thread cannot enter and
        // record itself first.
        DecrementLockTracking(locker);
        locker.ExitUpgradeableReadLock();
      }

      return result;
    }

    /// <summary>
    /// Leaves the lock held and tracked; UpgradeableReadLockExit on the same thread undoes both.
    /// </summary>
    public static void UpgradeableReadLock(this ReaderWriterLockSlim locker)
    {
      if (!locker.TryEnterUpgradeableReadLock(ThreadDeadlockException.DeadlockTimeout))
      {
        ReportLockingThreadInfo(locker);
        System.Diagnostics.Debug.WriteLine("Thread deadlocked: " + Thread.CurrentThread.Name);
        throw new ThreadDeadlockException("Thread deadlocked: " + Thread.CurrentThread.Name);
      }

      IncrementLockTracking(locker);
    }

    public static void UpgradeableReadLockExit(this ReaderWriterLockSlim locker)
    {
      DecrementLockTracking(locker);
      locker.ExitUpgradeableReadLock();
    }

    public static void WriteLock(this ReaderWriterLockSlim locker, Action action)
    {
      locker.WriteLock<object>(() => { action(); return null; });
    }

    public static T WriteLock<T>(this ReaderWriterLockSlim locker, Func<T> action)
    {
      if (action == null || locker == null) throw new ArgumentNullException("action");

      // Under the NoRecursion policy, a thread already holding a read lock gets
      // LockRecursionException here instead of a timeout, while upgrading from an upgradeable hold
      // is allowed.
      if (!locker.TryEnterWriteLock(ThreadDeadlockException.DeadlockTimeout))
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
        DecrementLockTracking(locker);
        locker.ExitWriteLock();
      }
      return result;
    }

    /// <summary>
    /// Pair with WriteLockExit on the same thread; the hold stays tracked until then.
    /// </summary>
    public static void WriteLock(this ReaderWriterLockSlim locker)
    {
      if (!locker.TryEnterWriteLock(ThreadDeadlockException.DeadlockTimeout))
      {
        ReportLockingThreadInfo(locker);
        System.Diagnostics.Debug.WriteLine("Thread deadlocked: " + Thread.CurrentThread.Name);
        throw new ThreadDeadlockException("Thread deadlocked: " + Thread.CurrentThread.Name);
      }

      IncrementLockTracking(locker);
    }

    public static void WriteLockExit(this ReaderWriterLockSlim locker)
    {
      DecrementLockTracking(locker);
      locker.ExitWriteLock();
    }

    /// <summary>
    /// A count above 1 is lowered; a count of 1 removes both the count and the holder.
    /// </summary>
    private static void DecrementLockTracking(Object locker)
    {
      int currentValue = 0;
      // With no count, e.g. WriteLockExit without a tracked WriteLock, this throws
      // InvalidOperationException before the lock is exited.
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
    /// An entry of 1 becomes 2 when the same thread goes from an upgradeable hold to a write hold.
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

      _activeLockHolders.AddOrUpdate(locker, new LockInformation { TargetThread = Thread.CurrentThread }, (key, info) => new LockInformation { TargetThread = Thread.CurrentThread });
    }

    /// <summary>
    /// Writes a Deadlock event, then the holder's name and its stack taken through LockInformation,
    /// or a note that no holder is tracked.
    /// </summary>
    private static void ReportLockingThreadInfo(Object locker)
    {
      ApplicationLog.WriteComment("Deadlock");
      LockInformation li = null;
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
