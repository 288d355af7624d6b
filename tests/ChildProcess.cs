using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Core.ApplicationReporting;

namespace Tests {
	/// <summary>
	/// Tests.exe run as a child process, for code that ends its process: a task started by
	/// LogExceptionTaskFactory fails, and the crash is recorded.
	/// </summary>
	public static class ChildProcess {
		public static int Main() {
			UnhandledExceptionMonitor.UnhandledExceptionOccurred += (sender, e) => Console.WriteLine("crash recorded");
			LogExceptionTaskFactory.StartNew(() => throw new InvalidOperationException("task failed", new TimeoutException("inner cause"))).Wait();
			return 0;
		}

		/// <summary>
		/// Runs this assembly under Mono with its desktop folder at the given path; returns its exit code
		/// and output.
		/// </summary>
		public static (int ExitCode, string Output) Run(string desktop) {
			var startInfo = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tests.exe")) {
				UseShellExecute = false,
				RedirectStandardOutput = true
			};
			startInfo.EnvironmentVariables["XDG_DESKTOP_DIR"] = desktop;
			using (var process = Process.Start(startInfo)) {
				var output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return (process.ExitCode, output);
			}
		}
	}
}
