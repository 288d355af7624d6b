/*
 * Starts tasks through Task.Factory.StartNew with the action wrapped in a try/catch that passes
 * any exception to UnhandledExceptionMonitor.RecordCrash, which logs it, commits the log and exits
 * the process, so a failing task ends the application instead of leaving a faulted Task.
 */
using System.Threading.Tasks;
using Core.ApplicationReporting;

namespace System.Threading.Tasks
{
  public static class LogExceptionTaskFactory
  {
        public static Task StartNew(Action action)
        {
          return Task.Factory.StartNew(() => LogActionException(action));
        }

        public static Task StartNew(Action action, CancellationToken cancellationToken)
        {
          return Task.Factory.StartNew(() => LogActionException(action), cancellationToken);
        }

        public static Task StartNew(Action action, TaskCreationOptions creationOptions)
        {
          return Task.Factory.StartNew(() => LogActionException(action), creationOptions);
        }

        public static Task StartNew(Action action, CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskScheduler scheduler)
        {
          return Task.Factory.StartNew(() => LogActionException(action), cancellationToken, creationOptions, scheduler);
        }

        public static Task StartNew(Action<object> action, object state, CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskScheduler scheduler)
        {
          // The lambda ignores actionState and uses the captured state, the same object passed as
          // the task's state.
          return Task.Factory.StartNew((actionState) => LogActionException(action, state), state, cancellationToken, creationOptions, scheduler);
        }

        /// <summary>
        /// An exception from action is caught here, so it never reaches the returned task;
        /// RecordCrash ends the process instead.
        /// </summary>
        private static void LogActionException(Action action)
        {
          try
          {
            action();
          }
          catch (Exception ex)
          {
            UnhandledExceptionMonitor.RecordCrash(ex);
          }
        }
        private static void LogActionException(Action<object> action, object state)
        {
          try
          {
            action(state);
          }
          catch (Exception ex)
          {
            UnhandledExceptionMonitor.RecordCrash(ex);
          }
        }
  }
}
