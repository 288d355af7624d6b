using System.IO;
using System.Linq;

namespace VersionedSerialization {
	/// <summary>
	/// Reads little-endian values from the bytes at and after the starting offset; reading past
	/// the end throws.
	/// </summary>
	public class SerialReader {
		private readonly byte[] _buffer;

		internal SerialReader(byte[] buffer, int offset) => _buffer = buffer.Skip(offset).ToArray();

		public int BufferLength => _buffer.Length;

		public int BytesRemaining => _buffer.Length - ReadIndex;

		public byte[] GetBuffer => _buffer;

		public int ReadIndex { get; private set; }

		public byte ReadByte() {
			if (BytesRemaining < 1) throw new EndOfStreamException();
			return _buffer[ReadIndex++];
		}

		public ushort ReadUInt16() => (ushort) (ReadByte() | ReadByte() << 8);

		public short ReadInt16() => (short) ReadUInt16();

		public uint ReadUInt32() => (uint) (ReadUInt16() | ReadUInt16() << 16);

		public int ReadInt32() => (int) ReadUInt32();
	}
}
