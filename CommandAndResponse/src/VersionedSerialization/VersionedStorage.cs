namespace VersionedSerialization {
	public enum StorageMode {
		GrowableBuffer
	}

	/// <summary>
	/// One packet's bytes: built through a single writer, or read through a single reader, so
	/// successive calls to either go on where the last one stopped.
	/// </summary>
	public class VersionedStorage {
		private readonly SerialWriter _writer;
		private readonly SerialReader _reader;

		public VersionedStorage(StorageMode storageMode) => _writer = new SerialWriter();

		public VersionedStorage(byte[] buffer) : this(buffer, 0) {
		}

		public VersionedStorage(byte[] buffer, int offset) => _reader = new SerialReader(buffer, offset);

		public SerialWriter GetWriterNoVersion() => _writer;

		public SerialReader GetReaderNoVersion() => _reader;
	}
}
