/*
 * Checks how a DeviceConfiguration is read from a DeviceConfigurationResponse, and how
 * BoardInformation records are parsed and validated. The configuration tests build the response
 * with the writer calls a device would use, pack it, and open it into a fresh CPINResponse before
 * parsing it. The board tests feed bytes to a VersionedStorage reader instead.
 */
using System;
using System.Linq;
using CommandAndResponse;
using VersionedSerialization;
using Xunit;

namespace Tests.CommandAndResponse {
	public class DeviceConfigurationTests {
		/// <summary>
		/// The DeviceConfigurationResponse that an Amp2Ch device with firmware 1.00 sends, opened.
		/// </summary>
		private static CPINResponse OpenedConfigurationResponse() {
			// The payload is written in the order DeviceConfiguration reads it back: device type,
			// firmware version, firmware date, function count, the board record, the BOM record,
			// then 16 processor-ID bytes.
			var command = new CPINCommand(10, (byte) CPINHubCommands.GetDeviceConfiguration);
			var device = new CPINResponse(10, command, (byte) CPINHubResponses.DeviceConfigurationResponse);
			device.Writer.WriteUInt16((ushort) CPINDeviceType.Amp2ChController);
			device.Writer.WriteUInt16(100);
			device.Writer.WriteInt32(31423);
			device.Writer.WriteByte(3);
			var board = new BoardInformation { BoardLayoutVersion = 2 };
			board.SetSerialNumber("ABC123");
			var bom = new BoardBOMInformation { BoardBOMVersion = 4 };
			foreach (var value in board.Data.Concat(bom.Data).Concat("PROCESSOR-ID-001".Select(c => (byte) c))) device.Writer.WriteByte(value);

			var response = new CPINResponse();
			Assert.Equal(CPINErrorType.NoError, response.Open(device.Pack(), 0));
			return response;
		}

		[Fact]
		public void ConfigurationIsReadFromTheResponse() {
			var configuration = new DeviceConfiguration(OpenedConfigurationResponse());

			Assert.Equal(CPINDeviceType.Amp2ChController, configuration.CPINDeviceType);
			Assert.Equal("ABC123", configuration.SerialNumber);
			// The firmware version written as 100 reads back as "1.00".
			Assert.Equal("1.00", configuration.FirmwareVersion);
			Assert.Equal(new DateTime(2023, 3, 14), configuration.DeviceFirmwareDate);
			Assert.Equal(3, configuration.NumberOfFunctions);
			Assert.Equal(4, configuration.BoardBOMInformation.BoardBOMVersion);
			// The hyphens in the written processor ID come back as dots.
			Assert.Equal("PROCESSOR.ID.001", configuration.ProcessorID);
			var current = new CurrentFirmwareVersion().GetCurrentVersion(configuration.CPINDeviceType);
			Assert.Equal(VersionCompatibility.OK, configuration.GetVersionCompatibility(current));
			Assert.StartsWith("Amp2ChController\n ser# ABC123  processorID PROCESSOR.ID.001\n firmware ver 1.00", configuration.Summary);
		}

		[Fact]
		public void VersionMismatchIsReported() {
			var configuration = new DeviceConfiguration(OpenedConfigurationResponse());

			// App version 1.05 against firmware 1.00 gives SoftwareVersionDifference, while the
			// current supported version for this device type counts as OK.
			Assert.Equal(VersionCompatibility.SoftwareVersionDifference, configuration.GetVersionCompatibility(1.05));
			var conflict = new VersionConflictInfo(configuration);
			Assert.Equal("Amp2ChController Warning : firmware is ver 1.00 app is ver 1.05\n", conflict.Summary);
			Assert.Equal(VersionCompatibility.SoftwareVersionDifference, conflict.VersionCompatibility);
			// The version 105 becomes " v1.05.bin": it is divided by 100 to two decimals, with a
			// leading space and the extension after it.
			Assert.Equal(" v1.05.bin", DeviceConfiguration.GetFirmwareFilePostFix(105, "bin"));
		}
	}

	public class BoardInformationTests {
		private static SerialReader Reader(params byte[] bytes) => new VersionedStorage(bytes).GetReaderNoVersion();

		[Fact]
		public void RecordVersionsAreRead() {
			var written = new BoardInformation { BoardLayoutVersion = 3 };
			written.SetSerialNumber("SN123456");
			var version2 = new BoardInformation();
			version2.Open(Reader(written.Data));
			Assert.True(version2.Valid);
			Assert.Equal(written._SerialNumber, version2._SerialNumber);
			// The manufacturing date comes back only to the day, so the written value is compared
			// through its Date.
			Assert.Equal(written.BoardManufacturingDate.Date, version2.BoardManufacturingDate);

			var version1 = new BoardInformation();
			// This is a version 1 record: the version byte, 5, a ten-character serial, then four
			// bytes read as the manufacturing date. Index 11 of the serial field, past the ten
			// characters, holds 0xFF.
			version1.Open(Reader(new byte[] { 1, 5 }.Concat("SERIAL0001".Select(c => (byte) c)).Concat(new byte[] { 0xBF, 0x7A, 0, 0 }).ToArray()));
			Assert.True(version1.Valid);
			Assert.Equal(0xFF, version1._SerialNumber[11]);
			Assert.Equal(new DateTime(2023, 3, 14), version1.BoardManufacturingDate);

			var unknown = new BoardInformation();
			var reader = Reader(new byte[11]);
			// A first byte of 9 is a record version Open doesn't know. Open marks the record
			// invalid after reading only that byte, which leaves 10 of the 11 bytes unread.
			reader.GetBuffer[0] = 9;
			unknown.Open(reader);
			Assert.False(unknown.Valid);
			Assert.Equal(10, reader.BytesRemaining);
		}

		[Fact]
		public void SerialNumbersNeedSixToTwelveCharacters() {
			var board = new BoardInformation { BoardLayoutVersion = 1 };
			// Data throws while no serial number is set.
			Assert.Throws<Exception>(() => board.Data);
			board.SetSerialNumber("12345");
			// Five characters is one short of the six needed.
			Assert.False(board.Valid);
			board.SetSerialNumber("123456");
			Assert.True(board.Valid);
			// After the first two bytes, a six-character serial is preceded by six zero bytes, so
			// its first character, '1' (0x31), is the seventh byte taken.
			Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 0x31 }, board.Data.Skip(2).Take(7));
		}
	}
}
