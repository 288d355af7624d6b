/*
 * Builds outgoing command packets and decodes incoming ones. The write constructor lays down the
 * header: marker, length and header-checksum placeholders, function handle, command type and
 * packet index. Payload is then added through Writer, and Pack reserves the last byte so
 * CPINDataIntegrity can fill in the length and both checksums. The byte-array constructor reads
 * the same header fields back.
 */
using System.Linq;
using VersionedSerialization;

namespace CommandAndResponse {
	public class CPINCommand {
		private const ushort CommandPacketMarker = (ushort) CommandMessageType.CommandMessageType0;
		/// <summary>
		/// Shared by all instances. Each write-mode command takes the current value, which cycles
		/// from 5 to 255 and back to 5, so indexes 0 to 4 are never issued.
		/// </summary>
		private static byte _packetIndex = 5;
		private readonly CPINDataIntegrity _cpinDataIntegrity = new CPINDataIntegrity();

		private readonly VersionedStorage _versionedStorageWriteMode;
		private VersionedStorage _versionedStorageReadMode;

		/// <summary>
		///     this one is to construct packets to write to the device
		/// </summary>
		public CPINCommand(ushort functionHandle, byte commandType) {
			_versionedStorageWriteMode = new VersionedStorage(StorageMode.GrowableBuffer);
            Handle = functionHandle;
            CommandType = commandType;

            var writer = _versionedStorageWriteMode.GetWriterNoVersion();
			writer.WriteUInt16(CommandPacketMarker); // header
			writer.WriteUInt16(0); //  buffer size to fill in last 
			writer.WriteByte(0); // fill in from outside

			writer.WriteUInt16(functionHandle);
			writer.WriteByte(commandType);
			PacketIndex = _packetIndex;
			if (_packetIndex == 255)
				_packetIndex = 5;
			else
				_packetIndex++;
			writer.WriteByte(PacketIndex);
		}

		/// <summary>
		///     this one is to construct from a packet received from the device
		/// </summary>
		/// <param name="packedCommand"></param>
		public CPINCommand(byte[] packedCommand) => Unpack(packedCommand);

		public byte CommandType { get; private set; }

		public ushort Handle { get; private set; }

		public byte PacketIndex { get; private set; }

		/// <summary>
		/// Set only for instances built from a received packet, because write-mode instances have
		/// no read storage.
		/// </summary>
		public SerialReader Payload => _versionedStorageReadMode.GetReaderNoVersion();

		public VersionedStorage StorageWriteMode => _versionedStorageWriteMode;

		public SerialWriter Writer => _versionedStorageWriteMode.GetWriterNoVersion();

		public byte[] Pack() {
			// The trailing zero byte reserves the slot that SetChecksums overwrites with the data
			// checksum.
			Writer.WriteByte(0);
			var buffer = Writer.Pack();
			_cpinDataIntegrity.SetChecksums(buffer);
			return buffer;
		}

		/// <summary>
		///     debugging useful only - i hope
		/// </summary>
		public string Summary(CPINCommand command) {
			var buffer = command.Writer.Pack();

			_cpinDataIntegrity.Verify(buffer);
			var unpacked = new CPINCommand(buffer);
			var readerNoVersion = unpacked.Payload;
			var buf = readerNoVersion.GetBuffer;
			var remaining = readerNoVersion.BufferLength - readerNoVersion.ReadIndex;
			return
				$"{_cpinDataIntegrity.Summary()} Command handle {unpacked.Handle.ToString()} cmd {unpacked.CommandType.ToString()}  index {unpacked.PacketIndex.ToString()}\n payload count {remaining}{CPINDataIntegrity.BufferDump(buf)}";
		}

		/// <summary>
		/// Reads fields in the same order the write constructor writes them, so the two must change
		/// together.
		/// </summary>
		private void Unpack(byte[] commandPacket) {
			_versionedStorageReadMode = new VersionedStorage(commandPacket);
			var reader = _versionedStorageReadMode.GetReaderNoVersion();

			reader.ReadUInt16(); // already validated
			reader.ReadUInt16(); // already validated
			reader.ReadByte(); // response mode - n/a

			Handle = reader.ReadUInt16();
			CommandType = reader.ReadByte();
			PacketIndex = reader.ReadByte();
		}
	}
}
