/*
 * Parses and builds a four-byte board BOM record: a format byte, the BOM version byte, then
 * reserved bytes. Open reads this layout and Data writes it.
 */
using VersionedSerialization;

namespace CommandAndResponse {
	public class BoardBOMInformation {
		private const byte BoardBOMInformationVer1 = 1;

		public BoardBOMInformation() {
            BoardBOMVersion = 0;
		}

        public void Open(SerialReader payload) {
			var versionSelector = payload.ReadByte();
			if (versionSelector == BoardBOMInformationVer1) {
				BoardBOMVersion = payload.ReadByte();
				payload.ReadInt16(); // reserved
			}
			else {
                // Unknown formats still consume three bytes, so the reader stays aligned for
                // whatever is read after this record.
                BoardBOMVersion = 0;
				for (var i = 0; i < 3; i++) {
					payload.ReadByte(); // reserved
				}
			}
        }

		public byte BoardBOMVersion { get; set; }

		public byte[] Data {
			get {
				var writer = new SerialWriter();
				writer.WriteByte(BoardBOMInformationVer1);
				writer.WriteByte(BoardBOMVersion);
				writer.WriteUInt16(0); // reserved
				return writer.Pack();
			}
		}
	}
}
