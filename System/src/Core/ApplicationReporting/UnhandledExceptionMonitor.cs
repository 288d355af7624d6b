/*
 * Turns unhandled exceptions into a logged crash: Start creates one global instance whose
 * constructor hooks the WinForms, WPF dispatcher and AppDomain exception events. First-chance
 * exceptions are only appended to the in-memory ApplicationLog, while unhandled ones go to
 * RecordCrash, which records them, raises UnhandledExceptionOccurred, saves the log and exits with
 * code 1.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;
using ExtensionMethods;

namespace Core.ApplicationReporting
{
  public class UnhandledExceptionMonitor : IDisposable
  {
    private static UnhandledExceptionMonitor _globalInstance = null;
    private static object _exitLock = new Object();
    private bool disposed;

    private UnhandledExceptionMonitor()
    {
      // Makes WinForms UI-thread exceptions propagate instead of going to
      // Application.ThreadException, so they reach AppDomain.UnhandledException; WinForms accepts
      // this call only before the first control is created, so Start must run early.
      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

      // Hooked only if a WPF Application exists when Start runs; one created later is not watched.
      if (System.Windows.Application.Current != null) System.Windows.Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(DispatcherUnhandledException);
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);
      AppDomain.CurrentDomain.FirstChanceException += new EventHandler<System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs>(FirstChanceException);
    }

    ~UnhandledExceptionMonitor()
    {
      // No need to re-attach things. This instance should be disposed.
      Dispose(false);
    }

    public static event EventHandler UnhandledExceptionOccurred;

    /// <summary>
    /// A failure while recording or inside a subscriber is swallowed and shown in a message box;
    /// either way the finally block commits the log and calls Environment.Exit(1).
    /// </summary>
    public static void RecordCrash(Exception exception)
    {
      try
      {
        ApplicationLog.RecordException(exception);

        EventHandler handler = UnhandledExceptionOccurred;

        if (handler != null) handler(_globalInstance, new EventArgs());
      }
      catch
      {
          System.Windows.Forms.MessageBox.Show(Properties.Resources.ExceptionText,
                                               Properties.Resources.ExceptionTitle,
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Hand,
                                               MessageBoxDefaultButton.Button1,
                                               MessageBoxOptions.ServiceNotification);

      }
      finally
      {
        try
        {
          // _exitLock is never released, so a second crashing thread blocks here until the first
          // one's Environment.Exit ends the process.
          Monitor.Enter(_exitLock);
          // At the default 5000 ms this sleeps 10000 ms, so lock waits already under way time out
          // and write their deadlock reports into the log before it is saved.
          if (exception is ThreadDeadlockException && ThreadDeadlockException.DeadlockTimeout != Timeout.Infinite) System.Threading.Thread.Sleep(2 * ThreadDeadlockException.DeadlockTimeout);
          ApplicationLog.CommitLog();
        }
        finally
        {
          Environment.Exit(1);
        }
      }
    }

    public static void Start()
    {
      if (_globalInstance == null) _globalInstance = new UnhandledExceptionMonitor();
    }

    public static void Stop()
    {
      if (_globalInstance != null) _globalInstance.Dispose();
      _globalInstance = null;
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        disposed = true;

        if (disposing)
        {
          // A new delegate over the same instance and method compares equal to the one added, so
          // this removes the subscription.
          AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(UnhandledException);
          AppDomain.CurrentDomain.FirstChanceException -= new EventHandler<System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs>(FirstChanceException);
          if (System.Windows.Application.Current != null) System.Windows.Application.Current.DispatcherUnhandledException -= new DispatcherUnhandledExceptionEventHandler(DispatcherUnhandledException);

          UnhandledExceptionOccurred -= UnhandledExceptionOccurred;
        }
      }
    }

    private void DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
      RecordCrash(e.Exception);
    }

    /// <summary>
    /// Runs for every thrown exception, caught or not, so the in-memory log grows until it is next
    /// committed.
    /// </summary>
    void FirstChanceException(object sender, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs e)
    {
      ApplicationLog.RecordFirstChanceException(e.Exception);
    }

    void UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      // An ExceptionObject that is not an Exception becomes null and is logged as an Exception
      // element with only application and version attributes.
      RecordCrash(e.ExceptionObject as Exception);
    }
  }
}
