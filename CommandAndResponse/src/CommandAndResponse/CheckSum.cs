/*
 * Provides two checksums: a running 32-bit value updated by Add, and a one-byte checksum over an
 * inclusive index range, used for packet framing.
 */
using System.Linq;

namespace CommandAndResponse {
	public class CheckSum {

        private uint _result = 0xA9384B77;

		public uint Result => _result;

		public void Add(byte value) => ComputeCRC(value);

		public void Add(uint[] valueList) {
			for (var i = 0; i < valueList.Count(); i++) {
				ComputeCRC(valueList[i]);
			}
		}

		public void Add(uint value) => ComputeCRC(value);

		public void Add(int value) => ComputeCRC((uint) value);

		/// <summary>
		/// Example over bytes 0x0C, 0x00: 55 + 13 = 68, shifted to 136; then 136 + 1 = 137, shifted
		/// to 274, whose bit 8 adds 1 to give 275, so 0x13 is returned.
		/// </summary>
		public byte ComputeChecksum8(byte[] buffer, int startIndex, int endIndex) {
			uint result = 0x37;

			for (var i = startIndex; i <= endIndex; i++) {
				result += (uint) (buffer[i] + 1);
				result <<= 1;

				if ((result & 0x100) == 0x100) {
					result += 1;
				}
			}

			// A zero checksum byte is bumped to 19, so the result is never zero.
			if ((byte) result == 0) result += 19;

			return (byte) result;
		}

		private void ComputeCRC(uint value) {
			_result += value;
			_result ^= 0x40010200;

			// Saving bit 31 before the shift and adding it back afterwards makes this a one-bit
			// left rotation.
			var bit31 = (_result & 0x80000000) != 0;
			_result <<= 1;

			if (bit31) {
				_result++;
			}
		}
	}
}
