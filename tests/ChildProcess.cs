using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Core.ApplicationReporting;

namespace Tests {
	/// <summary>
	/// Child processes of the tests. Tests.exe run as one: a task started by
	/// LogExceptionTaskFactory fails, and the crash is recorded.
	/// </summary>
	public static class ChildProcess {
		public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

		public static int Main() {
			UnhandledExceptionMonitor.UnhandledExceptionOccurred += (sender, e) => Console.WriteLine("crash recorded");
			LogExceptionTaskFactory.StartNew(() => throw new InvalidOperationException("task failed", new TimeoutException("inner cause"))).Wait();
			return 0;
		}

		/// <summary>
		/// Runs a bash script from the repository's root; returns its exit code and output.
		/// </summary>
		public static (int ExitCode, string Output) Bash(string script) {
			var startInfo = new ProcessStartInfo("bash") {
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				WorkingDirectory = Root
			};
			using (var process = Process.Start(startInfo)) {
				process.StandardInput.Write(script);
				process.StandardInput.Close();
				var output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return (process.ExitCode, output);
			}
		}
	}
}
