/*
 * Keeps a board's identity record (a layout version, a 12-byte serial number and a manufacturing
 * date) and converts it to and from bytes. Data packs the record in version-2 layout only when
 * Valid holds, which needs both a valid serial number and a nonzero layout version. Open reads
 * either known layout version and skips past an unknown one. SetSerialNumber and Open are the only
 * ways the serial becomes valid. DataFormat turns the date into a month-day-year integer and back,
 * and renders byte or word arrays as readable text.
 */
using System;
using System.Linq;
using VersionedSerialization;

namespace CommandAndResponse
{
    public class BoardInformation
    {
        /// <summary>
        /// This is always 12 bytes. Initialize fills it with 0xFF, which ByteToAscii renders as
        /// nothing.
        /// </summary>
        public byte[] _SerialNumber;
        private const byte BoardInformationVer1 = 1;
        private const byte BoardInformationVer2 = 2;
        private const int maxSerialNumberLength = 12;
        private const int minSerialNumberLength = 6;

        private readonly CPINStatusReport _cpinStatusReport;
        private readonly DataFormat _dataFormat = new DataFormat();
        private bool _serialNumberValid;

        public BoardInformation()
        {
            _cpinStatusReport = CPINStatusReport.Instance;
            Initialize();
        }

        private void Initialize()
        {
            // A zero layout version keeps Valid false until a caller or Open sets a nonzero one.
            // The date defaults to the time of construction.
            BoardLayoutVersion = 0;
            BoardManufacturingDate = DateTime.Now;

            _SerialNumber = new Byte[maxSerialNumberLength];
            for (int i = 0; i < maxSerialNumberLength; i++)
            {
                _SerialNumber[i] = 0xFF;
            }
        }

        public byte BoardLayoutVersion { get; set; }

        public DateTime BoardManufacturingDate { get; private set; }

        public byte[] Data
        {
            get
            {
                if (!Valid)
                {
                    throw new Exception("Attempt to write invalid board information");
                }
                // The packet holds version byte 2, the layout byte, the twelve serial bytes, then
                // the date as an Int32 from ConvertDateTimeToInt. Output is therefore version 2
                // even after reading version 1.
                SerialWriter packet = new SerialWriter();
                packet.WriteByte(BoardInformationVer2);
                packet.WriteByte(BoardLayoutVersion);
                for (int i = 0; i < maxSerialNumberLength; i++)
                {
                    packet.WriteByte(_SerialNumber[i]);
                }
                packet.WriteInt32(_dataFormat.ConvertDateTimeToInt(BoardManufacturingDate));
                return packet.Pack();
            }
        }

        public bool Valid { get { return _serialNumberValid && BoardLayoutVersion != 0; } }

        public void Open(SerialReader payload)
        {
            byte versionNumber = payload.ReadByte();
            int serialNumberLength = maxSerialNumberLength;
            switch (versionNumber)
            {
                // Version 1 carries only 10 serial bytes and then shares the version 2 path. The
                // last two array bytes keep what they held before, which is 0xFF on a fresh
                // object.
                case BoardInformationVer1:
                    serialNumberLength = 10;
                    goto case BoardInformationVer2;
                case BoardInformationVer2:
                    BoardLayoutVersion = payload.ReadByte();
                    for (int i = 0; i < serialNumberLength; i++)
                    {
                        _SerialNumber[i] = payload.ReadByte();
                    }
                    BoardManufacturingDate = _dataFormat.ConvertIntToDateTime(payload.ReadInt32());
                    _serialNumberValid = true;
                    break;
                default:
                    // For an unknown version, nothing is stored. With 41 or more bytes left, it
                    // discards bytes until exactly 41 remain (50 left means 9 discarded);
                    // otherwise it discards until 22 remain (30 left means 8 discarded).
                    if (payload.BytesRemaining >= 41)
                    {
                        while (payload.BytesRemaining != 41)
                        {
                            payload.ReadByte();
                        }
                    }
                    else
                    {
                        // With 22 or fewer bytes left, nothing is skipped.
                        while (payload.BytesRemaining > 22)
                        {
                            payload.ReadByte();
                        }
                    }
                    // BoardLayoutVersion keeps its old value here; only the serial flag marks the
                    // record invalid.
                    _serialNumberValid = false;
                    break;
            }
        }

        /// <summary>
        /// Accepts minSerialNumberLength (6) to maxSerialNumberLength (12) characters.
        /// </summary>
        public void SetSerialNumber(string serialNumber)
        {
            // A null string throws from Count before anything changes.
            int numberOfCharacters = serialNumber.Count();
            if (numberOfCharacters < minSerialNumberLength || numberOfCharacters > maxSerialNumberLength)
            {
                _serialNumberValid = false;
                // A length out of range leaves the array as it was and only logs the message at
                // Information level.
                _cpinStatusReport.Add(string.Format("serial number : {0}\n length " +
                    "{1} must be between {2} and {3}",
                         serialNumber, serialNumber.Count(), minSerialNumberLength,
                         maxSerialNumberLength), LogEntryType.Information);
            }
            else
            {
                // The flag is cleared before writing. If Convert.ToByte throws on a character
                // above 255, the flag stays false over the half-written array.
                _serialNumberValid = false;
                // Short serials are right-aligned after leading zero bytes: "ABC123" gives six
                // zeros, then the six character codes.
                int prepadByteCount = maxSerialNumberLength - numberOfCharacters;
                int destinationIndex = 0;
                for (int i = 0; i < prepadByteCount; i++)
                {
                    _SerialNumber[destinationIndex++] = 0;
                }
                for (int i = 0; i < numberOfCharacters; i++)
                {
                    _SerialNumber[destinationIndex++] = Convert.ToByte(serialNumber[i]);
                }
                _serialNumberValid = true;
            }
        }
    }

    internal class DataFormat
    {
        /// <summary>
        /// Letters and digits pass through, 0 and 0xFF become empty, and any other byte becomes
        /// '.'.
        /// </summary>
        private string ByteToAscii(byte value)
        {
            var character = (char)value;
            if ((character >= '0' && character <= '9') || (character >= 'A' && character <= 'Z') || (character >= 'a' && character <= 'z'))
            {
                return new string(character, 1);
            }
            return (character == 0 || character == 0xFF) ? "" : ".";
        }

        public string ConvertByteArrayToAscii(Byte[] source)
        {
            String result = "";
            for (int i = 0; i < source.Count(); i++)
            {
                result += ByteToAscii(source[i]);
            }
            // Returns the text null when every byte mapped to empty, as with an all-0xFF serial
            // number.
            return (!result.Any()) ? "null" : result;
        }

        public int ConvertDateTimeToInt(DateTime date)
        {
            // Packs month * 10000 + day * 100 + two-digit year, so month 11, day 5 and year digits
            // 07 give 110507. The century is dropped.
            var year = date.Year % 100;
            var day = date.Day;
            return (date.Month * 10000) + (day * 100) + year;
        }
        public String ConvertIntArrayToAscii(UInt32[] source)
        {
            String result = "";
            for (int i = 0; i < source.Count(); i++)
            {
                // Each word yields up to four characters, least significant byte first.
                result += ByteToAscii((byte)(source[i] & 0xFF));
                result += ByteToAscii((byte)((source[i] >> 8) & 0xFF));
                result += ByteToAscii((byte)((source[i] >> 16) & 0xFF));
                result += ByteToAscii((byte)((source[i] >> 24) & 0xFF));
            }
            return (!result.Any()) ? "null" : result;
        }
        public DateTime ConvertIntToDateTime(int date)
        {
            // Reverses ConvertDateTimeToInt by placing years in 2000 to 2099: 110507 gives year
            // 2007, day 5, month 11.
            var year = 2000 + (date % 100);
            var day = (date / 100) % 100;
            var month = (date / 10000) % 100;
            try
            {
                return new DateTime(year, month, day);
            }
            catch (Exception)
            {
                // Impossible values such as month 0 or 13 return the default DateTime instead of
                // throwing.
                return new DateTime();
            }
        }
    }
}
