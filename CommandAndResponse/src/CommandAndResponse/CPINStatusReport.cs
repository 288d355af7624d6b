using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace CommandAndResponse {
	/// <remarks>
	///     the strategy for a single shared status reporter is chosen over the parallel distributed
	///     approach because the status is likely to be needed by any participating class, so the
	///     single shared format is preferred.   It's a singleton, but it doesn't have to be one
	///     See http://www.codeproject.com/KB/dotnet/csingleton.aspx
	/// </remarks>
	public class CPINStatusReport : IDisposable {
		private static readonly CPINStatusReport instance = new CPINStatusReport();
		private readonly EventLog _eventLog = new EventLog();
		private readonly string _logName = "Zalnono";
		private readonly string _source = "CPINStatus";
		private readonly List<string> _statusItems = new List<string>();
		private bool _hasChanged = true;

		private CPINStatusReport() {
			InitializeEventLog();
			_hasChanged = true;
		}

		public event EventHandler<EntryWrittenEventArgs> EventAdded;

		public static CPINStatusReport Instance => instance;

		/// <summary>
		///     the number of logged events since the last clear and the status
		///     only items since the last clear
		/// </summary>
		public int Count => _eventLog.EnterLock(() => _eventLog.Entries.Cast<EventLogEntry>().Where(e => e.Source == _source).Count()) +
			_statusItems.EnterLock(() => _statusItems.Count);

		public List<EventLogEntry> EventLogItems =>
			_eventLog.EnterLock(() => _eventLog.Entries.Cast<EventLogEntry>().Where(e => e.Source == _source).ToList());

		/// <summary>
		/// Reading this clears the flag, so only the first reader after a change sees true.
		/// </summary>
		public bool HasChanged {
			get {
				var mark = _hasChanged;
				_hasChanged = false;
				return mark;
			}
			private set => _hasChanged = value;
		}

		public bool LogErrorsOnly { get; set; }
		/// <summary>
		/// Returns the live list rather than a copy, so callers are not covered by the lock.
		/// </summary>
		public List<string> StatusOnlyItems => _statusItems.EnterLock(() => _statusItems);

		public void Add(string item, LogEntryType entryType = LogEntryType.Information) {
			// With LogErrorsOnly set, everything except Error entries is dropped, status-only
			// items included.
			if (LogErrorsOnly) {
				if (entryType != LogEntryType.Error) return;
			}

			if (entryType == LogEntryType.StatusOnly) {
				_statusItems.EnterLock(() => _statusItems.Add(item));
			}
			else {
				// Relies on LogEntryType values other than StatusOnly matching EventLogEntryType
				// values.
				_eventLog.EnterLock(() => _eventLog.WriteEntry(item, (EventLogEntryType) entryType));
			}

			_hasChanged = true;
		}

		public void AddWithCallstack(Exception ex, LogEntryType logEntryType) {
			if (ex != null) {
				var message = $"{ex.Message} at:{Environment.NewLine}{ex.StackTrace}.";
				Add(message, logEntryType);
			}
		}

		public void Clear(bool clearStatusOnly = false) {
			if (!clearStatusOnly) {
				_eventLog.EnterLock(() => {
					// Clearing the event log may need rights the process lacks; a failure is
					// ignored and the status items are still cleared.
					try {
						_eventLog.Clear();
					}
					catch {
					}
				});
			}

			_statusItems.EnterLock(() => _statusItems.Clear());
            _hasChanged = true;
		}

        public void Dispose() => _eventLog.Dispose();

        public string Summary(bool statusSummaryOnly = false) {
			string summary = null;
			if (statusSummaryOnly) {
				summary = StatusOnlySummary(summary);
			}
			else {
				summary = StatusAndLogSummary(summary);
			}
			return summary;
		}

		private void EventLog_EntryWritten(object sender, EntryWrittenEventArgs e) => EventAdded?.Invoke(this, e);

		private void InitializeEventLog() {
			// Set first, so entries can still be written when the checks below throw for lack of rights.
			_eventLog.Log = _logName;
			_eventLog.Source = _source;
			try {
				// NOTE: there appear to be thread issues with event log initialization, which we are taking care of at startup by pre-initializing

				if (EventLog.SourceExists(_source)) {
					try {
						using (var eventLogPlaceholder = new EventLog()) {
							eventLogPlaceholder.Source = _source;
							eventLogPlaceholder.Log = _logName;

							eventLogPlaceholder.WriteEntry($"\nEvent Logging for {_source}\n@ UTC {DateTime.Now.ToUniversalTime()}");
						}
					}
					catch (ArgumentException) {
						EventLog.DeleteEventSource(_source);
						EventLog.CreateEventSource(_source, _logName);
					}
				}
				else {
					EventLog.CreateEventSource(_source, _logName);
				}
				_eventLog.EntryWritten += EventLog_EntryWritten;
				// EntryWritten is raised only when EnableRaisingEvents is true; it drives
				// EventAdded.
				_eventLog.EnableRaisingEvents = true;
				// some of this required Administrative priviledges
				_eventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
			}
			catch {
				// ignored
			} // there may be no admin priviledges  
		}

		/// <summary>
		/// Takes the event log lock and then the status list lock; any other code that takes both
		/// must use the same order.
		/// </summary>
		private string StatusAndLogSummary(string summary) {
			_eventLog.EnterLock(() => {
				_statusItems.EnterLock(() => {
					if (_eventLog.Entries.Cast<EventLogEntry>().Where(q => q.Source == _source).Count() + _statusItems.Count == 0) {
						summary = "event log and status log are empty";
						return;
					}

					summary = $"{_eventLog.Entries.Cast<EventLogEntry>().Where(q => q.Source == _source).Count().ToString()} events and {_statusItems.Count.ToString()} status item ";
					var log = _eventLog.Entries.Cast<EventLogEntry>().Where(q => q.Source == _source).ToList();
					for (var i = 0; i < log.Count; i++) {
						var entry = log[i];
						summary += $"\n{entry.Message} ({entry.EntryType.ToString()})\n";
					}

					for (var i = 0; i < _statusItems.Count; i++) {
						summary += $"\n\n{_statusItems[i]},";
					}
				});
			});
			return summary;
		}

		private string StatusOnlySummary(string summary) {
			_statusItems.EnterLock(() => {
				if (_statusItems.Count == 0) {
					summary = "no events";
					return;
				}

				summary = $"{_statusItems.Count.ToString()} items ";
				foreach (var s in _statusItems) {
					summary += $"\n\n{s},";
				}
			});
			return summary;
		}
	}
}
