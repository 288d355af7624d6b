/*
 * Fills in and checks CPIN packet framing. Bytes 2 and 3 hold the packet length, low byte first,
 * and byte 4 holds a checksum over those two bytes. The last byte holds a checksum over everything
 * before it. Verify keeps a text of its last outcome for Summary.
 */
using System.Linq;

namespace CommandAndResponse {
	public class CPINDataIntegrity {
		private string _summary = "verification not performed";

		public static string BufferDump(byte[] buffer) {
			var count = buffer.Count();
			var result = $"\n Buffer[{count}] = ";
			// The header reports the full length, but at most 100 bytes are dumped, 16 per row,
			// each row prefixed by its decimal offset.
			if (count > 100) count = 100;
			for (var i = 0; i < count; i++) {
				if (i%16 == 0) result += $"\n {i}  : ";
				result += string.Format("{0:X} ", buffer[i]);
			}
			return result;
		}

		public byte[] SetChecksums(byte[] buffer) {
			// Compute both checksums; store them and return
			var checkSum = new CheckSum();
			var size = (ushort) buffer.Count();

			buffer[2] = (byte) size;
			buffer[3] = (byte) (size >> 8);
			buffer[4] = checkSum.ComputeChecksum8(buffer, 2, 3);
			// Overwrites the final byte, so the caller must have reserved it. The range runs to
			// size - 2 and so includes the header checksum just written.
			buffer[size - 1] = checkSum.ComputeChecksum8(buffer, 0, size - 2);
			return buffer;
		}

		public string Summary() => _summary;

		public bool Verify(byte[] buffer) {
			var checkSum = new CheckSum();

			var count = buffer.Count();
			if (count < 6) {
				_summary = $"buffer length of {count} is too short {BufferDump(buffer)}";
				return false;
			}

			var csComputed = checkSum.ComputeChecksum8(buffer, 2, 3);

			if (buffer[4] != csComputed) {
				_summary = $"length checksum failed, length {count}, CSbuf {buffer[4]:X} : CScomputed {csComputed:X} {BufferDump(buffer)}";
				return false;
			}

			csComputed = checkSum.ComputeChecksum8(buffer, 0, count - 2);

			if (buffer[count - 1] != csComputed) {
				_summary = $"data checksum failed CSbuf {buffer[count - 1]:X} : CSComputed {csComputed:X} {BufferDump(buffer)}";
				return false;
			}

			_summary = "Verify successful";

			return true;
		}
	}
}
