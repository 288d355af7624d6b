/*
 * Exception the lock extension methods throw when a lock is not entered within DeadlockTimeout, a
 * shared static that the crash handler also reads.
 */
using System;
using System.Runtime.Serialization;

namespace Core.ApplicationReporting
{
  [Serializable]
  public class ThreadDeadlockException : Exception
  {
    public ThreadDeadlockException()
  {
  }

    public ThreadDeadlockException(string message) : base(message)
    {
    }

    public ThreadDeadlockException(string message, Exception inner)
      : base(message, inner)
  {
  }

    protected ThreadDeadlockException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Milliseconds, 5000 by default; Timeout.Infinite (-1) makes lock waits unbounded and skips
    /// the crash delay.
    /// </summary>
    static private int _deadlockTimeout = 5000;
    public static int DeadlockTimeout 
    { 
      get
      {
        return _deadlockTimeout;
      }
      set
      {
        _deadlockTimeout = value;
      }
    }
  }
}
