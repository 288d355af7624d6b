/*
 * Exercises the process-wide CPINStatusReport and ResponseErrorLookup singletons. The report test
 * clears first, since other tests add to the same instance. It then checks that errors become
 * event-log items and status items stay separate. It also checks that LogErrorsOnly drops
 * everything but errors and that HasChanged resets once it is read.
 */
using System;
using System.Diagnostics;
using System.Threading;
using CommandAndResponse;
using Xunit;

namespace Tests.CommandAndResponse {
	public class CPINStatusReportTests {
		[Fact]
		public void ItemsAreLoggedCountedAndCleared() {
			var report = CPINStatusReport.Instance;
			report.Clear();
			var written = new ManualResetEventSlim();
			EventHandler<EntryWrittenEventArgs> onAdded = (sender, e) => { if (e.Entry.Message == "an error") written.Set(); };
			report.EventAdded += onAdded;
			report.Add("a status item", LogEntryType.StatusOnly);
			report.Add("an error", LogEntryType.Error);
			// The test waits up to ten seconds for the error's EventAdded rather than assuming it
			// was raised inside Add.
			Assert.True(written.Wait(TimeSpan.FromSeconds(10)));
			report.EventAdded -= onAdded;
			report.LogErrorsOnly = true;
			try {
				report.Add("dropped information");
				report.Add("dropped status item", LogEntryType.StatusOnly);
			}
			finally {
				// The flag is reset in finally because it is shared with every later user of the
				// instance.
				report.LogErrorsOnly = false;
			}

			Assert.Equal(2, report.Count);
			Assert.Equal("an error", Assert.Single(report.EventLogItems).Message);
			// Errors are listed first with their type, then the status items, each ended by a
			// comma.
			Assert.Equal("1 events and 1 status item \nan error (Error)\n\n\na status item,", report.Summary());
			Assert.Equal("1 items \n\na status item,", report.Summary(true));
			Assert.True(report.HasChanged);
			// Reading HasChanged clears it.
			Assert.False(report.HasChanged);

			report.Clear();
			Assert.True(report.HasChanged);
			Assert.Equal(0, report.Count);
			Assert.Equal("event log and status log are empty", report.Summary());
		}
	}

	public class ResponseErrorLookupTests {
		[Fact]
		public void HandlesAreLookedUp() {
			var lookup = ResponseErrorLookup.Instance;
			lookup.AddFunction(60, CPINDeviceType.SyncController, TypeOfFunction.HubFunctionType, "first");
			// A second AddFunction for handle 60 replaces the first.
			lookup.AddFunction(60, CPINDeviceType.KeyboardController, TypeOfFunction.RepeaterFunctionType, "keys");

			Assert.Equal(CPINDeviceType.KeyboardController, lookup.DeviceType(60));
			Assert.Equal(TypeOfFunction.RepeaterFunctionType, lookup.FunctionType(60));
			Assert.Equal("KeyboardController:keys", lookup.Summary(60));
			Assert.Equal(CPINDeviceType.DeviceTypeUnknown, lookup.DeviceType(61));
			Assert.Equal(TypeOfFunction.UnknownFunctionFunctionType, lookup.FunctionType(61));
			Assert.Equal("no function for specified handle", lookup.Summary(61));
		}
	}
}
