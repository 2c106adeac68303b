/*
 * Wraps a ZIP, GZip or BZip2 archive as an import source. LoadFile picks the archive type from the
 * extension and lists the entries. Setting SourceName extracts the chosen entry to a temp file and
 * builds an inner handler for it: delimited, fixed-width, or Excel through OpenDocument. Page,
 * range, column and preview calls are then passed on to that handler. CSV and fixed-width entries
 * are cut off at about 1 MiB, and GetEnumerator later either streams from the archive or extracts
 * the whole entry first. LoadFile must run before SourceName is set, because the setter checks its
 * entry list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace Nordemex.MPP.Common.Import
{
	public class CompressedContainer : ImportHelperBase
	{
		/// <summary>
		/// Inner handler for the extracted entry. It is null until an entry is selected and after
		/// disposal, and it is replaced each time SourceName is set.
		/// </summary>
		protected ImportHelperBase handler;

		internal CompressedContainer()
		{
			IsZIP = false;
			IsGZIP = false;
			IsBZIP = false;
		}

		/// <summary>
		/// The extension is lowercased before matching, so "DATA.ZIP" is treated as ZIP. An unknown
		/// extension or an archive with no entries throws before fileName is stored.
		/// </summary>
		internal override void LoadFile(string fileName)
		{
			string ext = Path.GetExtension(fileName);
			IsZIP = false;
			IsGZIP = false;
			IsBZIP = false;
			switch (ext.ToLower())
			{
				case ".zip":
					fileNames = FileArchiver.GetArchiveListing(fileName);
					IsZIP = true;
					break;
				case ".gz":
				case ".gzip":
					fileNames = FileArchiver.GetGZipFileList(fileName);
					IsGZIP = true;
					break;
				case ".bz2":
				case ".bzip2":
					fileNames = FileArchiver.GetBZipFileList(fileName);
					IsBZIP = true;
					break;
				default:
					throw new ApplicationException(string.Format("Unable to determine compression type from file extension '{0}'", ext));
			}
			if (fileNames == null || fileNames.Count == 0)
				throw new ApplicationException("The file does not contain files");

			this.fileName = fileName;

			// A single entry is selected automatically. The setter assigns base.SourceName before
			// it checks the child type and extracts, so if anything in it throws, the catch clears
			// the name and the archive stays loaded with nothing selected.
			if(fileNames.Count==1)
			{
				try
				{
					SourceName = fileNames[0];
				}
				catch
				{
					base.SourceName = string.Empty;
				}
			}
		}

		public bool IsZIP { get; private set; }
		public bool IsGZIP { get; private set; }
		public bool IsBZIP { get; private set; }

		/// <summary>
		/// Adds MultiSource to the inner handler's capabilities once one exists, and to the base
		/// set before that.
		/// </summary>
		public override ImportCapabilities Capabilities
		{
			get
			{
				if (handler != null)
					return handler.Capabilities | ImportCapabilities.MultiSource;

				return base.Capabilities | ImportCapabilities.MultiSource;
			}
		}

		protected List<string> fileNames;
		private FileKind childFileKind;
		/// <summary>
		/// When the kind is Unknown it is guessed from the entry's extension, so "report.XLSX"
		/// gives Excel. The guess is not stored, and any other extension stays Unknown, which the
		/// SourceName setter rejects.
		/// </summary>
		public FileKind ChildFileKind
		{
			set { childFileKind = value; }
			get
			{
				if (childFileKind == FileKind.Unknown && !string.IsNullOrEmpty(SourceName))
				{
					// try to determine from extension
					string ext = Path.GetExtension(SourceName);
					switch (ext.ToLower())
					{
						case ".xls":
						case ".xlsx":
							return FileKind.Excel;
						case ".csv":
							return FileKind.CSV;
					}
				}
				return childFileKind;
			}
		}
		public override string SourceName
		{
			get
			{
				return base.SourceName;
			}
			set
			{
				// The name must equal an entry listed by LoadFile exactly, because List.Contains
				// uses case-sensitive string equality.
				if (!fileNames.Contains(value))
					throw new ApplicationException(string.Format("File `{0}` was not found in archive", value));
				base.SourceName = value;

				ImportHelperBase newHelper = null;

				bool extractWholeFile = true;

				// Excel entries get no helper here and no progress limit, so they are extracted
				// whole and opened through OpenDocument. CSV and fixed-width entries get a new
				// helper and the size-limited extraction.
				switch (ChildFileKind)
				{
					case FileKind.Excel:
						extractWholeFile = false;
						break;
					case FileKind.CSV:
						newHelper = new DelimitedFile();
						break;
					case FileKind.FixedWidth:
						newHelper = new FixedFile();
						break;
					default:
						throw new ApplicationException("Unable to determine the file type.");
				}

				// cleanup olf temp file if we have one.
				if (!string.IsNullOrEmpty(tempFileName))
				{
					FileUtils.DeleteFileSilent(tempFileName);
					tempFileName = string.Empty;
				}

				ProgressHandler progressHandler = null;
				long bytesExtracted = 0;
				extractedPartially = false;

				// The callback stops extraction once 1024*1024 bytes are processed. At Processed =
				// 1,048,576, ContinueRunning turns false and extractedPartially marks the temp
				// copy as truncated.
				if (extractWholeFile)
				{
					if (progressHandler == null)
					    progressHandler = delegate(object sender, ProgressEventArgs e)
					                          {
					                              bytesExtracted = e.Processed;
					                              e.ContinueRunning = e.Processed < 1024 * 1024;
					                              Utilities.Log.trace("Extract progress: {0} bytes, {1}%", e.Processed, e.PercentComplete);
					                              if (!e.ContinueRunning)
					                                  extractedPartially = true;
					                          };
				}
				Utilities.Log.trace("Extracted the file partially: {0}", extractedPartially);
				string extractedFileName = GetTempFileName();
				// GZip and BZip2 hold a single stream, so only the ZIP call needs the entry name.
				if (IsZIP)
					FileArchiver.ExtractZIPFile(fileName, value, extractedFileName, progressHandler);
				else if (IsGZIP)
					FileArchiver.ExtractGZIPFile(fileName, extractedFileName, progressHandler);
				else if (IsBZIP)
					FileArchiver.ExtractBZIPFile(fileName, extractedFileName, progressHandler);
				else
					throw new ApplicationException("Unable to process compressed file (unknown file type)");

				tempFileName = extractedFileName;
				tempFiles.Add(tempFileName);

				// The previous handler is disposed only after the new one has loaded. If loading
				// throws, the old handler stays in place.
				if (newHelper == null)
					// fallback ugliness
					newHelper = OpenDocument(tempFileName, FileKind.Excel);
				else
					newHelper.LoadFile(tempFileName);
				DisposeHandler();
				handler = newHelper;
			}
		}

		public override List<string> DataSourceNames
		{
			get { return this.fileNames; }
		}

		/// <summary>
		/// Guard used by the forwarding members, so they report a clear error instead of calling a
		/// handler that was never built.
		/// </summary>
		private void CheckSourceName()
		{
			if (string.IsNullOrEmpty(SourceName))
				throw new ApplicationException("The source file has not been selected");
		}

		public override Dictionary<int, string> PageNames
		{
			get 
			{
				CheckSourceName();
				return handler.PageNames; 
			}
		}

		public override object GetPage(int pageIndex)
		{
			CheckSourceName();
			return handler.GetPage(pageIndex);
		}

		public override List<FixedWidthFile.FieldInfo> FieldWidths
		{
			get { return handler.FieldWidths; }
			set { handler.FieldWidths = value; }
		}

		public override void GetPageRange(int tableIndex, int startRow, out int minRow, out int minColumn, out int maxRow, out int maxColumn)
		{
			CheckSourceName();
			handler.GetPageRange(tableIndex, startRow, out minRow, out minColumn, out maxRow, out maxColumn);
		}
		
		public override List<SchemaEntities.ColumnInfo> GetColumnsData(int pageIndex, DatabaseUtils.DataProviderType providerType, int startRow, int startColumn, int endRow, int endColumn, bool firstRowIsHeader, bool allVarchars)
		{
			CheckSourceName();
			return handler.GetColumnsData(pageIndex, providerType, startRow, startColumn, endRow, endColumn, firstRowIsHeader, allVarchars);
		}

		public override List<List<object>> GetPreviewData(int pageIndex, int startRow, int startColumn, int endRow, int endColumn)
		{
			CheckSourceName();
			return handler.GetPreviewData(pageIndex, startRow, startColumn, endRow, endColumn);
		}

		/// <summary>
		/// If the temp copy is truncated, the whole entry is re-extracted with no progress limit.
		/// The short copy is deleted, handler.FileName is repointed to the new file, and the flag
		/// is cleared so later calls reuse it. The stream size passed on is the size of the file on
		/// disk.
		/// </summary>
		private IEnumerable<List<object>> GetEnumeratorWithExtract(int pageIndex, int startRow, int startColumn, int endRow)
		{
			CheckSourceName();
			if (extractedPartially)
			{
				string extractedFileName = GetTempFileName();
				if (IsZIP)
					FileArchiver.ExtractZIPFile(fileName, SourceName, extractedFileName, null);
				else if (IsGZIP)
					FileArchiver.ExtractGZIPFile(fileName, extractedFileName, null);
				else if (IsBZIP)
					FileArchiver.ExtractBZIPFile(fileName, extractedFileName, null);
				else
					throw new ApplicationException("Unable to process compressed file (unknown file type)");
				
				if (!string.IsNullOrEmpty(tempFileName))
					FileUtils.DeleteFileSilent(tempFileName);

				handler.FileName = extractedFileName;
				tempFileName = extractedFileName;
				tempFiles.Add(tempFileName);
				extractedPartially = false;
			}
			long streamSize = FileUtils.GetFileSize(handler.FileName);
			return handler.GetEnumerator(pageIndex, startRow, startColumn, endRow, null, streamSize);
		}

		/// <summary>
		/// A caller-supplied documentStream is used as is, with streamSize -1. Otherwise a stream
		/// is opened from the archive. For GZip and BZip2 the underlying file stream is disposed
		/// when an INotifyOnEnumerated result raises Finished, and errors from that disposal are
		/// swallowed.
		/// </summary>
		private IEnumerable<List<object>> GetStreamingEnumerator(int pageIndex, int startRow, int startColumn, int endRow, Stream documentStream)
		{
			EventHandler disposeOnEnumerated = null;
			Stream fileStream = null;
			long streamSize = -1;

			if (documentStream == null)
			{
				CheckSourceName();
				if (IsZIP)
					FileArchiver.GetZIPFileStream(fileName, SourceName, out documentStream, out streamSize);
				else if (IsGZIP)
					FileArchiver.GetGZIPFileStream(fileName, out fileStream, out documentStream, out streamSize);
				else if (IsBZIP)
					FileArchiver.GetBZIPFileStream(fileName, out fileStream, out documentStream, out streamSize);
				else
					throw new ApplicationException("Unable to process compressed file (unknown file type)");
			}

			IEnumerable<List<object>> result = handler.GetEnumerator(pageIndex, startRow, startColumn, endRow, documentStream, streamSize);
			if (result is INotifyOnEnumerated && fileStream != null)
			{
				INotifyOnEnumerated db = (result as INotifyOnEnumerated);
				if (disposeOnEnumerated == null)
					disposeOnEnumerated = delegate
			        {
			            try
			            {
			                fileStream.Dispose();
			            } catch { }
			        };

				db.Finished += disposeOnEnumerated;
			}
			return result;
		}

		/// <summary>
		/// Streaming is chosen only while the temp copy is truncated and the handler supports
		/// StreamingEnum. Otherwise the entry is fully extracted and read from disk. The streamSize
		/// argument is not used on either path.
		/// </summary>
		public override IEnumerable<List<object>> GetEnumerator(int pageIndex, int startRow, int startColumn, int endRow, Stream documentStream, long streamSize)
		{
			if (extractedPartially && handler.HasCapabilities(ImportCapabilities.StreamingEnum))
				return GetStreamingEnumerator(pageIndex, startRow, startColumn, endRow, documentStream);
			return GetEnumeratorWithExtract(pageIndex, startRow, startColumn, endRow);
		}

		/// <summary>
		/// The field is cleared before Dispose, so handler is null even if Dispose throws.
		/// </summary>
		private void DisposeHandler()
		{
			if (handler != null)
			{
				IDisposable d = handler;
				handler = null;
				d.Dispose();
			}
		}

		public override void Dispose()
		{
			DisposeHandler();
			base.Dispose();
		}

		protected string fileName = string.Empty;
		protected string tempFileName = string.Empty;
		/// <summary>
		/// Starts true. Each SourceName assignment resets it to false, and it becomes true only
		/// when the progress callback stops an extraction early.
		/// </summary>
		protected bool extractedPartially = true;
	}
}
