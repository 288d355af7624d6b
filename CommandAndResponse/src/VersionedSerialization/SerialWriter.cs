using System.Collections.Generic;

namespace VersionedSerialization {
	/// <summary>
	/// Appends values little-endian, low byte first.
	/// </summary>
	public class SerialWriter {
		private readonly List<byte> _buffer = new List<byte>();

		public void WriteByte(byte value) => _buffer.Add(value);

		public void WriteUInt16(ushort value) {
			WriteByte((byte) value);
			WriteByte((byte) (value >> 8));
		}

		public void WriteInt32(int value) {
			WriteUInt16((ushort) value);
			WriteUInt16((ushort) (value >> 16));
		}

		/// <summary>
		/// Every byte written so far.
		/// </summary>
		public byte[] Pack() => _buffer.ToArray();
	}
}
