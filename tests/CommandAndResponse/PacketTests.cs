/*
 * Tests the CPIN packet layer. Commands and responses are packed, checked by CPINDataIntegrity and
 * opened again. Error responses carry extra fields that depend on their category. Damaged packets
 * are refused with a specific CPINErrorType. ErrorPacket writes a response by hand so each
 * category can be tested without a device. The CheckSum tests pin single values of the 8-bit
 * checksum and of the CRC.
 */
using System;
using System.Linq;
using CommandAndResponse;
using VersionedSerialization;
using Xunit;

namespace Tests.CommandAndResponse {
	public class CPINCommandTests {
		[Fact]
		public void PackedCommandReadsBack() {
			var command = new CPINCommand(0x1234, (byte) CPINHubCommands.GetDeviceConfiguration);
			command.Writer.WriteUInt16(0xBEEF);
			var packet = command.Pack();

			// A command starts with 0x93, 0x92, then its total length little-endian: 12 bytes
			// here, the two-byte payload included.
			Assert.Equal(new byte[] { 0x93, 0x92, 12, 0 }, packet.Take(4));
			Assert.True(new CPINDataIntegrity().Verify(packet));
			var read = new CPINCommand(packet);
			Assert.Equal(0x1234, read.Handle);
			Assert.Equal((byte) CPINHubCommands.GetDeviceConfiguration, read.CommandType);
			Assert.Equal(command.PacketIndex, read.PacketIndex);
			Assert.Equal(0xBEEF, read.Payload.ReadUInt16());
			// The handle 0x1234 prints as 4660.
			Assert.Contains($"Command handle 4660 cmd 1  index {command.PacketIndex}", read.Summary(command));
		}

		[Fact]
		public void PacketIndexWrapsFrom255To5() {
			// Packet indexes come from a counter shared by every CPINCommand. The loop advances
			// that counter to 255, and the next command shows the wrap to 5.
			var command = new CPINCommand(1, 1);
			while (command.PacketIndex != 255) command = new CPINCommand(1, 1);
			Assert.Equal(5, new CPINCommand(1, 1).PacketIndex);
		}
	}

	public class CPINResponseTests {
		internal static byte[] ErrorPacket(ResponseCategory category, CPINErrorType errorType, Action<SerialWriter> fields) {
			var writer = new VersionedStorage(StorageMode.GrowableBuffer).GetWriterNoVersion();
			// Written little-endian, the marker puts 0x29, 0x3B first, like the five-byte packet
			// refused in BrokenPacketsAreRefused.
			writer.WriteUInt16(0x3B29);
			writer.WriteUInt16(0);
			writer.WriteByte(0);
			writer.WriteByte((byte) category);
			writer.WriteByte((byte) errorType);
			writer.WriteUInt16(42);
			fields(writer);
			writer.WriteByte(0);
			// Bytes 2..3 were written as zero; SetChecksums puts the buffer's length there, along
			// with the checksums that Open verifies.
			return new CPINDataIntegrity().SetChecksums(writer.Pack());
		}

		[Fact]
		public void CommandAndUnsolicitedResponsesOpen() {
			// Registers handle 42 in the shared lookup, so the summary can name the function as
			// SyncController:hub.
			ResponseErrorLookup.Instance.AddFunction(42, CPINDeviceType.SyncController, TypeOfFunction.HubFunctionType, "hub");
			var command = new CPINCommand(42, 7);
			var built = new CPINResponse(42, command, 9);
			built.Writer.WriteByte(0xAB);
			var response = new CPINResponse();
			// An unopened response holds an empty buffer, which its summary dumps as Buffer[0].
			Assert.Contains("Buffer[0]", response.Summary);

			Assert.Equal(CPINErrorType.NoError, response.Open(built.Pack(), 0));
			Assert.Equal(42, response.FunctionHandle);
			Assert.Equal(7, response.CommandType);
			Assert.Equal(command.PacketIndex, response.CommandPacketIndex);
			Assert.Equal(9, response.ResponseType);
			Assert.Equal(0xAB, response.Payload.ReadByte());
			var firstIndex = response.ResponsePacketIndex;
			Assert.Contains($"command 7 command packet #{command.PacketIndex}\nfrom SyncController:hub::Handle 42", response.Summary);

			// A response with no command opens with CommandPacketIndex 0. Its handle, 43, has no
			// registered function.
			var unsolicited = new CPINResponse(43, 3);
			// Three leading bytes come before the packet and are skipped by opening at offset 3.
			var packet = new byte[] { 1, 2, 3 }.Concat(unsolicited.Pack()).ToArray();
			Assert.Equal(CPINErrorType.NoError, response.Open(packet, 3));
			Assert.Equal(0, response.CommandPacketIndex);
			Assert.Equal(3, response.ResponseType);
			// Each constructed response takes the next response packet index. This one was built
			// after the first, so its index is one higher, wrapped to a byte.
			Assert.Equal((byte) (firstIndex + 1), response.ResponsePacketIndex);
			Assert.Contains("from no function for specified handle::Handle 43", response.Summary);
		}

		[Fact]
		public void ErrorCategoriesReadTheirExtraFields() {
			var response = new CPINResponse();
			var stimFault = ErrorPacket(ResponseCategory.errorResponseCategory, CPINErrorType.StimFaultError, writer => {
				writer.WriteByte(1);
				writer.WriteByte((byte) StimFaultType.ScheduledTimeTooFarAhead);
				// Times are sent in microseconds: 2500000 prints as 2.5 and -500000 as -0.5
				// seconds.
				writer.WriteInt32(2500000);
				writer.WriteInt32(-500000);
			});
			Assert.Equal(CPINErrorType.StimFaultError, response.Open(stimFault, 0));
			Assert.Equal(StimFaultType.ScheduledTimeTooFarAhead, response.StimFaultType);
			Assert.Equal("Stim Fault : ScheduledTimeTooFarAhead @ 2.5, delta -0.5 seconds", response.ErrorDetails);

			var deltaTime = ErrorPacket(ResponseCategory.errorResponseCategoryWithCommandInfo, CPINErrorType.DeltaTimeStatusReport, writer => {
				// The first two bytes reappear in the summary as command 7 and packet #8. The
				// 1500000 prints as 01.500.
				writer.WriteByte(7);
				writer.WriteByte(8);
				writer.WriteByte(9);
				writer.WriteInt32(1500000);
			});
			Assert.Equal(CPINErrorType.DeltaTimeStatusReport, response.Open(deltaTime, 0));
			Assert.Equal("requestedTime - arrivalTime : 01.500", response.ErrorDetails);
			Assert.Contains("command 7 command packet #8\n", response.Summary);
		}

		[Fact]
		public void UnknownCategoryIsReportedAndParsingGoesOn() {
			// Category 9 matches no category, yet Open still returns the packet's error type,
			// NoError. The bad category shows up only in the shared status report.
			var packet = ErrorPacket((ResponseCategory) 9, CPINErrorType.NoError, writer => { });
			Assert.Equal(CPINErrorType.NoError, new CPINResponse().Open(packet, 0));
			Assert.Contains("Invalid ResponseCategory - 9", CPINStatusReport.Instance.Summary());
		}

		[Fact]
		public void BrokenPacketsAreRefused() {
			var packet = new CPINResponse(42, 3).Pack();
			var response = new CPINResponse();

			// A command packet starts with the command marker, which a response refuses.
			Assert.Equal(CPINErrorType.InvalidResponseMarker, response.Open(new CPINCommand(42, 3).Pack(), 0));
			// Dropping the last byte leaves the length in bytes 2..3 one greater than the buffer.
			Assert.Equal(CPINErrorType.PacketSizeMismatch, response.Open(packet.Take(packet.Length - 1).ToArray(), 0));
			// Five bytes, with the marker and a matching length of 5, are too few to open.
			Assert.Equal(CPINErrorType.OpenFailure, response.Open(new byte[] { 0x29, 0x3B, 5, 0, 0 }, 0));

			var badLength = (byte[]) packet.Clone();
			// A one-bit change in byte 4 is caught by the length checksum, while one in byte 6 is
			// caught by the data checksum.
			badLength[4] ^= 1;
			Assert.Equal(CPINErrorType.BadPacket, response.Open(badLength, 0));
			Assert.StartsWith("length checksum failed", response.ErrorDetails);

			var badData = (byte[]) packet.Clone();
			badData[6] ^= 1;
			Assert.Equal(CPINErrorType.BadPacket, response.Open(badData, 0));
			Assert.StartsWith("data checksum failed", response.ErrorDetails);
		}
	}

	public class CheckSumTests {
		[Fact]
		public void ChecksumsAreSetAndVerified() {
			var integrity = new CPINDataIntegrity();
			// SetChecksums returns the buffer with its length, 120, little-endian in bytes 2..3.
			var buffer = integrity.SetChecksums(new byte[120]);

			Assert.Equal(new byte[] { 120, 0 }, buffer.Skip(2).Take(2));
			Assert.True(integrity.Verify(buffer));
			Assert.Equal("Verify successful", integrity.Summary());
			// After a failed Verify, Summary gives the reason instead of success.
			Assert.False(integrity.Verify(new byte[5]));
			Assert.StartsWith("buffer length of 5 is too short", integrity.Summary());

			var dump = CPINDataIntegrity.BufferDump(buffer);
			Assert.Contains("Buffer[120]", dump);
			// The dump labels each row with its starting offset. A row starts at 96 and none at
			// 112, so the last row holds bytes 96 to 119.
			Assert.Contains("\n 96  : ", dump);
			Assert.DoesNotContain("\n 112  : ", dump);
		}

		/// <summary>
		/// The test expects 19 where the plain sum's low byte would be 0.
		/// </summary>
		[Fact]
		public void Checksum8IsNeverZero() {
			// 0xC8 sums to 0x200, whose low byte is 0.
			Assert.Equal(19, new CheckSum().ComputeChecksum8(new byte[] { 0xC8 }, 0, 0));
		}

		[Fact]
		public void CrcFeedsBit31BackIntoBit0() {
			// The seed plus this value, mixed with the fixed pattern, is 0x80000000.
			var checkSum = new CheckSum();
			checkSum.Add(0x16C8B689u);
			// Bit 31 of the mixed value comes back as bit 0, so Result is 1.
			Assert.Equal(1u, checkSum.Result);
		}
	}
}
