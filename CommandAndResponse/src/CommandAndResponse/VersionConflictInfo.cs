/*
 * Event data for a version mismatch. The compatibility value is captured at construction, while
 * Summary reads the configuration's current warning text.
 */
using System;

namespace CommandAndResponse {
	public class VersionConflictInfo : EventArgs {
		public DeviceConfiguration DeviceConfiguration;

		public VersionConflictInfo(DeviceConfiguration deviceConfiguration) {
			DeviceConfiguration = deviceConfiguration;
			VersionCompatibility = deviceConfiguration.VersionCompatibility;
		}

		public string Summary => DeviceConfiguration.WarningSummary;

		public VersionCompatibility VersionCompatibility { get; private set; }
	}
}
