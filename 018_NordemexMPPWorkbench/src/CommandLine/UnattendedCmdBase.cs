/*
 * Base for unattended command-line jobs. It holds the shared options for redirected output files,
 * a job description and an SMTP report, and moves them between an argument array, a command-line
 * string and an XML task file. Values arrive through ParseArguments or LoadFromXml. Validate turns
 * the raw port and SSL strings into mailConfig and checks the addresses, and Arguments and
 * SaveToXml write the same settings back out under the Arg* names. Around Execute,
 * InitializeOutputs opens the stdout and stderr writers and hooks them to the console,
 * SendEmailReport mails the outcome, and ReleaseWriters and DisposeOfOutpus close what was opened.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections.Generic;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Workbench.CommandLine
{
	/// <summary>
	/// Subclasses implement Execute, ActionArgument and CommandTypeName, and their overrides of
	/// ParseArguments, Arguments and Validate call the base versions.
	/// </summary>
	public abstract class UnattendedCmdBase: IDisposable
	{
		/// <summary>
		/// Switch names without their prefix, shared by the parser, Arguments and the XML element
		/// names. ParseArguments compares them with lower-cased input, so they must stay
		/// lower-case.
		/// </summary>
		public const string ArgStdOut = "stdout";
		public const string ArgStdErr = "stderr";
		public const string ArgAppendStdFiles = "stdappend";
		public const string ArgDescription = "description";
		public const string ArgSmtpServer = "smtpserver";
		public const string ArgSmtpPort = "smtpport";
		public const string ArgSmtpUser = "smtpuser";
		public const string ArgSmtpPwd = "smtppwd";
		public const string ArgSmtpSSL = "smtpssl";
		public const string ArgEmailFrom = "mailfrom";
		public const string ArgEmailTo = "mailto";
		public const string ArgEmailCC = "mailcc";
		public const string ArgEmailBcc = "mailbcc";
		public const string ArgEmailSubject = "mailsubj";
		public const string ArgEmailSendEvent = "mailevent";
		public const string ArgEmailAttachSources = "mailattach";

		/// <summary>
		/// Letters looked for anywhere in mailSendEvent and mailAttachSources. SendEventSuccess and
		/// AttachSQL share 's' but are read from different strings.
		/// </summary>
		public const char SendEventSuccess = 's';
		public const char SendEventFailure = 'f';
		public const char AttachSQL = 's';
		public const char AttachStdOut = 'o';
		public const char AttachStdErr = 'e';
		public const char AttachZipFiles = 'z';

		/// <summary>
		/// Any of these characters makes EncodeArgument wrap a value in quotes.
		/// </summary>
		internal static readonly string SpecialCmdCharsString = "&<>[]{}^=;!'+,`~ ";
		internal static readonly char[] SpecialCmdChars = SpecialCmdCharsString.ToCharArray();
		/// <summary>
		/// A value holding carriage return, line feed or NUL is escaped by ReplaceLineBreaks before
		/// it is quoted.
		/// </summary>
		internal static readonly char[] CRLFZero = "\r\n\0".ToCharArray();

		#region Properties
		/// <summary>
		/// Put before every switch that Arguments writes. When parsing, StripArg removes '--' or a
		/// single -, / or \ whatever this value is.
		/// </summary>
		internal string ArgumentPrefix = "--";
		internal string stdOutFileName = string.Empty;
		internal string stdErrFileName = string.Empty;

		internal string sql = string.Empty;

		internal MailServerConfig mailConfig = new MailServerConfig();
		/// <summary>
		/// Raw port and SSL text from the command line. Only Validate converts it into mailConfig,
		/// so Validate must run after ParseArguments for these switches to take effect.
		/// </summary>
		protected string mailConfigPortRaw = string.Empty;
		protected string mailConfigRequiresSSLRaw = string.Empty;
		internal string mailFrom = string.Empty;
		internal string mailTo = string.Empty;
		internal string mailCC = string.Empty;
		internal string mailBcc = string.Empty;
		internal string mailSubject = string.Empty;
		internal string mailSendEvent = string.Empty;
		internal string mailAttachSources = string.Empty;

		protected TextWriter stdOut;
		protected TextWriter stdErr;
		protected bool consoleHandlersInitialized;
		protected bool consoleAllocated;
		/// <summary>
		/// When false, ReleaseWriters leaves stdOut and stdErr open.
		/// </summary>
		protected bool ownsOutputs = true;
		internal bool appendToStdFiles;
		#endregion

		#region Constructors
		protected UnattendedCmdBase()
		{
			Description = string.Empty;
		}
		#endregion

		#region Internal Members
		internal virtual void Validate()
		{
			// Nothing is checked when no SMTP settings were given, so a job without mail always
			// passes.
			if (!mailConfig.IsEmpty)
			{
				if (!string.IsNullOrEmpty(mailConfigPortRaw))
				{
					// ushort.Parse throws on text such as abc or on 70000, which is above 65535,
					// so a bad port fails validation.
					mailConfig.Port = ushort.Parse(mailConfigPortRaw);
				}
				if (!string.IsNullOrEmpty(mailConfigRequiresSSLRaw))
				{
					mailConfig.RequiresSSL = StringUtils.StrToBool(mailConfigRequiresSSLRaw, false);
				}
				if (string.IsNullOrEmpty(mailFrom))
				{
					throw new ApplicationException("From: email address is required for sending an email.");
				}
				else if (!MailUtilities.IsValidEmail((mailFrom)))
				{
					throw new AppException("`{0}` is not a valid email address.", mailFrom);
				}
				// At least one of To, CC or Bcc must be set. Each list that is not empty is then
				// checked on its own.
				if (string.IsNullOrEmpty(mailTo) && string.IsNullOrEmpty(mailCC) && string.IsNullOrEmpty(mailBcc))
				{
					throw new ApplicationException("EIther To:, CC: or Bcc: address is required for sending an email.");
				}
				else
				{
					ValidateEmails(mailTo);
					ValidateEmails(mailCC);
					ValidateEmails(mailBcc);
				}
			}
		}

		/// <summary>
		/// Parses a recipient list and throws one exception that names every rejected address, each
		/// on its own line. A null or empty list is accepted.
		/// </summary>
		private static void ValidateEmails(string s)
		{
			List<string> emailsWithErrors = null;
			if (!string.IsNullOrEmpty(s))
			{
				MailUtilities.ParseRecipients(s, out emailsWithErrors);
				if (emailsWithErrors != null && emailsWithErrors.Count > 0)
				{
					throw new AppException("The following is not a valid email address:{0}{1}", Environment.NewLine, string.Join(Environment.NewLine, emailsWithErrors.ToArray()));
				}
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Rebuilds a command line from the current settings. For example, stdout out.txt and
		/// description nightly run give --unattended --stdout out.txt --description "nightly run".
		/// Empty values are skipped, port 25 is left out, and the mail switches appear only when
		/// mailConfig is not empty.
		/// </summary>
		internal virtual string Arguments
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat("{0}{1}", ArgumentPrefix, "unattended");
				AddArgument(sb, ArgStdOut, stdOutFileName, true);
				AddArgument(sb, ArgStdErr, stdErrFileName, true);
				if (appendToStdFiles)
				{
					sb.AppendFormat(" {0}{1}", ArgumentPrefix, ArgAppendStdFiles);
				}
				AddArgument(sb, ArgDescription, Description, true);
				if (!mailConfig.IsEmpty)
				{
					AddArgument(sb, ArgSmtpServer, mailConfig.Server, true);
					if (mailConfig.Port != 25)
					{
						AddArgument(sb, ArgSmtpPort, mailConfig.Port.ToString(), true);
					}
					AddArgument(sb, ArgSmtpUser, mailConfig.MailUser, true);
					AddArgument(sb, ArgSmtpPwd, mailConfig.MailPassword, true);
					AddArgument(sb, ArgSmtpSSL, mailConfig.RequiresSSL.ToString(), true);
					AddArgument(sb, ArgEmailFrom, mailFrom, true);
					AddArgument(sb, ArgEmailTo, mailTo, true);
					AddArgument(sb, ArgEmailCC, mailCC, true);
					AddArgument(sb, ArgEmailBcc, mailBcc, true);
					AddArgument(sb, ArgEmailSubject, mailSubject, true);
					AddArgument(sb, ArgEmailSendEvent, mailSendEvent, true);
					AddArgument(sb, ArgEmailAttachSources, mailAttachSources, true);
				}
				return sb.ToString();
			}
		}

		internal virtual string Description
		{
			get;
			set;
		}

		/// <summary>
		/// Each attachment flag is true when its letter occurs anywhere in mailAttachSources.
		/// Setting it to true prepends the letter once; setting it to false leaves the string
		/// unchanged, so a flag cannot be cleared through the property.
		/// </summary>
		internal bool AttachSQLToEmail
		{
			get
			{
				return mailAttachSources != null && mailAttachSources.IndexOf(AttachSQL) > -1;
			}
			set
			{
				if (value && !AttachSQLToEmail)
				{
					mailAttachSources = AttachSQL + (mailAttachSources == null ? string.Empty : mailAttachSources);
				}
			}
		}

		internal bool AttachStdOutToEmail
		{
			get
			{
				return mailAttachSources != null && mailAttachSources.IndexOf(AttachStdOut) > -1;
			}
			set
			{
				if (value && !AttachStdOutToEmail)
				{
					mailAttachSources = AttachStdOut + (mailAttachSources == null ? string.Empty : mailAttachSources);
				}
			}
		}

		internal bool AttachStdErrToEmail
		{
			get
			{
				return mailAttachSources != null && mailAttachSources.IndexOf(AttachStdErr) > -1;
			}
			set
			{
				if (value && !AttachStdErrToEmail)
				{
					mailAttachSources = AttachStdErr + (mailAttachSources == null ? string.Empty : mailAttachSources);
				}
			}
		}

		internal bool AttachFilesAsZip
		{
			get
			{
				return mailAttachSources != null && mailAttachSources.IndexOf(AttachZipFiles) > -1;
			}
			set
			{
				if (value && !AttachFilesAsZip)
				{
					mailAttachSources = AttachZipFiles + (mailAttachSources == null ? string.Empty : mailAttachSources);
				}
			}
		}


		/// <summary>
		/// True only when mailSendEvent contains 's'. An empty value means no success report.
		/// </summary>
		internal bool EmailOnSuccess
		{
			get
			{
				return !string.IsNullOrEmpty(mailSendEvent) && mailSendEvent.IndexOf(SendEventSuccess) > -1;
			}
			set
			{
				if (value && !EmailOnSuccess)
				{
					mailSendEvent = SendEventSuccess + (mailSendEvent == null ? string.Empty : mailSendEvent);
				}
			}
		}

		internal bool EmailOnFailure
		{
			get
			{
				// An empty mailSendEvent means failure reports only. Once it holds any text, 'f'
				// must be in it, so s reports only successes and sf reports both. Setting true on
				// an empty value changes nothing, because the getter already returns true.
				return string.IsNullOrEmpty(mailSendEvent) || mailSendEvent.IndexOf(SendEventFailure) > -1;
			}
			set
			{
				if (value && !EmailOnFailure)
				{
					mailSendEvent = SendEventFailure + (mailSendEvent == null ? string.Empty : mailSendEvent);
				}
			}
		}
		#endregion

		#region Emailing
		/// <summary>
		/// Sends one plain-text report when mail is configured. A null exception counts as success,
		/// and the message goes out only if the matching send-event flag is set. The attachments
		/// map a file path to the name shown in the email.
		/// </summary>
		internal virtual void SendEmailReport(Exception ex)
		{
			if (!mailConfig.IsEmpty)
			{
				bool operationSucceded = (ex == null);
				bool doSendEmail = (operationSucceded && EmailOnSuccess || !operationSucceded && EmailOnFailure);
				if (doSendEmail)
				{
					// Temporary files created here. The finally block deletes them even when
					// building the attachments or sending fails.
					var emailsToDelete = new List<string>();
					try
					{
						//prepare attachments
						var emailAttachments = new Dictionary<string, string>();
						if (!string.IsNullOrEmpty(mailAttachSources))
						{
							if(AttachFilesAsZip)
							{
								// All selected sources go into one archive, written to a temporary
								// file and attached as Results.zip.
								string resultsZipFile = Path.GetTempFileName();
								emailsToDelete.Add(resultsZipFile);
								emailAttachments[resultsZipFile] = "Results.zip";

								// The using blocks close the archive before SendPlainTextMessage
								// runs, so the attached file is complete.
								using (Stream fileStream = File.Create(resultsZipFile))
								using (Stream zipStream = FileArchiver.CreateZipStream(fileStream, true))
								{
									
									if (AttachSQLToEmail)
									{
										FileArchiver.AddZipEntry("SQLScript.sql", zipStream);
										// A job with no SQL still gets an entry, holding the text
										// <empty>.
										var bs = Encoding.UTF8.GetBytes(string.IsNullOrEmpty(sql) ? "<empty>" : sql);
										zipStream.Write(bs, 0, bs.Length);
									}

									// Output.txt is added only when the stdout file exists.
									if (AttachStdOutToEmail && !string.IsNullOrEmpty(stdOutFileName) && FileUtils.FileExists(stdOutFileName))
									{
										FileArchiver.AddZipEntry("Output.txt", zipStream);
										WriteFileToZip(zipStream, stdOutFileName);
									}

									// Error.txt is skipped when stderr and stdout resolve to the
									// same full path (compared ignoring case), because that file
									// is already in the archive as Output.txt.
									if (AttachStdErrToEmail && !string.IsNullOrEmpty(stdErrFileName) && FileUtils.FileExists(stdErrFileName) &&
										(string.IsNullOrEmpty(stdOutFileName) || string.Compare(Path.GetFullPath(stdOutFileName), Path.GetFullPath(stdErrFileName), true) != 0))
									{
										FileArchiver.AddZipEntry("Error.txt", zipStream);
										WriteFileToZip(zipStream, stdErrFileName);
									}
								}
							}
							else
							{
								// Without zipping, the SQL is written to its own temporary file.
								// The output files are attached where they are, by full path, with
								// no check that they exist.
								if (AttachSQLToEmail)
								{
									string sqlFile = Path.GetTempFileName();
									emailsToDelete.Add(sqlFile);
									File.WriteAllText(sqlFile, sql);
									emailAttachments[sqlFile] = "SQLScript.sql";
								}

								if (AttachStdOutToEmail && !string.IsNullOrEmpty(stdOutFileName))
								{
									emailAttachments[Path.GetFullPath(stdOutFileName)] = "Output.txt";
								}
								if (AttachStdErrToEmail && !string.IsNullOrEmpty(stdErrFileName))
								{
									// The map is keyed by full path. When stdout and stderr are
									// the same file, this replaces the Output.txt entry, so the
									// file is attached once, named Error.txt.
									emailAttachments[Path.GetFullPath(stdErrFileName)] = "Error.txt";
								}
							}
						}

						//prepare content
						var emailBody = new StringBuilder();
						emailBody.AppendFormat("Nordemex Workbench command line job finished {0}.", ex == null ? "successfully" : "with error").AppendLine();
						if (!string.IsNullOrEmpty(Description))
						{
							emailBody.AppendFormat("Task description: {0}", Description).AppendLine();
						}
						if (ex != null)
						{
							emailBody.AppendFormat("Error message: {0}", ex.Message).AppendLine();
							emailBody.AppendLine().AppendFormat("Stack Trace: {0}", ex.StackTrace);
						}

						//send email
						MailUtilities.SendPlainTextMessage(mailConfig, mailFrom,
							mailTo, mailCC, mailBcc, mailSubject, emailBody.ToString(), emailAttachments);
					}
					finally
					{
						//delete temporary files
						foreach(string fileName in emailsToDelete)
						{
							FileUtils.DeleteFileSilent(fileName);
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies a file into the current zip entry in 4096-byte chunks. A zero-length file is
		/// written as the text &lt;empty&gt; instead, so the entry is not blank.
		/// </summary>
		private static void WriteFileToZip(Stream stream, string fileName)
		{
			byte[] data = null;
			if (FileUtils.GetFileSize(fileName) == 0)
			{
				data = Encoding.UTF8.GetBytes("<empty>");
				stream.Write(data, 0, data.Length);
				return;
			}

			data = new byte[4096];
			int readBytes = 0;
			using (Stream fs = File.OpenRead(fileName))
			{
				while ((readBytes = fs.Read(data, 0, data.Length)) > 0)
				{
					stream.Write(data, 0, readBytes);
				}
			}
		}
		#endregion

		#region Command-Line Parsing
		/// <summary>
		/// Scans every argument for the shared switches after StripArg removes the prefix, and
		/// ignores unknown words so derived classes can handle their own. A switch that takes a
		/// value uses the next argument even when that argument is a switch: --stdout --stdappend
		/// sets stdOutFileName to --stdappend. A switch in last place gets an empty value.
		/// </summary>
		internal virtual void ParseArguments(string[] arguments)
		{
			for (int i = 0; i< arguments.Length; i++)
			{
				string arg = StripArg(arguments[i]);
				// Only arguments that StripArg changed are traced.
				if (arg != arguments[i])
					Log.trace(arg);

				switch (arg.ToLower())
				{
					case ArgAppendStdFiles:
						appendToStdFiles = true;
						break;

					case ArgStdOut:
						stdOutFileName = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgStdErr:
						stdErrFileName = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgDescription:
						Description = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgSmtpServer:
						mailConfig.Server = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgSmtpPort:
						mailConfigPortRaw = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgSmtpUser:
						mailConfig.MailUser = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgSmtpPwd:
						mailConfig.MailPassword = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgSmtpSSL:
						mailConfigRequiresSSLRaw = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgEmailFrom:
						mailFrom = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgEmailTo:
						mailTo = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgEmailCC:
						mailCC = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgEmailBcc:
						mailBcc = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgEmailSubject:
						mailSubject = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgEmailSendEvent:
						mailSendEvent = GetNextArgValue(arguments, i);
						++i;
						break;

					case ArgEmailAttachSources:
						mailAttachSources = GetNextArgValue(arguments, i);
						++i;
						break;
				}
			}
		}
		#endregion

		#region Encode / Decode
		/// <summary>
		/// Turns backslash, line feed, carriage return and NUL into the escapes \\, \n, \r and \x00
		/// that StripArg decodes. Backslashes are doubled first, so the backslashes in the inserted
		/// escapes are not doubled again.
		/// </summary>
		protected static string ReplaceLineBreaks(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\0", "\\x00");
		}

		/// <summary>
		/// Encodes a value so that StripArg returns it unchanged. Null becomes empty and then "".
		/// Examples: a b becomes "a b"; C:\x becomes "C:\\x", because any backslash, quote, CR, LF
		/// or NUL triggers escaping; say "hi" becomes "say ""hi""". A value with no special
		/// character, such as out.txt, is returned unchanged.
		/// </summary>
		public static string EncodeArgument(string s)
		{
			string encoded = s == null ? string.Empty : s;
			bool hasQuotes = encoded.IndexOf('"') > -1;
			bool hasSpaces = encoded.IndexOfAny(" \t".ToCharArray()) > -1;
			bool quote = hasSpaces || hasQuotes || encoded.IndexOfAny(SpecialCmdChars) > -1 || encoded.Length == 0;
			bool hasSlashes = encoded.IndexOf('\\') > -1;
			bool hasNLCRZero = encoded.IndexOfAny(CRLFZero) > -1;
			bool encodeEscapes = false;

			if (hasNLCRZero || hasSlashes || hasQuotes)
			{
				quote = true;
				encoded = ReplaceLineBreaks(encoded);
				encodeEscapes = true;
			}

			if (quote)
			{
				if (hasQuotes)
				{
					// Quotes are doubled after escaping and before the value is wrapped. StripArg
					// reverses this by removing the outer pair first and then turning "" back into
					// ".
					encoded = encoded.Replace("\"", "\"\"");
				}
				encoded = "\"" + encoded + "\"";
				if (!encodeEscapes)
				{
					encoded = encoded.Replace("\\", "\\\\");
				}
			}

			return encoded;
		}

		/// <summary>
		/// Appends ' --name value' with the value encoded. With ignoreEmpty set, a null or empty
		/// value writes nothing; without it, an empty value is written as "".
		/// </summary>
		protected void AddArgument(StringBuilder sb, string argName, string argValue, bool ignoreEmpty = false)
		{
			if (!(ignoreEmpty && string.IsNullOrEmpty(argValue)))
			{
				sb.AppendFormat(" {2}{0} {1}", argName, EncodeArgument(argValue), ArgumentPrefix);
			}
		}

		/// <summary>
		/// Returns the argument after afterIndex, decoded as a value with no prefix stripping.
		/// Returns an empty string when afterIndex is the last index.
		/// </summary>
		public static string GetNextArgValue(string[] args, int afterIndex)
		{
			string retVal = string.Empty;
			if (args.Length > afterIndex + 1)
			{
				retVal = args[afterIndex + 1];
				if (!string.IsNullOrEmpty(retVal))
				{
					retVal = StripArg(retVal, true);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Removes one leading -, / or \, or a leading --, from a switch name (not from a value, so
		/// /tmp/x or -1 stay whole), then the outer quotes. Doubled quotes become single, and
		/// \r \n \t \\ \x00 are decoded. Values of one character are returned without decoding.
		/// </summary>
		public static string StripArg(string arg, bool isValue = false)
		{
			string retVal = arg;
			if (!isValue && (arg.StartsWith("-") || arg.StartsWith("/") || arg.StartsWith("\\") || arg.StartsWith("--")))
			{
				retVal = arg.Remove(0, arg.StartsWith("--") ? 2 : 1);
			}
			if (retVal.Length > 1)
			{
				StringBuilder sb = new StringBuilder();
				if (retVal[0] == '"' && retVal[retVal.Length - 1] == '"')
				{
					retVal = retVal.Substring(1, retVal.Length - 2);
				}
				retVal = retVal.Replace("\"\"", "\"");
				for (int i = 0; i < retVal.Length; ++i)
				{
					char curChar = retVal[i];
					switch (curChar)
					{
						case '\\':
							// A value ending in a single backslash keeps it.
							switch (i + 1 < retVal.Length ? char.ToLower(retVal[i + 1]) : '\0')
							{
								case 'r':
									sb.Append('\r');
									++i;
									break;
								case 'n':
									sb.Append('\n');
									++i;
									break;
								case 't':
									sb.Append('\t');
									++i;
									break;
								case '\\':
									sb.Append('\\');
									++i;
									break;
								default:
									// Matches x00 only right after the backslash, so a\x00b gives
									// a, NUL, b. The index moves past x00, and the loop's ++i
									// moves past the last 0. Any other backslash is kept, so
									// C:\data stays whole.
									if (retVal.IndexOf("x00", i + 1, StringComparison.InvariantCultureIgnoreCase) == i + 1)
									{
										sb.Append('\0');
										i += 3;
									}
									else
									{
										sb.Append(curChar);
									}
									break;
							}
							break;
						default:
							sb.Append(curChar);
							break;
					}
				}
				retVal = sb.ToString();
			}
			return retVal;
		}
		#endregion

		#region Streams
		internal abstract void Execute();

		public virtual void Dispose()
		{
			ReleaseWriters();
		}

		/// <summary>
		/// Closes the writers only when this object owns them. When stdOut and stdErr are one
		/// shared writer it is disposed once, and both fields are set to null, so a second call
		/// does nothing.
		/// </summary>
		internal virtual void ReleaseWriters()
		{
			if (ownsOutputs && (stdOut != null || stdErr != null))
			{
				var stdOutCpy = stdOut;
				var stdErrCpy = stdErr;
				if (stdOut != null)
				{
					if (stdErr != null && ReferenceEquals(stdOut, stdErr))
					{
						stdErr = null;
					}
					stdOut = null;
					stdOutCpy.Dispose();
				}

				if (stdErr != null)
				{
					stdErrCpy.Dispose();
					stdErr = null;
				}
			}
		}

		/// <summary>
		/// Writes the message to stdErr, or to stdOut when there is no stderr writer. A failed
		/// write, including one caused by a null error, is logged and not rethrown.
		/// </summary>
		public void WriteError(Exception error)
		{
			try
			{
				TextWriter writerCpy = stdErr;
				if (writerCpy == null)
				{
					writerCpy = stdOut;
				}
				if (writerCpy != null)
				{
					writerCpy.WriteLine(error.Message);
				}
			}
			catch (Exception ex)
			{
				Log.error(ex);
			}
		}
		#endregion

		#region Console
		/// <summary>
		/// Opens writers for the named files after resolving them to full paths. A file is appended
		/// to only when appendToStdFiles is set and the file already exists; otherwise it is
		/// created or overwritten. A stderr path equal to stdout (ignoring case), or no stderr name
		/// at all, makes stdErr share the stdout writer, which may be null.
		/// </summary>
		private void CreateStdOutWriters()
		{
			if (!string.IsNullOrEmpty(stdOutFileName))
			{
				stdOutFileName = Path.GetFullPath(stdOutFileName);
				if (appendToStdFiles && File.Exists(stdOutFileName))
				{
					stdOut = File.AppendText(stdOutFileName);
				}
				else
				{
					stdOut = File.CreateText(stdOutFileName);
				}
			}
			if (!string.IsNullOrEmpty(stdErrFileName))
			{
				stdErrFileName = Path.GetFullPath(stdErrFileName);
				if (string.Compare(stdErrFileName, stdOutFileName, true) == 0)
				{
					stdErr = stdOut;
				}
				else if (appendToStdFiles && File.Exists(stdErrFileName))
				{
					stdErr = File.AppendText(stdErrFileName);
				}
				else
				{
					stdErr = File.CreateText(stdErrFileName);
				}
			}
			else
			{
				stdErr = stdOut;
			}				
		}

		/// <summary>
		/// Does nothing when a writer already exists, for example one supplied by the caller. If
		/// opening the files fails, the error is logged and the console setup is skipped. If
		/// Win32.InitConsoleHandles throws, the writers are set through Console.SetOut and SetError
		/// instead, or a console is allocated when there are no writers. The two flags tell
		/// DisposeOfOutpus what to release.
		/// </summary>
		internal void InitializeOutputs()
		{
			if (stdErr == null && stdOut == null)
			{
				int errorCode = 0;
				try
				{
					CreateStdOutWriters();
				}
				catch (Exception ex)
				{
					Log.error(ex);
					errorCode = -1;
				}
				if (errorCode == 0)
				{
					try
					{
						consoleHandlersInitialized = Win32.InitConsoleHandles(stdOut, stdErr);
					}
					catch (Exception ex)
					{
						Log.error(ex);
						if (stdOut != null || stdErr != null)
						{
							if (stdOut != null)
							{
								Console.SetOut(stdOut);
							}
							if (stdErr != null)
							{
								Console.SetError(stdErr);
							}
						}
						else
						{
							consoleAllocated = Win32.AllocConsole();
						}

					}
				}
			}
		}

		/// <summary>
		/// Releases console handles only if InitializeOutputs set them up or allocated a console,
		/// passing false when a console was allocated. Errors are logged, not thrown.
		/// </summary>
		internal virtual void DisposeOfOutpus()
		{
			try
			{
				if (consoleHandlersInitialized || consoleAllocated)
				{
					Win32.ReleaseConsoleHandles(!consoleAllocated);
				}
			}
			catch (Exception ex)
			{
				Log.error(ex);
			}
		}

		#endregion

		#region Serialization
		/// <summary>
		/// Writes the same settings as Arguments, one element per Arg* name, plus the action
		/// attribute that LoadFromStream uses to choose the command class. appendToStdFiles is
		/// written only when true, and the port only when it is not 25; this matches the false and
		/// 25 defaults used by LoadFromXml.
		/// </summary>
		protected internal virtual void SaveToXml(XmlDocument document, XmlElement root)
		{
			var attrAction = document.CreateAttribute("action");
			attrAction.Value = ActionArgument;
			root.Attributes.Append(attrAction);
			XMLUtils.AddNode(document, root, ArgDescription, Description, true);
			XMLUtils.AddNode(document, root, ArgStdOut, stdOutFileName, true);
			XMLUtils.AddNode(document, root, ArgStdErr, stdErrFileName, true);
			if (appendToStdFiles)
			{
				XMLUtils.AddNode(document, root, ArgAppendStdFiles, "true", false);
			}

			if (!mailConfig.IsEmpty)
			{
				XMLUtils.AddNode(document, root, ArgSmtpServer, mailConfig.Server, true);
				if (mailConfig.Port != 25)
				{
					XMLUtils.AddNode(document, root, ArgSmtpPort, mailConfig.Port.ToString(), true);
				}
				XMLUtils.AddNode(document, root, ArgSmtpUser, mailConfig.MailUser, true);
				XMLUtils.AddNode(document, root, ArgSmtpPwd, mailConfig.MailPassword, true);
				XMLUtils.AddNode(document, root, ArgSmtpSSL, mailConfig.RequiresSSL.ToString(), true);
				XMLUtils.AddNode(document, root, ArgEmailFrom, mailFrom, true);
				XMLUtils.AddNode(document, root, ArgEmailTo, mailTo, true);
				XMLUtils.AddNode(document, root, ArgEmailCC, mailCC, true);
				XMLUtils.AddNode(document, root, ArgEmailBcc, mailBcc, true);
				XMLUtils.AddNode(document, root, ArgEmailSubject, mailSubject, true);
				XMLUtils.AddNode(document, root, ArgEmailSendEvent, mailSendEvent, true);
				XMLUtils.AddNode(document, root, ArgEmailAttachSources, mailAttachSources, true);
			}
		}

		internal virtual void SaveToStream(Stream stream)
		{
			XmlDocument xdoc = new XmlDocument();
			// The root must be named task, because LoadFromStream selects it by that name.
			XmlElement root = xdoc.CreateElement("task");
			xdoc.AppendChild(root);
			SaveToXml(xdoc, root);
			xdoc.Save(stream);
		}

		internal virtual void SaveToFile(string fileName)
		{
			using (Stream stream = File.Create(fileName))
			{
				SaveToStream(stream);
			}
		}

		protected virtual void LoadFromXml(XmlDocument document, XmlNode root)
		{
			Description = XMLUtils.ReadNode(root, ArgDescription);
			stdOutFileName = XMLUtils.ReadNode(root, ArgStdOut);
			stdErrFileName = XMLUtils.ReadNode(root, ArgStdErr);
			string appendToStdFilesStr = XMLUtils.ReadNode(root, ArgAppendStdFiles);
			appendToStdFiles = StringUtils.StrToBool(appendToStdFilesStr, false);

			// Cleared first so settings from an earlier load do not carry over. Port and SSL are
			// set directly here rather than through the raw strings, so a later Validate keeps
			// them as read.
			mailConfig.Clear();
			mailConfig.Server = XMLUtils.ReadNode(root, ArgSmtpServer);
			mailConfig.Port = StringUtils.StrToUShort(XMLUtils.ReadNode(root, ArgSmtpPort), 25);
			mailConfig.MailUser = XMLUtils.ReadNode(root, ArgSmtpUser);
			mailConfig.MailPassword = XMLUtils.ReadNode(root, ArgSmtpPwd);
			mailConfig.RequiresSSL = StringUtils.StrToBool(XMLUtils.ReadNode(root, ArgSmtpSSL), false);
			mailFrom = XMLUtils.ReadNode(root, ArgEmailFrom);
			mailTo = XMLUtils.ReadNode(root, ArgEmailTo);
			mailCC = XMLUtils.ReadNode(root, ArgEmailCC);
			mailBcc = XMLUtils.ReadNode(root, ArgEmailBcc);
			mailSubject = XMLUtils.ReadNode(root, ArgEmailSubject);
			mailSendEvent = XMLUtils.ReadNode(root, ArgEmailSendEvent);
			mailAttachSources = XMLUtils.ReadNode(root, ArgEmailAttachSources);
		}

		/// <summary>
		/// Creates the command named by the task element's action attribute through
		/// UnattendedExecution.CreateCommand, fills it from the XML, and runs Validate only when
		/// asked.
		/// </summary>
		internal static UnattendedCmdBase LoadFromStream(Stream stream, bool validate, TextWriter stdOut, TextWriter stdErr)
		{
			UnattendedCmdBase retVal = null;
			XmlDocument xdoc = new XmlDocument();
			xdoc.Load(stream);
			XmlNode root = xdoc.SelectSingleNode("task");
			XmlNode actionAttr = root.Attributes.GetNamedItem("action");
			string action = actionAttr.InnerText;
			retVal = UnattendedExecution.CreateCommand(action, stdOut, stdErr);
			retVal.LoadFromXml(xdoc, root);
			if (validate)
			{
				retVal.Validate();
			}
			return retVal;
		}

		internal static UnattendedCmdBase LoadFromFile(string fileName, bool validate, TextWriter stdOut, TextWriter stdErr)
		{
			using (Stream stream = File.OpenRead(fileName))
			{
				return LoadFromStream(stream, validate, stdOut, stdErr);
			}
		}

		internal abstract string ActionArgument
		{
			get;
		}

		internal abstract string CommandTypeName
		{
			get;
		}
		#endregion
	}
}
