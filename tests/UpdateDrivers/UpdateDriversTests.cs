using PeripheralCommunications;
using Xunit;

namespace Tests.UpdateDrivers {
	public class UpdateDriversTests {
		[Theory]
		[InlineData("")]
		[InlineData("/all")]
		[InlineData("/ip")]
		public void StartCommandSetsTheAdapterAddress(string argument) {
			var start = $"bash stubs/start-updatedrivers.sh {argument}";
			// With no argument the program waits on its message box: it is found and closed.
			var (exitCode, output) = ChildProcess.Bash(argument != "" ? start :
				$"xvfb-run -a bash -c '{start} & timeout 60 xdotool search --sync --name \"^Update Completed$\" key --window %1 Return && echo box closed; wait $!'");

			Assert.Equal(0, exitCode);
			Assert.EndsWith("adapter usb0: 192.168.1.2/24\n", output);
			// DPInst.exe runs for every argument except /ip, and only the run with no argument
			// shows the message box.
			Assert.Equal(argument != "/ip", output.Contains($"DPInst.exe /f\nDPInst.exe working directory: {ChildProcess.Root}/UpdateDrivers/bin/Debug/net48/Drivers\n"));
			Assert.Equal(argument == "", output.Contains("box closed\n"));
		}

		[Fact]
		public void CheckLocalIPNeedsTheAddressWithItsMask() {
			Assert.True(FunctionComTCCP_UM.CheckLocalIP("127.0.0.1", "255.0.0.0", new[] { "lo" }));
			Assert.False(FunctionComTCCP_UM.CheckLocalIP("127.0.0.1", "255.255.255.0", new[] { "lo" }));
		}
	}
}
