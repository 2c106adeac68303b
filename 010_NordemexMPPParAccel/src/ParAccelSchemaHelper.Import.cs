/*
 * Provides the ParAccel and Redshift versions of the schema helper's reporting, management, job,
 * dialog, function-wizard and import entry points. Each override first checks IsPostgreSQL and, if
 * it is set, hands the call unchanged to the PostgreSQL base class; otherwise it opens its own
 * form or runs its own logic. ImportStream sends data either to ImportStreamParAccel or to the
 * Redshift path. The Redshift path reads S3 settings from table.StorageParams and uploads the
 * named-pipe data to a bucket. It then runs any drop, delete or create plus a COPY inside one
 * transaction, and removes the uploaded object afterwards unless an intermediate file name was
 * given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Pipes;

using Nordemex.MPP.AWS.Config;
using Nordemex.MPP.AWS.S3;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Import;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Data;
using Nordemex.MPP.Net.Remote;
using Nordemex.MPP.PostgreSQL;
using Jobs = Nordemex.MPP.Common.Jobs;

namespace Nordemex.MPP.ParAccel
{
	public partial class ParAccelSchemaHelper : PostgreSQLSchemaHelper
	{
		#region Reporting

		/// <summary>
		/// Uses the same frmTablesSize as CreateTableStorageForm, but passes 0 where that method
		/// passes tableID. The delegate is cast with `as`, so a delegate of another type reaches
		/// the form as null.
		/// </summary>
		public override Form CreateTableSizesForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
		{
			if (this.IsPostgreSQL)
				return base.CreateTableSizesForm(connectionString, version, isLowerCaseServer, isCaseSensitiveServer, gotoTableDelegate, selectedDB);
			return new frmTablesSize(connectionString, 0, version, isLowerCaseServer, isCaseSensitiveServer, gotoTableDelegate as UI.Charting.ctlTreeChart.ChartTableInfoDelegate, selectedDB);
		}

		public override Form CreateTableStorageForm(string connectionString, long tableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
		{
			if (this.IsPostgreSQL)
				return base.CreateTableStorageForm(connectionString, tableID, version, isLowerCaseServer, isCaseSensitiveServer, gotoTableDelegate, selectedDB);
			return new frmTablesSize(connectionString, tableID, version, isLowerCaseServer, isCaseSensitiveServer, gotoTableDelegate as UI.Charting.ctlTreeChart.ChartTableInfoDelegate, selectedDB);
		}

		public override Form CreateQueryHistoryForm(string connectionString, bool showAll)
		{
			if (this.IsPostgreSQL)
				return base.CreateQueryHistoryForm(connectionString, showAll);
			return new frmQueryHistory(connectionString, showAll);
		}

		#endregion

		#region Management

		public override Form CreateGroomingForm(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			if (this.IsPostgreSQL)
				return base.CreateGroomingForm(connectionString, isLowerCaseServer, isCaseSensitiveServer);
			return new Grooming.frmGrooming(connectionString, isLowerCaseServer, isCaseSensitiveServer);
		}

		/// <summary>
		/// Shows the groom-options dialog modally over the main form. On OK it returns "VACUUM
		/// &lt;option&gt; &lt;db&gt;.&lt;table&gt;", with the database and the table each formatted
		/// by FormatName using different flags. Any other dialog result returns an empty string,
		/// which callers can treat as cancelled.
		/// </summary>
		public override string GetGroomingStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			if (this.IsPostgreSQL)
				return base.GetGroomingStatement(db, table, isLowerCaseServer, isCaseSensitiveServer);
			using (Grooming.frmGroomOptions frm = new Grooming.frmGroomOptions())
				if (frm.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
					return string.Format(
						"VACUUM {0} {1}.{2}",
						frm.Option,
						db.FormatName(false, false, isLowerCaseServer, isCaseSensitiveServer),
						table.FormatName(true, false, isLowerCaseServer, isCaseSensitiveServer));
			return string.Empty;
		}

		#endregion 

		#region Jobs

		public override Form GetSPPropertiesForm(DataSet ds, DataRow definitionRow, bool isNew)
		{
			if (this.IsPostgreSQL)
				return base.GetSPPropertiesForm(ds, definitionRow, isNew);
			// Both casts use `as`, so a data set or row of another type reaches the form as null
			// rather than throwing here.
			return new frmSPProperties(ds as SPDataSet, definitionRow as SPDataSet.DefinitionRow, isNew);
		}

		#endregion

		#region Dialogs

		public override Form GetExplainQueryForm(string connectionString, string sql)
		{
			if (this.IsPostgreSQL)
				return base.GetExplainQueryForm(connectionString, sql);
			return new frmExplainQuery(connectionString, sql);
		}

		public override Form GetShowDiskUsageForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			if (this.IsPostgreSQL)
				return base.GetShowDiskUsageForm(connectionString, version, isLowerCaseServer, isCaseSensitiveServer);
			return new frmDiskUsage(connectionString, isLowerCaseServer, isCaseSensitiveServer);
		}

		public override Form GetServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			if (this.IsPostgreSQL)
				return base.GetServerExplorer(connectionString, version, isLowerCaseServer, isCaseSensitiveServer);
			throw new NotImplementedException();
		}

		public override Form GetDataImportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
		{
			if (this.IsPostgreSQL)
				return base.GetDataImportForm(connectionString, db, table, isLowerCaseServer, isCaseSensitiveServer, columns);
			throw new NotImplementedException();
		}

		public override Form GetDataExportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
		{
			if (this.IsPostgreSQL)
				return base.GetDataExportForm(connectionString, db, table, isLowerCaseServer, isCaseSensitiveServer, columns);
			throw new NotImplementedException();
		}

		#endregion 

		/// <summary>
		/// Only the SP function type is supported; every other UDXType throws ApplicationException.
		/// The out parameters are assigned before the dialog opens, so on cancel the method returns
		/// false with the default name, an empty sql and a null editForm.
		/// </summary>
		public override bool ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, out string name, out string sql, out Form editForm, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			if (this.IsPostgreSQL)
				return base.ShowNewFunctionWizard(connectionString, udxType, out name, out sql, out editForm, isLowerCaseServer, isCaseSensitiveServer);

			bool result = false;
			switch (udxType)
			{
				case DatabaseUtils.UDXType.SP:
					// ParAccel SP
					DatabaseUtils.DataProviderType dataProviderType = this.IsRedshift ? DatabaseUtils.DataProviderType.Redshift : DatabaseUtils.DataProviderType.ParAccelNative;
					// The data set and the default return type both follow the server flavour:
					// Redshift when IsRedshift is set, ParAccelNative otherwise.
					SPDataSet ds = SPDataSet.CreateWithDataTypes(dataProviderType);
					DataTypesHelper.DataTypeInfo dt = DataTypesHelper.GetIntegralDataType(dataProviderType);
					name = "sp_new_function";
					// On a server that is not lower-case, the default name "sp_new_function"
					// becomes "SP_NEW_FUNCTION".
					if (!IsLowerCaseServer())
						name = name.ToUpper();
					// The dialog edits this row in place, so the values read after OK come from
					// definitionRow, not from the form.
					SPDataSet.DefinitionRow definitionRow = ds.Definition.AddDefinitionRow(name, dt.Index, 0, 0, string.Empty, string.Empty, false, string.Empty, false);
					sql = string.Empty;
					editForm = null;
					using (frmSPProperties frm = new frmSPProperties(ds, definitionRow, true))
						if (frm.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
						{
							result = true;
							name = definitionRow.Name;
							// A null precision or scale is passed to FormatDataType as -1.
							string returnDataType = DataTypesHelper.FormatDataType(
								definitionRow.ReturnDataTypeID,
								definitionRow.IsReturnPrecisionNull() ? -1 : definitionRow.ReturnPrecision,
								definitionRow.IsReturnScaleNull() ? -1 : definitionRow.ReturnScale,
								false,
								dataProviderType);
							// Wraps the argument list in parentheses; for example, "a int, b
							// varchar" becomes "(a int, b varchar)". The same string is passed
							// twice to UDFInfo below.
							string parameters = string.Format("({0})", definitionRow.GetArgumentsString());
							UDFInfo udf = new UDFInfo(
								-1,
								string.Empty,
								string.Empty,
								name,
								definitionRow.IsCommentNull() ? string.Empty : definitionRow.Comment,
								returnDataType,
								ds.Args.Count,
								parameters,
								parameters,
								false,
								false,
								false,
								string.Empty,
								string.Empty);
							// The language is copied from the form after construction because it
							// is not one of the UDFInfo constructor arguments; GetUDFDDL then
							// builds the returned SQL from this object.
							udf.Language = frm.Language;
							sql = GetUDFDDL(udf, false, false, true, IsLowerCaseServer(), IsCaseSensitiveServer());
						}
					break;
				default:
					throw new ApplicationException("Creating this function type is not supported at the moment.");
			}
			return result;
		}

		#region Import

		/// <summary>
		/// Rolls back first so the lookup below does not run inside the transaction that the failed
		/// COPY aborted. Only the lookup and file writing sit inside the swallowing try, so a
		/// failure there cannot replace the original COPY error that the caller rethrows.
		/// </summary>
		private static void ExtractImportErrorDetails(string importFileName, Dictionary<string, string> additionalLogFiles, BaseDataProvider provider)
		{
			provider.ExecuteNonQuery("ROLLBACK", System.Data.CommandType.Text);
			try
			{
				// Picks the newest stl_load_errors row for this backend session. When a file name
				// is given, the match is also narrowed to that file and the current user, with
				// single quotes doubled.
				string sql = string.Format(string.IsNullOrEmpty(importFileName) ? @"
select top 1 * 
  from stl_load_errors 
 where session = pg_backend_pid()
  order by starttime desc" : @"
select top 1 * 
  from stl_load_errors 
 where filename = '{0}'
   and userid = current_user_id
   and session = pg_backend_pid()
  order by starttime desc", importFileName.Replace("'", "''"));
				using (IDataReader r = provider.ExecuteReader(sql, CommandType.Text))
					if (r.Read())
					{
						long lineNumber = DatabaseUtils.GetLong(r, "line_number");
						string col = DatabaseUtils.GetString(r, "colname");
						string type = DatabaseUtils.GetString(r, "type");
						int colLength = DatabaseUtils.GetInt(r, "col_length");
						int position = DatabaseUtils.GetInt(r, "position");
						string rawLine = DatabaseUtils.GetString(r, "raw_line");
						string rawFieldValue = DatabaseUtils.GetString(r, "raw_field_value");
						string reason = DatabaseUtils.GetString(r, "err_reason");
						string content = string.Format(
							"Line number: {0}\r\nColumn: {1}\r\nColumn data type: {2} - {3}\r\nPosition: {4}\r\nRaw line: `{5}`\r\nRaw field value: `{6}`\r\nReason: {7}",
							lineNumber, col, type, colLength, position, rawLine, rawFieldValue, reason);
						// The details go to a new temp file registered under "Load error details".
						// This key overwrites any earlier entry, so only the latest load error is
						// attached.
						string file = Path.GetTempFileName();
						additionalLogFiles["Load error details"] = file;
						File.WriteAllText(file, content);
					}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Log.enter and Log.leave bracket both non-PostgreSQL branches, and leave still runs if
		/// the import throws. Only the Redshift branch receives jobProgress, and logDir is used
		/// only on the PostgreSQL path.
		/// </summary>
		public override void ImportStream(
			string streamName,
			DBObjectInfo table,
			bool createTable,
			bool dropTable,
			bool truncateTable,
			List<ColumnInfo> columns,
			Dictionary<string, string> columnMapping,
			List<PKColumnInfo> pKeys,
			List<FKInfo> fKeys,
			List<UKColumnsInfo> uKeys,
			List<IndexInfo> indexes,
			List<CheckConstraintInfo> checks,
			List<TriggerInfo> triggers,
			char fieldDelimiter,
			string nullValue,
			DataImportStreamRequiredDelegate onStreamRequired,
			string logDir,
			Jobs.JobProgressDelegate jobProgress)
		{
			if (this.IsPostgreSQL)
			{
				base.ImportStream(streamName, table, createTable, dropTable, truncateTable, columns, columnMapping, pKeys, fKeys, uKeys, indexes, checks, triggers, fieldDelimiter, nullValue, onStreamRequired, logDir, jobProgress);
				return;
			}

			Log.enter("ParAccelSchemaHelper.ImportStream(stream: `{0}`, table: {1}, create: {2}, drop: {3}, truncate: {4}, delim: `{5}`, null: `{6}`)",
				streamName,
				table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer()),
				createTable, dropTable, truncateTable, fieldDelimiter, nullValue);
			try
			{
				if (this.IsRedshift)
					ImportStreamRedshift(streamName, table,
						createTable, dropTable, truncateTable,
						columns, columnMapping,
						pKeys, fKeys, uKeys, indexes, checks, triggers,
						fieldDelimiter, nullValue, onStreamRequired, jobProgress);
				else
					ImportStreamParAccel(streamName, table,
						createTable, dropTable, truncateTable,
						columns, columnMapping,
						pKeys, fKeys, uKeys, indexes, checks, triggers,
						fieldDelimiter, nullValue, onStreamRequired);
			}
			finally
			{
				Log.leave("ParAccelSchemaHelper.ImportStream()");
			}
		}

		private void ImportStreamRedshift(
			string streamName,
			DBObjectInfo table,
			bool createTable,
			bool dropTable,
			bool truncateTable,
			List<ColumnInfo> columns,
			Dictionary<string, string> columnMapping,
			List<PKColumnInfo> pKeys,
			List<FKInfo> fKeys,
			List<UKColumnsInfo> uKeys,
			List<IndexInfo> indexes,
			List<CheckConstraintInfo> checks,
			List<TriggerInfo> triggers,
			char fieldDelimiter,
			string nullValue,
			DataImportStreamRequiredDelegate onStreamRequired,
			Jobs.JobProgressDelegate jobProgress)
		{
			/*
			Copy uploads the data to S3, then COPYs it into Redshift database
			*/
			Log.trace("REDSHIFT: streaming the file to the S3");
			Log.trace("Invoking a callback to initiate data streaming to S3");
			// Defaults used when StorageParams is null: no explicit credentials, no bucket, direct
			// upload with gzip, and overwriting an existing S3 object.
			AWSCredentialsInfo credInfo = null;
			string accessKey = string.Empty;
			string privateKey = string.Empty;
			string desiredBucketName = string.Empty;
			string importIntermediateFile = string.Empty;
			bool useIntermediateFile = false;
			string compression = "gzip";
			FileSystemBase.ExistingFilesAction existingAction = FileSystemBase.ExistingFilesAction.Overwrite;
			// TryGetValue sets a missing key's out value to null, so an absent key leaves its
			// setting null rather than at the default above.
			if (table.StorageParams != null)
			{
				table.StorageParams.TryGetValue("S3BucketName", out desiredBucketName);
				table.StorageParams.TryGetValue("S3AccessKey", out accessKey);
				table.StorageParams.TryGetValue("S3PrivateKey", out privateKey);
				// Explicit keys are used only when both are non-empty; otherwise the configured
				// Config.Cfg.Credentials apply.
				if (!string.IsNullOrEmpty(privateKey) && !string.IsNullOrEmpty(accessKey))
					credInfo = new AWSCredentialsInfo() { AccessKey = accessKey, PrivateKey = privateKey };
				table.StorageParams.TryGetValue("ImportIntermediateFile", out importIntermediateFile);
				// A non-empty ImportIntermediateFile makes that name the S3 object name and keeps
				// the object after the load.
				useIntermediateFile = !string.IsNullOrEmpty(importIntermediateFile);
				if (useIntermediateFile)
				{
					// compression option is not supported for the direct import to Redshift
					table.StorageParams.TryGetValue("FSCompression", out compression);
					// In intermediate mode, compression comes only from FSCompression: missing or
					// empty means no compression, "gzip" in any case is accepted, and any other
					// value throws.
					if (!string.IsNullOrEmpty(compression) && string.Compare(compression, "gzip", true) != 0)
						throw new ApplicationException(string.Format("Compression type `{0}` is not supported at the moment.", compression));
				}
				string existingActionStr = string.Empty;
				// Enum.Parse is case-sensitive here and throws for a name that is not an
				// ExistingFilesAction member.
				if (table.StorageParams.TryGetValue("FSExistingAction", out existingActionStr)
					&& !string.IsNullOrEmpty(existingActionStr))
					existingAction = (FileSystemBase.ExistingFilesAction)Enum.Parse(typeof(FileSystemBase.ExistingFilesAction), existingActionStr);
			}
			if (credInfo == null)
				credInfo = Config.Cfg.Credentials;
			using (S3FileSystem s3 = new S3FileSystem(credInfo))
			{
				// The bucket list is checked for emptiness before the name is checked, so an
				// account with no buckets reports that error even when no name is set.
				FSEntryList buckets = s3.GetBuckets();
				if (buckets == null || buckets.Count == 0)
					throw new ApplicationException("No S3 bucket is available for data upload.");
				if (string.IsNullOrEmpty(desiredBucketName))
					throw new ApplicationException("No S3 bucket specified.");
				// The bucket must match the desired name exactly, including case.
				FSEntry bucketEntry = buckets.FirstOrDefault(b => b.Name == desiredBucketName);
				if (bucketEntry == null)
					throw new ApplicationException(string.Format("Bucket {0} does not exist or you have no permissions for accessing it.", desiredBucketName));
				// A direct upload gets a unique name built from a yyyyMMddTHHmmss timestamp and a
				// GUID with its hyphens removed (32 hex characters).
				string uploadFileName = useIntermediateFile
					? importIntermediateFile
					: string.Format(
						"_wb_upload_{0}_{1}.txt",
						DateTime.Now.ToString("yyyyMMddTHHmmss"),
						Guid.NewGuid().ToString().Replace("-", string.Empty));
				// Only direct uploads get the ".gz" suffix, for example "..._<guid>.txt.gz"; an
				// intermediate name is used exactly as given.
				if (!useIntermediateFile && !string.IsNullOrEmpty(compression))
				{
					string compressionType = compression.ToLower();
					switch (compressionType)
					{
						case "gzip":
							uploadFileName += ".gz";
							break;
					}
				}
				string bucketName = bucketEntry.Name;
				string remotePath = s3.CombinePath(bucketName, uploadFileName);
				// Describes the format the producer should write: the chosen delimiter and null
				// value, "\n" line ends and a backslash character. The empty AdditionalLogFiles
				// dictionary created here is later filled by ExtractImportErrorDetails.
				DataImportStreamRequiredEventArgs e = new DataImportStreamRequiredEventArgs(fieldDelimiter, nullValue, "\n", '\\', true, false, false, null, new Dictionary<string, string>());
				onStreamRequired(this, e);
				// Only the last path segment of streamName is used as the pipe name on the local
				// machine ("."). Connect throws TimeoutException if no server appears within 3000
				// ms.
				string pipeName = Path.GetFileName(streamName);
				FSEntry remoteEntry = null;
				using (NamedPipeClientStream stream = new NamedPipeClientStream(".", pipeName, PipeDirection.In))
				{
					// Connect to the pipe or wait until the pipe is available.
					stream.Connect(3 * 1000);

					FSEntry result = null;
					if (jobProgress != null)
						jobProgress(this, new Jobs.JobProgressEventArgs("Uploading data to S3 bucket...", 0.0));
					using (DisposableObjectDictionary additionalDisposables = new DisposableObjectDictionary())
					{
						// The compression name reaches UploadEntry through the
						// additionalDisposables dictionary under the "FSCompression" key.
						if (!string.IsNullOrEmpty(compression))
							additionalDisposables["FSCompression"] = compression;
						// Upload progress is mapped onto 0–50 so that the COPY phase can report
						// from 50. The percentage is capped at 100 and halved with integer
						// division, for example 73 becomes 36. A report is sent only when this
						// value changes.
						int oldProgress = 0;
						remoteEntry = s3.UploadEntry(remotePath, bucketName, stream, 0L, (sender, args) =>
						{
							if (jobProgress != null)
							{
								int p = Convert.ToInt32(Math.Min(args.ProgressPercentage, 100)) / 2;
								if (p != oldProgress)
								{
									oldProgress = p;
									string txt = string.Format("Uploading data to {0}...", args.RemotePath);
									jobProgress(this, new Jobs.JobProgressEventArgs(txt, p));
								}
							}
						}, null, out result, additionalDisposables, (sender, args) => { args.Action = existingAction; }, streamName, streamName, 0L, DateTime.MaxValue);
					}
				}

				// If the upload returns no entry, the method ends without loading, reporting an
				// error or removing anything.
				if (remoteEntry != null)
				{
					BaseDataProvider provider = null;
					try
					{
						using (BaseDataProvider p = provider = Utilities.CreateDataProvider(ConnectionString))
						{
							if (jobProgress != null)
								jobProgress(this, new Jobs.JobProgressEventArgs("Loading data from S3 bucket to table...", 50.0));
							p.CommandTimeout = CommandTimeout;
							Log.trace("Starting a transaction");
							// An explicit BEGIN groups the drop or delete, the create and the
							// COPY, so the COMMIT or ROLLBACK below applies to all of them
							// together.
							p.ExecuteNonQuery("BEGIN", System.Data.CommandType.Text);
							try
							{
								string targetTableFQN = table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer());

								// The DROP text is built up front and reused for logging.
								// dropTable takes precedence over truncateTable, and dropping does
								// not by itself recreate the table.
								string cmd = string.Format("DROP TABLE {0};", targetTableFQN);
								if (dropTable)
								{
									Log.trace("Dropping the target table\r\n{0}", cmd);
									p.ExecuteNonQuery(cmd, System.Data.CommandType.Text);
								}
								else if (truncateTable)
								{
									// TRUNCATE commits implicitly on this server, so DELETE keeps
									// the removal inside the transaction.
									cmd = string.Format("DELETE FROM {0};", targetTableFQN);
									Log.trace("truncating the target table\r\n{0}", cmd);
									p.ExecuteNonQuery(cmd, System.Data.CommandType.Text);
								}

								if (createTable)
								{
									// When the table has no storage parameters, a new dictionary
									// with DISTSTYLE EVEN is attached to the table object.
									if (table.StorageParams == null)
									{
										table.StorageParams = new Dictionary<string, string>();
										table.StorageParams["DISTSTYLE"] = "EVEN";
									}
									// StorageParams is detached while GetTableDDL runs and
									// restored in finally, even if DDL generation or execution
									// throws.
									Dictionary<string, string> backup = table.StorageParams;
									table.StorageParams = null;
									try
									{
										string tableDdl = GetTableDDL(
											table, columns,
											pKeys, fKeys, uKeys, indexes, checks, triggers,
											true, false, false,
											IsLowerCaseServer(), IsCaseSensitiveServer());
										Log.trace("creating the target table\r\n{0}", tableDdl);
										p.ExecuteNonQuery(tableDdl, System.Data.CommandType.Text);
									}
									finally
									{
										table.StorageParams = backup;
									}
								}

								// The two builders produce the same COPY text, except that
								// logImport masks the key pair, so the trace never contains the
								// real credentials.
								StringBuilder actualImport = new StringBuilder();
								StringBuilder logImport = new StringBuilder();

								actualImport.AppendFormat("COPY {0} FROM 's3://{1}/{2}'", targetTableFQN, bucketName, uploadFileName.Replace("'", "''")).AppendLine();
								logImport.Append(actualImport.ToString());

								// redshift uses keys from the current environment in the import
								actualImport.AppendFormat("CREDENTIALS 'aws_access_key_id={0};aws_secret_access_key={1}'", credInfo.AccessKey, credInfo.PrivateKey).AppendLine();
								logImport.AppendFormat("CREDENTIALS 'aws_access_key_id=xxx;aws_secret_access_key=yyy'").AppendLine();

								// CSV mode is always used; a quote used as the delimiter is
								// doubled to ''.
								actualImport.AppendFormat("DELIMITER '{0}' CSV", fieldDelimiter.ToString().Replace("'", "''")).AppendLine();
								logImport.AppendFormat("DELIMITER '{0}' CSV", fieldDelimiter.ToString().Replace("'", "''")).AppendLine();

								// GZIP is added whenever compression is gzip. This includes
								// intermediate mode, where the name gets no ".gz" suffix.
								if (!string.IsNullOrEmpty(compression))
								{
									string compressionType = compression.ToLower();
									switch (compressionType)
									{
										case "gzip":
											actualImport.Append("GZIP").AppendLine();
											logImport.Append("GZIP").AppendLine();
											break;
									}
								}
								Log.trace("loading the data to table\r\n{0}", logImport.ToString());
								cmd = actualImport.ToString();
								try
								{
									p.ExecuteNonQuery(cmd, System.Data.CommandType.Text);
									Log.trace("Done");
								}
								catch (Exception copyError)
								{
									Log.error(copyError);
									// Load details are fetched only when the error message
									// mentions stl_load_errors. That call issues its own ROLLBACK,
									// and the outer catch then rolls back again, logging any
									// failure.
									if (copyError.Message.IndexOf("stl_load_errors", StringComparison.InvariantCultureIgnoreCase) > 0)
										ExtractImportErrorDetails(uploadFileName, e.AdditionalLogFiles, p);
									// Using throw copyError resets the stack trace to this line. The
									// outer catch still rolls back and rethrows.
									throw copyError;
								}

								Log.trace("Committing the transaction");
								p.ExecuteNonQuery("COMMIT", System.Data.CommandType.Text);
							}
							catch (Exception exc)
							{
								// A thread abort is reset after the rollback and not rethrown, so
								// the method returns normally; all other exceptions propagate
								// after the rollback.
								if (exc is System.Threading.ThreadAbortException)
									System.Threading.Thread.ResetAbort();
								Log.error(exc);
								if (p != null)
									try
									{
										Log.trace("Rolling the transaction back");
										p.ExecuteNonQuery("ROLLBACK", System.Data.CommandType.Text);
									}
									catch (Exception rollbackError)
									{
										Log.error(rollbackError);
									}
								if (!(exc is System.Threading.ThreadAbortException))
									throw;
							}
						}
					}
					finally
					{
						// Runs whether the load succeeded or failed, so a direct-upload object
						// never stays in the bucket after a load attempt. Removal errors are only
						// logged.
						if (!useIntermediateFile)
							try
							{
								// cleanup the uploaded file (ignore all errors)
								s3.RemoveFile(remotePath);
							}
							catch (Exception exc)
							{
								Log.error("Error cleaning up the file on S3");
								Log.error(exc);
							}
					}
				}
			}
		}
		#endregion
	}
}
