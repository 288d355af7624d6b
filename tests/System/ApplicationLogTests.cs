/*
 * Tests that diagnostic events gather in a current log until CommitLog writes them to a numbered
 * .log file in LogDirectory. CommitNewLog finds the file a commit created by comparing the
 * directory's listings before and after. It returns null when no new file appears.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Core.ApplicationReporting;
using Xunit;

namespace Tests.System {
	public class ApplicationLogTests {
		private static string CommitNewLog() {
			var before = ApplicationLog.LogDirectory.GetFiles("*.log").Select(file => file.FullName).ToList();
			ApplicationLog.CommitLog();
			return ApplicationLog.LogDirectory.GetFiles("*.log").Select(file => file.FullName).Except(before).SingleOrDefault();
		}

		[Fact]
		public void EventsAreCommittedToANumberedLog() {
			ApplicationLog.WriteComment("comment {0}", 1);
			ApplicationLog.WriteSpecificEvent("SpecificEvent", "specific message");
			ApplicationLog.RecordException(new InvalidOperationException("outer", new ArgumentException("inner")));
			Assert.Contains("<SpecificEvent>\"specific message\"</SpecificEvent>", ApplicationLog.ViewCurrentLog());

			var log = new XmlDocument();
			log.Load(CommitNewLog());
			Assert.NotNull(log.SelectSingleNode("/EventLog/Event[.='\"comment 1\"']"));
			Assert.NotNull(log.SelectSingleNode("/EventLog/Exception[@Message='outer']/InnerException[@Message='inner']"));
			// Committing empties the current log, and a commit with nothing logged writes no file.
			Assert.Equal(string.Empty, ApplicationLog.ViewCurrentLog());
			Assert.Null(CommitNewLog());
		}

		[Fact]
		public void NumberingGoesOnAfterExistingLogs() {
			ApplicationLog.WriteComment("first");
			var first = Path.GetFileNameWithoutExtension(CommitNewLog());
			var name = first.TrimEnd("0123456789".ToCharArray());
			var number = int.Parse(first.Substring(name.Length));
			// A log numbered ten past the last one makes the next commit continue after it, at
			// number + 11, rather than fill the gap.
			var existing = Path.Combine(ApplicationLog.LogDirectory.FullName, $"{name}{number + 10}.log");
			File.WriteAllText(existing, "<EventLog />");
			try {
				ApplicationLog.WriteComment("second");
				Assert.Equal(Path.Combine(ApplicationLog.LogDirectory.FullName, $"{name}{number + 11}.log"), CommitNewLog());
			}
			finally {
				File.Delete(existing);
			}
		}
	}
}
