/*
 * Runs the diagnostic log end to end. A formatted comment and a nested exception are recorded
 * first. A second thread then holds a lock while the main thread's EnterLock waits past a
 * shortened DeadlockTimeout and throws. The holder is released and joined before the current log
 * is printed and committed. The newest .log file by write time is the one just written.
 */
using System;
using System.Linq;
using System.Threading;
using Core.ApplicationReporting;

/// <summary>
/// Logs a comment and an exception, times out on a lock that another thread holds, then commits
/// the diagnostic log.
/// </summary>
internal static class Example {
	private static void Main() {
		Thread.CurrentThread.Name = "main";
		ApplicationLog.WriteComment("example started at {0:u}", DateTime.Now);
		try {
			throw new InvalidOperationException("outer failure", new TimeoutException("inner cause"));
		}
		catch (Exception exception) {
			ApplicationLog.RecordException(exception);
		}

		var locker = new object();
		var taken = new ManualResetEventSlim();
		var release = new ManualResetEventSlim();
		var holder = new Thread(() => locker.EnterLock(() => { taken.Set(); release.Wait(); })) { Name = "holder" };
		holder.Start();
		// Returns only once the holder owns the lock, so the EnterLock below is sure to wait.
		taken.Wait();
		ThreadDeadlockException.DeadlockTimeout = 500;
		try {
			locker.EnterLock(() => Console.WriteLine("lock taken"));
		}
		catch (ThreadDeadlockException exception) {
			Console.WriteLine($"{exception.GetType().Name}: {exception.Message}");
		}
		release.Set();
		holder.Join();

		Console.WriteLine(ApplicationLog.ViewCurrentLog());
		ApplicationLog.CommitLog();
		var log = ApplicationLog.LogDirectory.GetFiles("*.log").OrderBy(file => file.LastWriteTimeUtc).Last();
		Console.WriteLine($"log committed to {log.FullName}");
	}
}
