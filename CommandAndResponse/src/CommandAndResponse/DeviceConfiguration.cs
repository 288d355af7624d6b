/*
 * Decodes a device's configuration reply into the device type, firmware version and date, function
 * count, board and BOM records and a 16-byte processor ID, and formats them for display.
 * GetVersionCompatibility compares the device firmware version with the one the application
 * supports and records a warning that is placed before Summary. Static helpers turn raw version
 * numbers into display strings and firmware file suffixes.
 */
using System;
using System.Globalization;
using VersionedSerialization;

namespace CommandAndResponse {
	public class DeviceConfiguration {
		private readonly BoardBOMInformation _boardBOMInformation = new BoardBOMInformation();
		private readonly BoardInformation _boardInformation = new BoardInformation();
		private readonly DataFormat _dataFormat = new DataFormat();
		/// <summary>
		/// Filled byte by byte by ReadProcessorID and shown as ASCII through ProcessorID.
		/// </summary>
		private readonly byte[] _processorID = new byte[16];
		private static readonly string _postFixFormat = " v{0}.{1}";

		public DeviceConfiguration(CPINResponse response) {
            WarningSummary = "";
            VersionCompatibility = VersionCompatibility.Unknown;

			// Fields are read strictly in payload order, and each sub-record consumes its own
			// bytes. Reordering or resizing any read shifts everything after it.
			var reader = response.Payload;
			CPINDeviceType = (CPINDeviceType) reader.ReadUInt16();

			// Read as a signed 16-bit value and scaled by GetVersionNumber, so a raw 213 becomes
			// 2.13.
			var rawVersion = reader.ReadInt16();
			DeviceFirmwareVersion = GetVersionNumber(rawVersion);

			DeviceFirmwareDate = _dataFormat.ConvertIntToDateTime((int) reader.ReadUInt32());

			NumberOfFunctions = reader.ReadByte();

			_boardInformation.Open(reader);
			_boardBOMInformation.Open(reader);
			ReadProcessorID(reader);
		}

		private void ReadProcessorID(SerialReader payload) {
			for (var i = 0; i < 16; i++) {
				_processorID[i] = payload.ReadByte();
			}
		}

		public double ApplicationFirmwareVersion { get; set; }

		public BoardBOMInformation BoardBOMInformation => _boardBOMInformation;

		public string BoardInfoSummary => $"{_boardInformation.BoardLayoutVersion}.{_boardBOMInformation.BoardBOMVersion} {_boardInformation.BoardManufacturingDate.ToShortDateString()}";

		public BoardInformation BoardInformation => _boardInformation;

		public CPINDeviceType CPINDeviceType { get; private set; }

		public DateTime DeviceFirmwareDate { get; private set; }

		public double DeviceFirmwareVersion { get; private set; }

		public string FirmwareVersion => $"{DeviceFirmwareVersion:0.00}";

		public string Name => CPINDeviceType.ToString();

		public byte NumberOfFunctions { get; private set; }

		public string ProcessorID => _dataFormat.ConvertByteArrayToAscii(_processorID);

		public string SerialNumber => _dataFormat.ConvertByteArrayToAscii(_boardInformation._SerialNumber);

		public string Summary =>
			WarningSummary + $"{Name}\n ser# {SerialNumber}  processorID {ProcessorID}\n firmware ver {FirmwareVersion}  {DeviceFirmwareDate.ToShortDateString()}    board rev {BoardInfoSummary}";

		public string SupportedFirmwareVersion => $"{ApplicationFirmwareVersion:0.00}";
        public VersionCompatibility VersionCompatibility { get; private set; }

		public string WarningSummary { get; private set; }

		/// <summary>
		/// Example: version 213 with extension "hex" gives " v2.13.hex". Invariant culture keeps
		/// the separator a period in every locale.
		/// </summary>
		public static string GetFirmwareFilePostFix(int firmwareVersion, string extension) => string.Format(_postFixFormat, GetFirmwareVersionString(firmwareVersion, true), extension);

		public static string GetFirmwareFilePostFix(double firmwareVersion, string extension) =>
			string.Format(_postFixFormat, GetFirmwareVersionString(firmwareVersion, true), extension);

		public static string GetFirmwareVersionString(int deviceFirmwareVersion, bool invariantCulture = false) => GetFirmwareVersionString(GetVersionNumber(deviceFirmwareVersion), invariantCulture);

		public static string GetFirmwareVersionString(double versionNumber, bool invariantCulture = false) {
			if (!invariantCulture) {
				return $"{versionNumber:0.00}";
			}
			return String.Format(CultureInfo.InvariantCulture, "{0:0.00}", versionNumber);
		}

		/// <summary>
		/// The hundreds become the whole part and the last two digits the fraction. For 213,
		/// integer division gives 2, and 13/100d adds 0.13, for 2.13.
		/// </summary>
		public static double GetVersionNumber(int version) => version/100 + version%100/100d;

		public VersionCompatibility GetVersionCompatibility(double driverFirmwareVersion) {
			ApplicationFirmwareVersion = driverFirmwareVersion;
			// Any difference, higher or lower, is reported as SoftwareVersionDifference, and the
			// warning text becomes the start of Summary.
			if (DeviceFirmwareVersion != ApplicationFirmwareVersion) {
				WarningSummary = $"{Name} Warning : firmware is ver {FirmwareVersion} app is ver {SupportedFirmwareVersion}\n";
				VersionCompatibility = VersionCompatibility.SoftwareVersionDifference;
				return VersionCompatibility;
			}
			VersionCompatibility = VersionCompatibility.OK;
			return VersionCompatibility;
		}
	}
}
