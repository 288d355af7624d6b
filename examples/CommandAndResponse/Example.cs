using System;
using System.Linq;
using CommandAndResponse;

/// <summary>
/// Asks a device for its configuration and reads the answer, playing the device's part as well.
/// </summary>
internal static class Example {
	private static void Main() {
		var command = new CPINCommand(10, (byte) CPINHubCommands.GetDeviceConfiguration);
		var commandPacket = command.Pack();
		Console.WriteLine($"command packet: {BitConverter.ToString(commandPacket)}");

		// The device's part: the DeviceConfigurationResponse to the command it received.
		var received = new CPINCommand(commandPacket);
		var device = new CPINResponse(received.Handle, received, (byte) CPINHubResponses.DeviceConfigurationResponse);
		device.Writer.WriteUInt16((ushort) CPINDeviceType.DataAcqController);
		device.Writer.WriteUInt16(300); // firmware version 3.00
		device.Writer.WriteInt32(121015); // firmware date 10 December 2015
		device.Writer.WriteByte(4); // number of functions
		var board = new BoardInformation { BoardLayoutVersion = 2 };
		board.SetSerialNumber("DA001234");
		var bom = new BoardBOMInformation { BoardBOMVersion = 1 };
		var processorID = "0123456789ABCDEF".Select(c => (byte) c);
		foreach (var value in board.Data.Concat(bom.Data).Concat(processorID)) device.Writer.WriteByte(value);

		var response = new CPINResponse();
		Console.WriteLine($"response opened: {response.Open(device.Pack(), 0)}");
		var configuration = new DeviceConfiguration(response);
		var supported = new CurrentFirmwareVersion().GetCurrentVersion(configuration.CPINDeviceType);
		Console.WriteLine($"compatibility: {configuration.GetVersionCompatibility(supported)}");
		Console.WriteLine(configuration.Summary);
		Console.WriteLine(CPINStatusReport.Instance.Summary());
		CPINStatusReport.Instance.Dispose();
	}
}
