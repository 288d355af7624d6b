/*
 * Runs the test assembly as a child process whose task fails unhandled. The child must exit with
 * code 1 after printing its handler's line. It must also leave a log ending 1.log under the
 * desktop directory it was given.
 */
using System;
using System.IO;
using Xunit;

namespace Tests.System {
	public class UnhandledExceptionMonitorTests {
		[Fact]
		public void FailedTaskIsLoggedAndEndsTheProcess() {
			var desktop = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			var (exitCode, output) = ChildProcess.Bash($"XDG_DESKTOP_DIR={desktop} mono {Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tests.exe")}");

			Assert.Equal(1, exitCode);
			Assert.Equal("crash recorded\n", output);
			var log = File.ReadAllText(Assert.Single(Directory.GetFiles(desktop, "*1.log", SearchOption.AllDirectories)));
			Assert.Contains("Message=\"task failed\"", log);
			Assert.Contains("Message=\"inner cause\"", log);
			Directory.Delete(desktop, true);
		}
	}
}
