/*
 * Formats each logging call into one timestamped line and appends it to the file named by
 * FileName. FileName is read once per call, so it can be changed or emptied between calls. The six
 * level methods and error(Exception) all go through Write, and ExceptionToString first flattens an
 * exception chain into text. One static lock serializes appends from every Logger instance and
 * thread, and IOException or UnauthorizedAccessException from the append is dropped.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// The program's log (Utilities.Log): one line per call, appended to FileName.
	/// An empty FileName makes a log that writes nothing.
	/// </summary>
	public class Logger
	{
		public enum Action { Enter, Leave, Error, Warning, Trace, Debug }

		/// <summary>
		/// Static, so every Logger instance, even one writing to a different file, takes this same
		/// lock.
		/// </summary>
		private static readonly object SyncObject = new object();
		private readonly string application;
		private readonly string extra;

		public Logger(string fileName, string application, string extra)
		{
			FileName = fileName;
			this.application = application;
			this.extra = extra;
		}

		public string FileName { get; set; }

		public void enter(string format, params object[] args) { Write(Action.Enter, format, args); }
		public void leave(string format, params object[] args) { Write(Action.Leave, format, args); }
		public void trace(string format, params object[] args) { Write(Action.Trace, format, args); }
		public void warn(string format, params object[] args) { Write(Action.Warning, format, args); }
		public void debug(string format, params object[] args) { Write(Action.Debug, format, args); }
		public void error(string format, params object[] args) { Write(Action.Error, format, args); }
		public void error(Exception e) { Write(Action.Error, ExceptionToString(e), null); }

		public static string ExceptionToString(Exception e)
		{
			StringBuilder sb = new StringBuilder();
			// Walks from the outer exception inward; each level after the first is preceded by a
			// separator line.
			for (Exception x = e; x != null; x = x.InnerException)
			{
				if (sb.Length > 0) sb.AppendLine("---> inner exception:");
				sb.AppendFormat("{0}: {1}", x.GetType().FullName, x.Message).AppendLine();
				sb.AppendLine(x.StackTrace);
			}
			return sb.ToString();
		}

		private void Write(Action action, string format, object[] args)
		{
			string fileName = FileName;
			if (string.IsNullOrEmpty(fileName)) return;
			string message = format ?? string.Empty;
			if (args != null && args.Length > 0)
			{
				// If the arguments don't fit the format, the raw format and the arguments joined
				// by commas are written instead, e.g. "x {2}" with args 1, 2 gives "x {2} 1, 2".
				try { message = string.Format(format, args); }
				catch (FormatException) { message = format + " " + string.Join(", ", args); }
			}
			// extra is followed directly by the upper-cased action, e.g. "[7] App ENTER: msg" when
			// extra is empty.
			string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2} {3}{4}: {5}{6}",
				DateTime.Now, Thread.CurrentThread.ManagedThreadId, application, extra,
				action.ToString().ToUpperInvariant(), message, Environment.NewLine);
			try
			{
				lock (SyncObject) { File.AppendAllText(fileName, line); }
			}
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
		}
	}
}
