/*
 * Event data carrying a board reporter type and a raw ADC reading, both fixed at construction.
 */
using System;

namespace CommandAndResponse {
	public class BoardStatusInformation : EventArgs {
		public BoardStatusInformation(BoardReporterTypes statusType, ushort adcValue) {
			BoardReporterType = statusType;
			ADCValue = adcValue;
		}

		public ushort ADCValue { get; private set; }

		public BoardReporterTypes BoardReporterType { get; private set; }
	}
}
