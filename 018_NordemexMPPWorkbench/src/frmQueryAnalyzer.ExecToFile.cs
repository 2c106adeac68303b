/*
 * Runs a batch of SQL statements against each connection string and streams every result set that
 * has columns into delimited text files, optionally compressed as Zip, GZIP or BZIP2, while
 * reporting timings and row counts to the output panel. ExecuteThreadProcToFile drives the run.
 * When output goes to one file it opens that file or archive once, up front. For each connection
 * it creates a provider, hooks provider_CommandCreated and provider_DbInfoMessage, applies
 * workbench and user parameters, and hands each result set to WriteReaderToCsv. WriteReaderToCsv
 * writes through CreateTextWriter, whose encoding comes from ExecToFileGetTargetEncoding. A result
 * set whose columns all name set-parameters updates the parameters instead of being written.
 * CallLoggingStatement separately runs a scalar log statement, after ApplyTraceParameters, and can
 * return a numeric value.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Extensibility;
using Nordemex.MPP.Common.Import;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Netezza.Monitoring;
using ParameterInfo = Nordemex.MPP.Common.SqlUtils.ParameterInfo;

namespace Nordemex.MPP.Workbench
{
	public partial class frmQueryAnalyzer
	{
		#region Methods
		#region CallLoggingStatement
		/// <summary>
		/// Applies the parameters to logStatement, runs it as a scalar on logProvider and reports
		/// its timing. It returns the value as a long only when expectReturnValue is set and the
		/// result is numeric; every other path returns defaultValue. For example, a result of 42
		/// gives the notice "stage script returned 42" and returns 42. A result of "abc" gives a
		/// notice and returns defaultValue.
		/// </summary>
		private long CallLoggingStatement(BaseDataProvider logProvider, string logStatement, List<ParameterInfo> parameters, bool ignoreError,
			QueryAnalyzerHelpers.ExecThreadParams prm, long defaultValue, bool expectReturnValue, string statementStage)
		{
			// With no provider or an empty statement nothing runs and defaultValue is returned.
			if (logProvider != null && !string.IsNullOrEmpty(logStatement))
			{
				// Declared before the try block so the finally block can log the value as it
				// stands at exit.
				long rval = defaultValue;

				// Both times start equal so the catch block can report a zero duration when the
				// failure happens before execution, for example inside ApplyTraceParameters.
				DateTime logStart = DateTime.Now;
				DateTime logEnd = logStart;

				try
				{
					Utilities.Log.enter("CallLoggingStatement()");
					logStatement = ApplyTraceParameters(logStatement, parameters, prm.queryTag);

					logStart = DateTime.Now;
					object val = logProvider.ExecuteScalar(logStatement, CommandType.Text);
					logEnd = DateTime.Now;

					// add output message about end of log statement
					AsyncAddOutput(prm, OutputResult.GetRowsAffected(string.Format("{0} statement", statementStage), logStart, logEnd, logEnd - logStart, -1, logStatement, logProvider.ConnectionString), true);

					// When no value is expected, or the result is null or DBNull, control falls
					// through to the final return of defaultValue.
					if (expectReturnValue)
					{
						bool valid = val != null && val != DBNull.Value;
						if (valid)
						{
							ApplicationException ex = null;
							if (valid && DataTypesHelper.SysIsNumericValue(val))
							{
								// The exception object only carries the notice text and is never
								// thrown.
								ex = new ApplicationException(string.Format("{0} script returned {1}", statementStage, val));
								// The value is converted through its string form, with
								// defaultValue passed as the fallback argument.
								rval = StringUtils.StrToLong(val.ToString(), defaultValue);
							}
							else // log the error, then proceed with results
							{
								ex = new ApplicationException(string.Format("{0} script returned a non-numeric value `{1}` which was ignored", statementStage, val));
							}

							if (ex != null)
							{
								AsyncAddOutput(prm, OutputResult.GetNotice(ex, logStatement, logProvider.ConnectionString), true);
							}
							return rval;
						}
					}
				}
				catch (Exception ex)
				{
					logEnd = DateTime.Now;

					Utilities.Log.error(ex);
					Utilities.Log.error(logStatement);

					AsyncAddOutput(prm, OutputResult.GetException(ex, logStart, logEnd, logEnd - logStart,
						logStatement, logProvider.ConnectionString), true);

					// With ignoreError set, the failure is only logged and reported, and
					// defaultValue is returned.
					if (!ignoreError)
						throw;
				}
				finally
				{
					Utilities.Log.leave("CallLoggingStatement() = {0}", rval);
				}
			}

			return defaultValue;
		}
		#endregion

		#region ApplyTraceParameters
		/// <summary>
		/// User parameters are substituted first, only when any are given, and the workbench
		/// environment parameters are substituted afterwards.
		/// </summary>
		private string ApplyTraceParameters(string sql, List<ParameterInfo> parameters, QueryAnalyzerHelpers.QueryEditTag tag)
		{
			if (parameters != null && parameters.Count > 0)
			{
				// addToCache is true here, so parameter names first seen in a log statement enter
				// cachedParameters.
				sql = ApplyUserParameters(sql, parameters, true);
			}

			// Apply Workbech Environment params to sql
			sql = ApplyWBParameters(sql, tag);
			return sql;
		}
		#endregion

		#region ApplyUserParameters
		/// <summary>
		/// PrepareStatement extracts the parameters that occur in sql. Each one copies Type, Value
		/// and StringValue from the entry in sqlParameters with the same name, compared
		/// case-insensitively. MergeParameters then writes those values into the text. Every
		/// parameter found in the statement is expected to have such an entry.
		/// </summary>
		private string ApplyUserParameters(string sql, List<ParameterInfo> sqlParameters, bool addToCache)
		{
			List<ParameterInfo> parameters = null;
			string newSql = SqlUtils.PrepareStatement(sql, out parameters, false, true);

			if (parameters != null && parameters.Count > 0)
			{
				parameters.ForEach(delegate(ParameterInfo t)
				{
					ParameterInfo sqlp = sqlParameters.FirstOrDefault(delegate(ParameterInfo p)
					{
						return String.Compare(p.Name, t.Name, true) == 0;
					});

					t.Type = sqlp.Type;
					t.Value = sqlp.Value;
					t.StringValue = sqlp.StringValue;
				});
				newSql = SqlUtils.MergeParameters(newSql, parameters, false);

				if (addToCache)
				{
					foreach (ParameterInfo p in parameters)
					{
						ParameterInfo val = null;
						// Only names not already cached are added, so the first object cached for
						// a name stays; an existing key holding null is replaced.
						cachedParameters.TryGetValue(p.Name, out val);
						if (val == null)
						{
							cachedParameters[p.Name] = p;
						}
					}
				}
			}

			return newSql;
		}
		#endregion

		#region ExecuteThreadProcToFile
		/// <summary>
		/// For every connection string, runs each statement of the batch. Each result set that has
		/// columns is written to a file, and each result without columns is reported as affected
		/// rows. One entry is appended to each of the three lists per result. A failure on one
		/// connection is reported and the loop moves on to the next connection; a thread abort ends
		/// the loop.
		/// </summary>
		private void ExecuteThreadProcToFile(List<DateTime> queryEndList, List<TimeSpan> durationList,
			List<long> rowsAffectedList, QueryAnalyzerHelpers.ExecThreadParams prm)
		{
			// Kept outside the loops so the catch blocks can report the statement that was
			// running.
			string sql = string.Empty;
			// The streams live outside the connection loop so single-file output spans all
			// connections; the outer finally block disposes them.
			Stream fileStream = null;
			Stream compressStream = null;
			Stream writeStream = null;

			DateTime batchStart = DateTime.Now;
			// Read once, then prepended to the statement list of every connection.
			string localPreExecuteSQL = prm.queryTag.PreExecuteSQL;

			try
			{
				// The path is resolved to a full path once, before any connection runs.
				string localFileName = Path.GetFullPath(prm.ExecToFile.FileName);
				string actualFileName = FileArchiver.AddExtension(localFileName, prm.ExecToFile.Compression);

				// Zip without IndividualArchives also counts as single-file, because its result
				// sets become entries of one archive. For example, Zip with neither flag gives one
				// archive, while GZIP without SingleFile gives a new file per result set.
				bool singleFile = prm.ExecToFile.SingleFile ||
					(prm.ExecToFile.Compression == FileArchiver.ArchiveType.Zip &&
					(prm.ExecToFile.SingleFile || !prm.ExecToFile.IndividualArchives));

				if (singleFile)
				{
					// For None the switch leaves compressStream null and writes go straight to
					// fileStream.
					fileStream = File.Create(actualFileName);
					switch (prm.ExecToFile.Compression)
					{
						case FileArchiver.ArchiveType.Zip:
							compressStream = FileArchiver.CreateZipStream(fileStream, false);
							break;

						case FileArchiver.ArchiveType.GZIP:
							compressStream = FileArchiver.CreateGZIPStream(fileStream, false);
							break;

						case FileArchiver.ArchiveType.BZIP2:
							compressStream = FileArchiver.CreateBZIPStream(fileStream, false);
							break;
					}
				}

				// i feeds GetUniqueFileName by reference; writeCount counts result sets written.
				// Both are reset for each connection.
				int i = 0;
				int writeCount = 0;
				foreach (string cs in prm.connectionStrings)
				{
					batchStart = DateTime.Now;

					try
					{
						i = 0;
						writeCount = 0;

						using (BaseDataProvider provider = Utilities.CreateDataProvider(cs, Utilities.Log))
						{
							// The tag gets the provider type before the session lookup and before
							// the statements run.
							prm.queryTag.ProviderType = provider.ProviderType;

							provider.CommandCreated += provider_CommandCreated;
							// provider_DbInfoMessage finds prm through the sender's Tag.
							provider.Tag = prm;
							provider.DbInfoMessage += provider_DbInfoMessage;
							provider.CommandTimeout = prm.queryTag.QueryTimeout;

							// A failed session lookup doesn't stop execution; the sessionID -1 is
							// stored instead.
							try
							{
								using (ISchemaHelper util = Utilities.CreateSchemaHelper(cs))
								{
									prm.queryTag.sessionID = util.GetSessionID(provider);
								}
							}
							catch
							{
								prm.queryTag.sessionID = -1;
							}

							prm.queryTag.CurrentConnectionString = cs;
							// Cleared here; provider_CommandCreated sets it for each command, and
							// it is cleared again after each statement or failure.
							prm.queryTag.ActiveCommand = null;
							// User parameters apply only to plain statement text, not to stored
							// procedures or views, and only when enabled and some are given.
							bool setEnableParameters = !prm.queryTag.IsSP && !prm.queryTag.IsView
									&& prm.queryTag.EnableParameters && prm.Parameters != null && prm.Parameters.Count > 0;
							// Without tokens the whole batch runs as one statement.
							string[] sqlList = prm.sqlTokens != null && prm.sqlTokens.Length > 0 ? prm.sqlTokens : new string[] { prm.sqlBatch };

							if (!string.IsNullOrEmpty(localPreExecuteSQL))
							{
								Utilities.Log.trace("Injecting pre-execute SQL...");
								List<string> tmpSqlList = new List<string>(sqlList);
								// Inserted at index 0 so it runs first on each connection and goes
								// through the same parameter processing as the other statements.
								tmpSqlList.Insert(0, localPreExecuteSQL);
								sqlList = tmpSqlList.ToArray<string>();
							}

							foreach (string sqlSource in sqlList)
							{
								// TrimEnd(null) removes trailing whitespace. Blank statements are
								// skipped but still advance CurrentSQLIndex.
								sql = sqlSource.TrimEnd(null);
								if (sql.Length > 0)
								{
									// May rewrite sql in place before any parameters are applied.
									internalSchemaHelper.PreProcessSQL(ref sql);

									batchStart = DateTime.Now;
									DateTime queryStart = DateTime.Now;
									long batchRowsAffected = 0;

									try
									{
										if (prm.HasWBParams)
										{
											sql = ApplyWBParameters(sql, prm.queryTag);
										}

										// Apply user input params to sql
										if (setEnableParameters)
										{
											sql = ApplyUserParameters(sql, prm.Parameters, false);
										}

										// The workbench parameters are initialised from the final
										// text, just before execution.
										prm.queryTag.InitWBParams(sql);
										using (IDataReader prov_reader = provider.ExecuteReader(sql.TrimEnd(null), CommandType.Text))
										{
											// Loops over every result set through NextResult. Sets
											// with columns go to files; sets without columns are
											// reported as DML or DDL.
											if (!prov_reader.IsClosed)
											{
												do
												{
													if (prov_reader.FieldCount > 0)
													{
														bool foundParams = false;
														// Check to see if the result has the right columns as parameters and
														// capture the results, once.
														if (prm.queryTag.EnableParameters && prm.Parameters != null && prm.Parameters.Count > 0 && prov_reader.RecordsAffected == 1)
														{
															// foundAll turns false at the first column that
															// doesn't match a set-parameter, and the whole
															// result set is then written to file instead.
															bool foundAll = true;
															Dictionary<ParameterInfo, int> foundP = new Dictionary<ParameterInfo, int>();
															// Make sure all fields have the appropriate parameters, foundP has
															// the match paired with the column, a reference to the column index
															// is kept for the value
															for (int f = 0; f < prov_reader.FieldCount; f++)
															{
																string columnName = prov_reader.GetName(f);
																var Setcol = SqlUtils.IsSetParameterColumnName(columnName);
																// pp is null when the column isn't a set-parameter
																// column or when no given parameter maps to that
																// column name.
																ParameterInfo pp = Setcol ? prm.Parameters.FirstOrDefault(delegate(ParameterInfo p) { return string.Compare(SqlUtils.GetSetParameterColumnName(p.Name), columnName, true) == 0; }) : null;
																if (pp != null)
																{
																	if (!foundP.ContainsKey(pp))
																	{
																		// Workbench parameters and repeated columns are
																		// reported and skipped, but they leave foundAll
																		// true.
																		if (SqlUtils.IsWBParameter(pp.Name, false))
																		{
																			var ex = new AppException("Parameter `{0}` is an internal Workbench parameter that cannot be modified by the user query", pp.Name);
																			AsyncAddOutput(prm, OutputResult.GetNotice(ex, sql, cs));
																		}
																		else
																		{
																			foundP[pp] = f;
																		}
																	}
																	else
																	{
																		var ex = new AppException("Parameter `{0}` is returned more than once", pp.Name);
																		AsyncAddOutput(prm, OutputResult.GetNotice(ex, sql, cs));
																	}
																}
																else
																{
																	foundAll = false;
																	break;
																}
															}

															// If every column matched but none was kept,
															// foundParams is still true, so the result set is
															// neither read nor written.
															foundParams = foundAll;
															// Update the parameters
															if (foundAll && foundP.Count > 0)
															{
																// Only the first row is read; its values are used
																// for the parameters.
																prov_reader.Read(); // Have to read to get the data
																foreach (ParameterInfo p in foundP.Keys)
																{
																	var oldVal = p.SQLValue;
																	int opc = foundP[p];
																	object val = prov_reader[opc];
																	// A string value for a parameter that isn't String
																	// or Object typed is validated, then converted to
																	// the parameter's type.
																	if ((!StringUtils.IsNull(val)) && (val.GetType() == typeof(string)) && p.Type != DbType.String && p.Type != DbType.Object)
																	{
																		SqlUtils.ValidateParameterValue(p.Type, val.ToString());
																		p.Value = SqlUtils.ParameterValueFromString(p.Type, val.ToString());
																	}
																	else
																	{
																		p.Value = val;
																	}
																	p.StringValue = StringUtils.Coalesce(p.Value, string.Empty).ToString();
																	// A notice is emitted only when the SQL text of the
																	// value actually changed, compared case-sensitively.
																	if (string.Compare(oldVal, p.SQLValue) != 0)
																	{
																		var ex = new AppException("Parameter {0}: {1} => {2}", p.Name, oldVal, p.SQLValue);
																		AsyncAddOutput(prm, OutputResult.GetNotice(ex, sql, cs));
																	}
																}
															}
														}

														if (!foundParams)
														{
															// localFilePathBase is the name shown in the
															// rows-written message.
															string localFilePathBase = localFileName;
															FileStream newFileStream = null;
															Stream localWriteStream = null;
															switch (prm.ExecToFile.Compression)
															{
																case FileArchiver.ArchiveType.None:
																	// In single-file mode, each result set after the
																	// first is preceded by a line ending. WritePreamble
																	// is switched off from then on, so no BOM is written
																	// mid-file. This change persists in prm for the rest
																	// of the run.
																	if (singleFile)
																	{
																		localWriteStream = fileStream;
																		if (writeCount > 0)
																		{
																			prm.ExecToFile.WritePreamble = false;
																			// The separator is encoded like the data, using
																			// UTF-8 when no file encoding is set.
																			byte[] eol = ExecToFileGetTargetEncoding(prm.ExecToFile, Encoding.UTF8).GetBytes(prm.ExecToFile.LineEndings);
																			localWriteStream.Write(eol, 0, eol.Length);
																		}
																	}
																	else
																	{
																		// i is passed by reference so each result set gets a
																		// distinct file name.
																		localFilePathBase = FileUtils.GetUniqueFileName(localFileName, ref i, false);
																		localWriteStream = File.Create(localFilePathBase);
																	}
																	break;

																case FileArchiver.ArchiveType.Zip:
																	// With SingleFile, one zip entry named after the
																	// file receives every result set; later sets are
																	// separated from earlier ones by a line ending.
																	if (prm.ExecToFile.SingleFile)
																	{
																		localWriteStream = compressStream;
																		if (writeCount > 0)
																		{
																			prm.ExecToFile.WritePreamble = false;
																			byte[] eol = ExecToFileGetTargetEncoding(prm.ExecToFile, Encoding.UTF8).GetBytes(prm.ExecToFile.LineEndings);
																			localWriteStream.Write(eol, 0, eol.Length);
																		}
																		else
																		{
																			FileArchiver.AddZipEntry(Path.GetFileName(localFileName), compressStream);
																		}

																		localFilePathBase = String.Format("{0} => {1}",
																				Path.GetFileName(localFileName), actualFileName);
																	}
																	else if (prm.ExecToFile.IndividualArchives)
																	{
																		// With individual archives, the previous archive is
																		// closed and a new, uniquely named archive holding
																		// one entry is opened for each result set.
																		FileUtils.SafeDispose(compressStream);
																		FileUtils.SafeDispose(fileStream);

																		actualFileName = FileArchiver.AddExtension(localFileName, prm.ExecToFile.Compression);
																		actualFileName = FileUtils.GetUniqueFileName(actualFileName, ref i, true);

																		fileStream = File.Create(actualFileName);
																		compressStream = FileArchiver.CreateZipStream(fileStream, false);
																		localWriteStream = compressStream;

																		localFilePathBase = String.Format("{0} => {1}",
																			Path.GetFileName(localFileName), actualFileName);
																		FileArchiver.AddZipEntry(Path.GetFileName(localFileName), compressStream);
																	}
																	else
																	{
																		// In the shared archive each result set gets its own
																		// entry: the first uses the base name and later ones
																		// use GenerateFileName with writeCount.
																		localWriteStream = compressStream;
																		string targetFileName = Path.GetFileName(
																				(writeCount > 0) ? FileUtils.GenerateFileName(localFileName, writeCount) : localFileName);
																		localFilePathBase = String.Format("{0} => {1}", targetFileName, actualFileName);
																		FileArchiver.AddZipEntry(targetFileName, compressStream);
																	}
																	break;

																// GZIP and BZIP2 hold a single stream, so result
																// sets either continue the one file or each start a
																// new, uniquely named file.
																case FileArchiver.ArchiveType.GZIP:
																case FileArchiver.ArchiveType.BZIP2:
																	if (singleFile)
																	{
																		localWriteStream = compressStream;
																		if (writeCount > 0)
																		{
																			prm.ExecToFile.WritePreamble = false;
																			byte[] eol = ExecToFileGetTargetEncoding(prm.ExecToFile, Encoding.UTF8).GetBytes(prm.ExecToFile.LineEndings);
																			localWriteStream.Write(eol, 0, eol.Length);
																		}
																		localFilePathBase = actualFileName;
																	}
																	else
																	{
																		FileUtils.SafeDispose(compressStream);
																		FileUtils.SafeDispose(fileStream);

																		actualFileName = FileArchiver.AddExtension(localFileName, prm.ExecToFile.Compression);
																		actualFileName = FileUtils.GetUniqueFileName(actualFileName, ref i, true);

																		fileStream = File.Create(actualFileName);
																		compressStream = (prm.ExecToFile.Compression == FileArchiver.ArchiveType.GZIP)
																			? FileArchiver.CreateGZIPStream(fileStream, false)
																			: FileArchiver.CreateBZIPStream(fileStream, false);
																		localWriteStream = compressStream;
																		localFilePathBase = actualFileName;
																	}
																	break;
															}

															try
															{
																long rowsWritten = 0;
																// Passing false keeps the writer from closing the
																// stream. The finally block below disposes only
																// per-result-set files and leaves the shared
																// fileStream and compressStream open.
																WriteReaderToCsv(prov_reader, localWriteStream,
																	false, // localWriteStream is ultimately opened and validated upstream, no need to dispose of it again!
																	prm, provider, out rowsWritten);

																// Set per result set; after all result sets, the
																// batch total overwrites it.
																prm.queryTag.WBRowsAffected = rowsWritten;

																batchStart = DateTime.Now;
																TimeSpan span = (batchStart - queryStart);

																// The three lists are appended together so their
																// entries stay aligned by index.
																queryEndList.Add(batchStart);
																durationList.Add(span);
																rowsAffectedList.Add(rowsWritten);

																AsyncAddOutput(prm, OutputResult.GetRowsAffected(
																		string.Format("{0} rows written to `{1}`", rowsWritten, localFilePathBase),
																		queryStart, batchStart, span, rowsWritten,
																		sql, cs));

																// Timing restarts so the next result set measures
																// only its own duration.
																queryStart = batchStart = DateTime.Now;

																batchRowsAffected += rowsWritten;
																writeCount++;
															}
															finally
															{
																if (localWriteStream != null && !object.ReferenceEquals(localWriteStream, fileStream)
																	&& !object.ReferenceEquals(localWriteStream, compressStream))
																{
																	FileUtils.SafeDispose(localWriteStream);
																	localWriteStream = null;
																}
															}
														}
													}
													else
													{
														// dmls/ddls
														batchStart = DateTime.Now;
														// The list receives the running total
														// batchRowsAffected before this result's count is
														// added, while the output message shows this
														// result's RecordsAffected.
														TimeSpan span = (batchStart - queryStart);

														queryEndList.Add(batchStart);
														durationList.Add(span);
														rowsAffectedList.Add(batchRowsAffected);

														AsyncAddOutput(prm, OutputResult.GetRowsAffected(queryStart, batchStart, span, prov_reader.RecordsAffected, sql, cs));

														queryStart = batchStart = DateTime.Now;

														batchRowsAffected += prov_reader.RecordsAffected;
													}
												}
												while (prov_reader.NextResult());
											}
										}

										// All result sets of the statement have been consumed at
										// this point.
										prm.queryTag.WBRowsAffected = batchRowsAffected;
										prm.queryTag.ActiveCommand = null;
									}
									catch (Exception ex)
									{
										prm.queryTag.ActiveCommand = null;

										prm.queryTag.WBErrorMessage = ex.Message;
										prm.queryTag.WBErrorCode = -1;

										// Only OLE DB and ODBC exceptions are checked for
										// warnings. A warning becomes a notice and the next
										// statement runs. Any other exception is logged and
										// rethrown to the per-connection catch, which reports it
										// and moves to the next connection.
										if (ex is System.Data.OleDb.OleDbException
											|| ex is System.Data.Odbc.OdbcException)
										{
											prm.queryTag.WBErrorCode = (ex as System.Data.Common.DbException).ErrorCode;

											batchStart = DateTime.Now;

											using (ISchemaHelper slm = Utilities.CreateSchemaHelper(cs))
											{
												if (slm.IsWarning(ex))
												{
													AsyncAddOutput(prm, OutputResult.GetNotice(ex, sql, cs));
												}
												else
												{
													Utilities.Log.error(ex);
													throw;
												}
											}
										}
										else
										{
											Utilities.Log.error(ex);
											throw;
										}
									}
								}

								// Progress advances for each statement, including ones whose
								// exception was reported as a warning.
								prm.queryTag.CurrentSQLIndex++;
								this.AsyncSetProgress(prm);
							}
						}
					}
					catch (System.Threading.ThreadAbortException)
					{
						// ResetAbort cancels the abort so the thread can report the cancellation
						// and leave the connection loop. The outer finally block still disposes
						// the streams.
						prm.queryTag.ActiveCommand = null;
						// clean-up is done, yay!
						System.Threading.Thread.ResetAbort();

						// add output message about canceled
						AsyncAddOutput(prm, OutputResult.GetAbortedByUser());
						break;
					}
					catch (Exception ex)
					{
						// An error ends only this connection; the remaining connection strings
						// still run.
						prm.queryTag.ActiveCommand = null;

						Utilities.Log.error(ex);

						// add output message about batch exception
						AsyncAddOutput(prm, OutputResult.GetException(ex, batchStart, DateTime.Now, DateTime.Now - batchStart, sql, cs));
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				prm.queryTag.ActiveCommand = null;
				// clean-up is done, yay!
				System.Threading.Thread.ResetAbort();
				// add output message about canceled
				AsyncAddOutput(prm, OutputResult.GetAbortedByUser());
			}
			catch (Exception ex)
			{
				// Catches failures outside the per-connection handling, such as file creation. The
				// form's connectionString is reported because no current connection applies.
				prm.queryTag.ActiveCommand = null;

				Utilities.Log.error(ex);

				// add output message about batch exception
				AsyncAddOutput(prm, OutputResult.GetException(ex, batchStart, DateTime.Now, DateTime.Now - batchStart, sql, connectionString));
			}
			finally
			{
				// compressStream is disposed before fileStream so any remaining compressed data
				// can reach the file before the file closes.
				FileUtils.SafeDispose(compressStream);
				FileUtils.SafeDispose(fileStream);
			}
		}
		#endregion

		#region CreateTextWriter
		/// <summary>
		/// When no file encoding is configured, MyStreamWriter gets no encoding argument.
		/// OwnsStream decides whether disposing the writer also closes the stream.
		/// </summary>
		private TextWriter CreateTextWriter(Stream stream, QueryAnalyzerHelpers.ExecToFileParams prm, bool ownsStream)
		{
			Encoding targetEncoding = ExecToFileGetTargetEncoding(prm, null);
			MyStreamWriter writer = (targetEncoding == null)
				? new MyStreamWriter(stream)
				: new MyStreamWriter(stream, targetEncoding);

			writer.OwnsStream = ownsStream;
			return writer;
		}

		/// <summary>
		/// An empty FileEncoding returns defaultEncoding unchanged; CreateTextWriter passes null
		/// there. A named encoding with a BOM loses the BOM when WritePreamble is off. For example,
		/// UTF-8 with WritePreamble false yields UTF-8 without a BOM.
		/// </summary>
		private static Encoding ExecToFileGetTargetEncoding(QueryAnalyzerHelpers.ExecToFileParams prm, Encoding defaultEncoding)
		{
			Encoding targetEncoding = defaultEncoding;
			if (!string.IsNullOrEmpty(prm.FileEncoding))
			{
				targetEncoding = Encoding.GetEncoding(prm.FileEncoding);
				if (!prm.WritePreamble && StringUtils.HasBOM(targetEncoding))
				{
					targetEncoding = StringUtils.GetEncodingWithoutBOM(targetEncoding);
				}
			}

			return targetEncoding;
		}
		#endregion

		#region WriteReaderToCsv
		/// <summary>
		/// Builds a ColumnInfo list in which integral, numeric and temporal columns get the
		/// provider's type names and all others get VARCHAR(100). ProcessHeaders writes the
		/// optional header and fills the four lists that FormatCSVLine reads for every row.
		/// </summary>
		private void WriteReaderToCsv(IDataReader reader, Stream stream, bool ownsStream,
			QueryAnalyzerHelpers.ExecThreadParams prm, BaseDataProvider provider, out long rowsWritten)
		{
			List<int> indices = new List<int>();
			List<int> types = new List<int>();
			List<int> scales = new List<int>();
			List<int> maxLengths = new List<int>();
			rowsWritten = 0;

			List<ColumnInfo> cols = new List<ColumnInfo>();
			for (int i = 0; i < reader.FieldCount; ++i)
			{
				Type t = reader.GetFieldType(i);
				DataTypesHelper.DataTypeInfo dtuse = DataTypesHelper.SysIsIntegralType(t)
					? DataTypesHelper.GetIntegralDataType(provider.ProviderType)
					: DataTypesHelper.SysIsNumericType(t) ? DataTypesHelper.GetNumericDataType(provider.ProviderType)
					: DataTypesHelper.SysIsTemporalType(t) ? DataTypesHelper.GetTemporalDataType(provider.ProviderType)
					: null;

				cols.Add(new ColumnInfo()
				{
					Name = reader.GetName(i),
					Type = dtuse != null ? dtuse.Name : "VARCHAR(100)",
					AttNumber = i + 1,
				});
			}

			using (TextWriter textWriter = this.CreateTextWriter(stream, prm.ExecToFile, ownsStream))
			{
				ImportHelperBase.ProcessHeaders(textWriter, cols, prm.ExecToFile.FieldDelimiter, prm.ExecToFile.AddHeaders,
					prm.ExecToFile.EscapeChar, provider.ProviderType, indices, types, scales, maxLengths);

				// The flags depend only on whether the field delimiter is '-' or ':', and are
				// passed through to FormatCSVLine.
				bool isInt = (prm.ExecToFile.FieldDelimiter == '-');
				bool isIntervalOrDateTime = (isInt || prm.ExecToFile.FieldDelimiter == ':');

				object[] values = new object[reader.FieldCount];
				while (reader.Read())
				{
					bool isWriteLine = true;

					// A single values array is reused for every row.
					int cnt = reader.GetValues(values);
					// With IgnoreEmptyLines, rows whose values are all null are skipped and not
					// counted.
					if (prm.ExecToFile.IgnoreEmptyLines)
					{
						isWriteLine = !ImportHelperBase.IsRowAllNulls(values, cnt);
					}

					if (isWriteLine)
					{
						// Line endings come before rows, not after, so the output has no trailing
						// line ending. For example, a header and two rows give header, EOL, row1,
						// EOL, row2.
						if (rowsWritten > 0 || prm.ExecToFile.AddHeaders)
							textWriter.Write(prm.ExecToFile.LineEndings);

						ImportHelperBase.FormatCSVLine(textWriter, new List<object>(values), cols,
							prm.ExecToFile.EscapeChar, indices, types, scales, maxLengths,
							prm.ExecToFile.FieldDelimiter, prm.ExecToFile.NullValue, isInt, isIntervalOrDateTime);

						rowsWritten++;
					}
				}
				// Flushing before dispose matters when ownsStream is false, because the stream
				// stays open for the next result set.
				textWriter.Flush();
			}
		}

		#endregion

		#region Workbench Event Handlers.

		#region provider_DbInfoMessage
		/// <summary>
		/// Turns server messages from execution providers into output notices and logs each entry
		/// of Errors. The ExecThreadParams is found through the provider's Tag.
		/// </summary>
		private void provider_DbInfoMessage(object sender, BaseDataProvider.DbInfoMessageEventArgs e)
		{
			if (sender is BaseDataProvider)
			{
				BaseDataProvider tmpBdp = sender as BaseDataProvider;

				if (tmpBdp.Tag != null && tmpBdp.Tag is QueryAnalyzerHelpers.ExecThreadParams)
				{
					var ex = new Exception(e.Message);
					AsyncAddOutput(tmpBdp.Tag as QueryAnalyzerHelpers.ExecThreadParams,
						OutputResult.GetNotice(ex, string.Empty, tmpBdp.ConnectionString));

					if (e.Errors != null)
					{
						foreach (string str in e.Errors)
						{
							Utilities.Log.error("provider_DbInfoMessage: `{0}`", str);
						}
					}
				}
			}
		}
		#endregion

		#region logProvider_DbInfoMessage
		/// <summary>
		/// Same as provider_DbInfoMessage, but used for log providers; it passes true to
		/// AsyncAddOutput, as CallLoggingStatement does.
		/// </summary>
		private void logProvider_DbInfoMessage(object sender, BaseDataProvider.DbInfoMessageEventArgs e)
		{
			if (sender is BaseDataProvider)
			{
				BaseDataProvider tmpBdp = sender as BaseDataProvider;

				if (tmpBdp.Tag != null && tmpBdp.Tag is QueryAnalyzerHelpers.ExecThreadParams)
				{
					var ex = new Exception(e.Message);
					AsyncAddOutput(tmpBdp.Tag as QueryAnalyzerHelpers.ExecThreadParams,
						OutputResult.GetNotice(ex, string.Empty, tmpBdp.ConnectionString), true);

					if (e.Errors != null)
					{
						foreach (string str in e.Errors)
						{
							Utilities.Log.error("logProvider_DbInfoMessage: `{0}`", str);
						}
					}
				}
			}
		}
		#endregion

		#region UpdateResponders
		/// <summary>
		/// Forwards the data to the Output panel of this execution; does nothing when no panel is
		/// found.
		/// </summary>
		private void UpdateResponders(QueryAnalyzerHelpers.ExecThreadParams prm, NzSqa nzsqa, Dictionary<long, string> sqls)
		{
			ctlOutputPanel op = GetOutputPanel(prm);
			if (op != null)
			{
				op.UpdateResponders(nzsqa, sqls);
			}
		}

		/// <summary>
		/// Takes the first tab whose trailing-trimmed text equals "Output" exactly,
		/// case-sensitively, and uses its first control. It returns null when no tab matches or
		/// that control isn't a ctlOutputPanel.
		/// </summary>
		private static ctlOutputPanel GetOutputPanel(QueryAnalyzerHelpers.ExecThreadParams prm)
		{
			ctlOutputPanel result = null;
			foreach (TabPage page in prm.ResultsTab.TabPages)
			{
				if (string.Compare(page.Text.TrimEnd(), "Output") == 0)
				{
					result = page.Controls[0] as ctlOutputPanel;
					break;
				}
			}
			return result;
		}
		#endregion

		#region provider_CommandCreated
		/// <summary>
		/// Records the created command as ActiveCommand on the tag; ExecuteThreadProcToFile clears
		/// it after each statement.
		/// </summary>
		private void provider_CommandCreated(object sender, BaseDataProvider.CommandCreatedEventArgs e)
		{
			QueryAnalyzerHelpers.ExecThreadParams prm = (QueryAnalyzerHelpers.ExecThreadParams)e.Tag;
			if (prm != null)
			{
				prm.queryTag.ActiveCommand = e.Command;
			}
		}
		#endregion

		#region ExtensionActionRequired
		/// <summary>
		/// Dispatches extension requests to their handlers; null arguments and unlisted actions are
		/// ignored.
		/// </summary>
		private void ExtensionActionRequired(object sender, ActionRequiredEventArgs e)
		{
			if (e != null)
			{
				switch (e.Action)
				{
					case QAAction.AddTabPage:
						this.HandleCreateQueryTabAction(e);
						break;

					case QAAction.GetObjectList:
						this.HandleGetObjectListAction(e);
						break;

					case QAAction.SetChangeConnectionString:
						this.HandleChangeConnectionString(e);
						break;

					case QAAction.RefreshObjectList:
						this.HandleRefreshObjectListAction(e);
						break;

					case QAAction.BringOwnerToFront:
						this.HandleBringOwnerToFrontAction(e);
						break;

					default:
						break;
				}
			}
		}
		#endregion

		#endregion
		#endregion
	}
}
