/*
 * Builds response packets to send and parses received ones. Both build constructors write the
 * marker, the length and header-checksum placeholders, a category byte and the function handle;
 * command responses also echo the command's type and packet index. Open reverses this for four
 * categories, pulls extra error detail through ExtendedErrorHandling, then checks framing with
 * CPINDataIntegrity. Summary combines the error text, command details and a buffer dump.
 */
using System;
using VersionedSerialization;

namespace CommandAndResponse {
	public class CPINResponse {
        private const ushort ResponsePacketMarker = (ushort) ResponseMessageType.ResponseMessageMarker;

        private ResponseCategory _responseCategory;
        /// <summary>
        /// Shared across all instances, so successive responses built in the process count up.
        /// </summary>
        private static byte _responsePacketIndex;
        private SerialReader _serialReader;
        private SerialWriter _serialWriter;
        private VersionedStorage _versionedStorage;
        private readonly CPINDataIntegrity _cpinDataIntegrity = new CPINDataIntegrity();

		/// <summary>
		/// for command response
		/// </summary>
		/// <param name="functionHandle"></param>
		/// <param name="command"></param>
		/// <param name="responseType"></param>
		public CPINResponse(ushort functionHandle, CPINCommand command, byte responseType) {
            _versionedStorage = new VersionedStorage(StorageMode.GrowableBuffer);
            _serialWriter = _versionedStorage.GetWriterNoVersion();

			_serialWriter.WriteUInt16(ResponsePacketMarker); // header
			_serialWriter.WriteUInt16(0); //  buffer size to fill in last 
			_serialWriter.WriteByte(0); // fill in from outside
			
            _serialWriter.WriteByte((byte) ResponseCategory.commandResponseCategory);

            _serialWriter.WriteUInt16(functionHandle);
            // Echoes the command's type and packet index so the receiver can match this response
            // to its request.
            _serialWriter.WriteByte(command.CommandType);
            _serialWriter.WriteByte(command.PacketIndex);
            _serialWriter.WriteByte(responseType);
            _serialWriter.WriteByte(_responsePacketIndex);
			// In the default unchecked context this byte wraps from 255 to 0, unlike the command
			// index, which skips 0 to 4.
			_responsePacketIndex++;
		}

		/// <summary>
		/// for unsolicited response
		/// </summary>
		/// <param name="functionHandle"></param>
		/// <param name="responseType"></param>
		public CPINResponse(ushort functionHandle, byte responseType) {
            _versionedStorage = new VersionedStorage(StorageMode.GrowableBuffer);
            _serialWriter = _versionedStorage.GetWriterNoVersion();

			_serialWriter.WriteUInt16(ResponsePacketMarker); // header
			_serialWriter.WriteUInt16(0); //  buffer size to fill in last 
			_serialWriter.WriteByte(0); // fill in from outside

			_serialWriter.WriteByte((byte) ResponseCategory.unsolicitedResponseCategory);

            _serialWriter.WriteUInt16(functionHandle);
            _serialWriter.WriteByte(responseType);
            _serialWriter.WriteByte(_responsePacketIndex);
			_responsePacketIndex++;
		}

		/// <summary>
		/// Defaults for an unopened response. Payload stays null until Open runs, and Summary then
		/// dumps an empty buffer.
		/// </summary>
		public CPINResponse() {
			ErrorDetails = "no error";
			ErrorType = CPINErrorType.NoError;
			FunctionHandle = 0;
			CommandType = 0;
			CommandPacketIndex = 0;
			ResponseType = 0;
			StimFaultType = StimFaultType.NoStimFault;
		}

		public byte CommandPacketIndex { get; private set; }

		public byte CommandType { get; private set; }

		public string ErrorDetails { get; private set; }

		public CPINErrorType ErrorType { get; private set; }

		public ushort FunctionHandle { get; private set; }

		public ushort PacketLength { get; private set; }
		public SerialReader Payload => _serialReader;
		public byte ResponsePacketIndex { get; private set; }

		public byte ResponseType { get; private set; }

		public StimFaultType StimFaultType { get; private set; }

		public string Summary => $"{ErrorDetails} \n{CommandDetails}{ResponseDetails}";

		public VersionedStorage VersionedStorage => _versionedStorage;

		public SerialWriter Writer => _serialWriter;

		/// <summary>
		/// Reads any extra payload the error type carries. It must run right after the error header
		/// fields, while the reader sits at that payload.
		/// </summary>
		public void ExtendedErrorHandling() {
			switch (ErrorType) {
				case CPINErrorType.NoError:
					ErrorDetails = "No Error";
					break;

				case CPINErrorType.DeltaTimeStatusReport:
					// The value is divided by 1,000,000; for example 2500000 reads as 2.5 and is
					// shown as 02.500.
					var delta = _serialReader.ReadInt32()/1000000.0;
					ErrorDetails = $"requestedTime - arrivalTime : {delta:00.000}";
					break;

				case CPINErrorType.StimFaultError:
					StimFaultType = (StimFaultType) _serialReader.ReadByte();
					var nowTime = _serialReader.ReadUInt32();
					var deltaTime = _serialReader.ReadInt32();
					ErrorDetails = $"Stim Fault : {StimFaultType} @ {(nowTime/1000000.0)}, delta {(deltaTime/1000000.0)} seconds";
					break;

				default:
					ErrorDetails = $"{ErrorType} response Error : {CommandType}";
					break;
			}
		}

		/// <summary>
		/// Parses a packet that starts at startingOffset and returns ErrorType. The result is
		/// NoError, a framing error found here, or an error type the device reported in an error
		/// category. Header fields are read before the checksums are verified, so they can be
		/// filled even when BadPacket is returned.
		/// </summary>
		public CPINErrorType Open(byte[] responsePacket, int startingOffset) {
			try {
				ErrorType = CPINErrorType.NoError;
				CommandType = 0;
                _versionedStorage = new VersionedStorage(responsePacket, startingOffset);
                _serialReader = _versionedStorage.GetReaderNoVersion();
                // Taken before the marker is read, so it counts the whole packet from
                // startingOffset and can be compared with the stated packet length.
                var remaining = _serialReader.BytesRemaining;
                var marker = _serialReader.ReadUInt16();

				if (marker != ResponsePacketMarker) {
					ErrorType = CPINErrorType.InvalidResponseMarker;
					ErrorDetails = $" actual : {marker.ToString()} expected : {ResponsePacketMarker.ToString()}\n{responsePacket.ToString()}";
					return ErrorType;
				}

				PacketLength = _serialReader.ReadUInt16();

				// A stated length larger than the bytes available means truncation; for example, a
				// length of 20 with 15 bytes left returns PacketSizeMismatch.
				if (PacketLength > remaining) {
					ErrorType = CPINErrorType.PacketSizeMismatch;
					ErrorDetails = $"Packet truncated {_serialReader.BytesRemaining.ToString()} available {PacketLength.ToString()} needed";
					return ErrorType;
				}
				 
				_serialReader.ReadByte(); // longer term, we may want to verify the packet length  
				_responseCategory = (ResponseCategory) _serialReader.ReadByte();

				// Each category has its own field order after the category byte, and this order
				// must match what the constructors write.
				switch (_responseCategory) {
					case ResponseCategory.commandResponseCategory:
						FunctionHandle = _serialReader.ReadUInt16();
						CommandType = _serialReader.ReadByte();
						CommandPacketIndex = _serialReader.ReadByte();
						ResponseType = _serialReader.ReadByte();
						ResponsePacketIndex = _serialReader.ReadByte();
						break;

					case ResponseCategory.unsolicitedResponseCategory:
						FunctionHandle = _serialReader.ReadUInt16();
						// Unsolicited packets carry no command fields, so the command index is
						// zeroed and CommandType stays at the 0 set above.
						CommandPacketIndex = 0;
						ResponseType = _serialReader.ReadByte();
						ResponsePacketIndex = _serialReader.ReadByte();
						break;

					// Error categories put the error type before the function handle and carry no
					// response type.
					case ResponseCategory.errorResponseCategory:
						ErrorType = (CPINErrorType) _serialReader.ReadByte();
						FunctionHandle = _serialReader.ReadUInt16();
						ResponsePacketIndex = _serialReader.ReadByte();
						ExtendedErrorHandling();
						break;

					case ResponseCategory.errorResponseCategoryWithCommandInfo:
						ErrorType = (CPINErrorType) _serialReader.ReadByte();
						FunctionHandle = _serialReader.ReadUInt16();
						CommandType = _serialReader.ReadByte();
						CommandPacketIndex = _serialReader.ReadByte();
						ResponsePacketIndex = _serialReader.ReadByte();
						ExtendedErrorHandling();
						break;

					default:
						// An unknown category is logged, but parsing still goes on to the
						// integrity check, leaving the other fields as they were.
						CPINStatusReport.Instance.Add($"Invalid ResponseCategory - {_responseCategory}", LogEntryType.Error);
						break;
				}

				var dataIntegrity = new CPINDataIntegrity();
				// Runs after field parsing. An exception thrown by a short buffer during parsing
				// becomes OpenFailure in the catch below.
				if (!dataIntegrity.Verify(_serialReader.GetBuffer)) {
					ErrorType = CPINErrorType.BadPacket;
					ErrorDetails = dataIntegrity.Summary();
					return ErrorType;
				}
			}
			catch (Exception) {
				ErrorType = CPINErrorType.OpenFailure;
				ErrorDetails = "Response Unpack Exception";
				return ErrorType;
			}

			return ErrorType;
		}

		public byte[] Pack() {
			Writer.WriteByte(0);
			var buffer = Writer.Pack();
			_cpinDataIntegrity.SetChecksums(buffer);
			return buffer;
		}

		/// <summary>
		/// Only the categories that carry a command type and packet index show command details.
		/// </summary>
		private string CommandDetails {
			get {
				switch (_responseCategory) {
					case ResponseCategory.commandResponseCategory:
					case ResponseCategory.errorResponseCategoryWithCommandInfo:
						return $"command {CommandType.ToString()} command packet #{CommandPacketIndex.ToString()}\n";
				}
				return "";
			}
		}

		private string ResponseDetails {
			get {
				var functionName = ResponseErrorLookup.Instance.Summary(FunctionHandle);
				return
					$"from {functionName}::Handle {FunctionHandle.ToString()}\nresponse category {_responseCategory}, type {ResponseType}, packet #{ResponsePacketIndex.ToString()},  length {PacketLength.ToString()}\n  {CPINDataIntegrity.BufferDump(_serialReader?.GetBuffer ?? new byte[0])}  ";
			}
		}
	}
}
