/*
 * Presents Amazon S3 through FileSystemBase: a path's first element names the bucket and the rest
 * is the object key, folders being key prefixes ending in '/', plus an empty marker object for
 * folders created here. Clients are cached per region, and each bucket operation first looks up
 * the bucket's region through the us-east-1 client. Listings page through ListObjectsV2 with
 * continuation tokens. Uploads are staged in a temporary file, optionally gzip-compressed, before
 * PutObject, and GetUploadStream wraps this in a temp-file stream that uploads when disposed.
 * AbortTransfer and the copy loop behind DownloadEntry and UploadEntry share one aborted flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;
using Nordemex.MPP.AWS.Config;
using Nordemex.MPP.Common;
using Nordemex.MPP.Net.Remote;

namespace Nordemex.MPP.AWS.S3
{
	/// <summary>
	/// Amazon S3 as a file system: the first path element is the bucket, the rest the object key;
	/// "folders" are the key prefixes up to a '/'. Runs on the AWS SDK's S3 client.
	/// </summary>
	public class S3FileSystem : FileSystemBase
	{
		/// <summary>
		/// Supplies the keys for every client and for GetCredentials.
		/// </summary>
		private readonly AWSCredentialsInfo credentials;
		/// <summary>
		/// Keyed by region system name such as "eu-west-1"; filled lazily by Client and emptied by
		/// Disconnect.
		/// </summary>
		private readonly Dictionary<string, AmazonS3Client> clients = new Dictionary<string, AmazonS3Client>();
		/// <summary>
		/// Set by AbortTransfer, read and reset by Copy.
		/// </summary>
		private bool aborted;

		public S3FileSystem(AWSCredentialsInfo credentials)
			: base(Nordemex.MPP.AWS.Config.Config.AmazonS3Host, 443, credentials.AccessKey, credentials.PrivateKey)
		{
			this.credentials = credentials;
			IsLocal = false;
			// The root has an empty name, so MakePath leaves it out and paths start with the
			// bucket.
			RootEntry = new FSEntry { Name = string.Empty, IsDirectory = true, Type = FSEntry.FSItemType.Directory };
		}

		public override string FileSystemType { get { return "Amazon S3"; } }
		public override char[] InvalidPathChars { get { return new[] { '\\', '{', '}', '^', '`', '[', ']', '"', '<', '>', '#', '|', '~' }; } }
		public override char PathDelimiter { get { return '/'; } }
		public override bool IsCaseSensitive { get { return true; } }

		public override void Connect()
		{
			// Only builds the us-east-1 client; no request goes to S3 here, so wrong keys first
			// fail on a listing or transfer.
			Client(null);
			IsConnected = true;
		}

		public override void Disconnect()
		{
			// The next Client call creates fresh clients after this.
			foreach (AmazonS3Client c in clients.Values) c.Dispose();
			clients.Clear();
			IsConnected = false;
		}

		public override void Dispose() { Disconnect(); }

		/// <summary>The client for the bucket's region (us-east-1 for listing the buckets).</summary>
		private AmazonS3Client Client(string bucket)
		{
			// Also the region for a null bucket, used to list and create buckets.
			string region = RegionEndpoint.USEast1.SystemName;
			if (!string.IsNullOrEmpty(bucket))
			{
				// Each call with a bucket sends a GetBucketLocation request; only the clients are
				// cached, not the locations. An empty location means us-east-1, and the legacy
				// "EU" value maps to eu-west-1.
				string location = Client(null).GetBucketLocation(bucket).Location;
				if (!string.IsNullOrEmpty(location)) region = location == "EU" ? "eu-west-1" : location;
			}
			AmazonS3Client c;
			if (!clients.TryGetValue(region, out c))
				clients[region] = c = new AmazonS3Client(credentials.AccessKey, credentials.PrivateKey, RegionEndpoint.GetBySystemName(region));
			return c;
		}

		private void Split(string path, out string bucket, out string key)
		{
			// "/logs//2020/a.csv" gives bucket "logs" and key "2020/a.csv"; empty segments are
			// dropped, so leading, trailing or doubled slashes do not matter.
			List<string> parts = SplitPath(path);
			bucket = parts.Count > 0 ? parts[0] : string.Empty;
			key = string.Join("/", parts.Skip(1));
		}

		public override string MakePath(FSEntryList path)
		{
			// Empty names such as the root's are skipped, so root, bucket and file join to
			// "bucket/file".
			return string.Join("/", path.Select(e => e.Name).Where(n => !string.IsNullOrEmpty(n)));
		}

		public override List<string> SplitPath(string path)
		{
			return (path ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
		}

		public override bool GetTargetHost(IWin32Window parent, ref string server, ref ushort port, ref object tag)
		{
			server = Host;
			port = Port;
			return true;
		}

		public override bool GetCredentials(IWin32Window parent, string server, ushort port, bool isFirstCall, ref string userName, ref string password, ref bool rememberPassword, ref object tag)
		{
			userName = credentials.AccessKey;
			password = credentials.PrivateKey;
			rememberPassword = credentials.RememberPassword;
			// Returns true only when both keys are present.
			return !string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password);
		}

		/// <summary>The buckets these credentials may see.</summary>
		public FSEntryList GetBuckets()
		{
			// Buckets appear as directories and disks; S3 gives only a creation date, used for
			// both timestamps.
			return new FSEntryList(Client(null).ListBuckets().Buckets.Select(b => new FSEntry
			{
				Name = b.BucketName, IsDirectory = true, IsDisk = true, Type = FSEntry.FSItemType.Directory, Created = b.CreationDate, Modified = b.CreationDate
			}));
		}

		private static FSEntry FileEntry(S3Object o)
		{
			// The name is the part after the last '/': "2020/a.csv" becomes "a.csv".
			return new FSEntry { Name = o.Key.Substring(o.Key.TrimEnd('/').LastIndexOf('/') + 1), IsFile = true, Type = FSEntry.FSItemType.RegularFile, Size = o.Size, Modified = o.LastModified };
		}

		/// <summary>Lists the keys under the prefix; recursive listings nest the entries of each folder.</summary>
		public override FSEntryList GetEntries(string path, bool recurseIntoDirs, out bool recursedIntoDirs)
		{
			// Recursion is done here whenever asked, so the request is echoed back.
			recursedIntoDirs = recurseIntoDirs;
			string bucket, key;
			Split(path, out bucket, out key);
			// An empty bucket part means the root, whose entries are the buckets.
			if (bucket.Length == 0)
				return GetBuckets();
			FSEntryList res = new FSEntryList();
			// With Delimiter "/" S3 returns only the keys directly under the prefix and groups
			// deeper keys into CommonPrefixes, which become the directories; an empty key lists
			// the bucket root with no prefix.
			ListObjectsV2Request req = new ListObjectsV2Request { BucketName = bucket, Prefix = key.Length == 0 ? null : key + "/", Delimiter = "/" };
			AmazonS3Client c = Client(bucket);
			ListObjectsV2Response resp;
			do
			{
				resp = c.ListObjectsV2(req);
				foreach (string prefix in resp.CommonPrefixes)
				{
					// A common prefix like "2020/07/" gets the name "07".
					FSEntry dir = new FSEntry { Name = prefix.TrimEnd('/').Substring(prefix.TrimEnd('/').LastIndexOf('/') + 1), IsDirectory = true, Type = FSEntry.FSItemType.Directory };
					if (recurseIntoDirs)
					{
						bool r;
						// prefix is already the full key, so bucket plus prefix addresses the
						// subfolder.
						dir.Subitems = GetEntries(CombinePath(bucket, prefix), true, out r);
					}
					res.Add(dir);
				}
				// Skips the folder's own marker object, whose key equals the prefix, as
				// CreateDirectory writes it.
				res.AddRange(resp.S3Objects.Where(o => o.Key != req.Prefix).Select(FileEntry));
				// Pages are chained by the continuation token until IsTruncated is false.
				req.ContinuationToken = resp.NextContinuationToken;
			} while (resp.IsTruncated);
			return res;
		}

		public override void AbortTransfer(object client, FSOperation operation)
		{
			// Stops a running Copy at its next block.
			aborted = true;
		}

		/// <summary>Copies the stream to the target, reporting progress and stopping when aborted.</summary>
		private void Copy(Stream from, Stream to, long total, string localPath, string remotePath, TransferProgressHandler progress, FSOperation operation)
		{
			// Reset at the start, so an abort only affects a copy already in progress.
			aborted = false;
			byte[] buf = new byte[81920];
			long done = 0;
			int n;
			DateTime start = DateTime.Now;
			while ((n = from.Read(buf, 0, buf.Length)) > 0)
			{
				// Checked after each read, so the block just read is dropped and the target stays
				// partly written when the exception leaves.
				if (aborted || (operation != null && operation.Aborted))
					throw new FSOperation.OperationAbortedException();
				to.Write(buf, 0, n);
				done += n;
				if (progress != null)
				{
					// The rate is bytes so far over elapsed seconds, floored at 1 ms to avoid
					// dividing by zero: 4 MB after 2 s gives 2 MB/s. Percent is 0 when the total
					// is 0 or less.
					double secs = Math.Max((DateTime.Now - start).TotalSeconds, 0.001);
					progress(this, new TransferProgressEventArgs((long)(done / secs), total, done, false, localPath, total > 0 ? 100.0 * done / total : 0, remotePath, 1, 0, operation));
				}
			}
		}

		public override void DownloadEntry(string remotePath, Stream stream, long remoteOffset, TransferProgressHandler progress, FSOperation operation)
		{
			string bucket, key;
			Split(remotePath, out bucket, out key);
			GetObjectRequest req = new GetObjectRequest { BucketName = bucket, Key = key };
			// A positive offset resumes from that byte to the end of the object; ContentLength is
			// then the length of the remaining range.
			if (remoteOffset > 0) req.ByteRange = new ByteRange(remoteOffset, long.MaxValue);
			using (GetObjectResponse resp = Client(bucket).GetObject(req))
			{
				Copy(resp.ResponseStream, stream, resp.ContentLength, null, remotePath, progress, operation);
				// A final event flagged complete at 100 percent once the copy ends.
				if (progress != null)
					progress(this, new TransferProgressEventArgs(0, resp.ContentLength, resp.ContentLength, true, null, 100, remotePath, 1, 1, operation));
			}
		}

		public override void DownloadEntries(string remotePath, FSEntry remoteEntry, string localPath, ExistingFileActionHandler onExistingFileAction, bool recursive, TransferProgressHandler fileProgress, TransferProgressHandler batchProgress, FSOperation operation, DisposableObjectDictionary state)
		{
			bool r;
			// A file entry is downloaded alone into localPath; otherwise the folder's direct
			// entries are listed and subfolders are handled by the recursion below.
			FSEntryList entries = remoteEntry != null && remoteEntry.IsFile ? new FSEntryList { remoteEntry } : GetEntries(remotePath, false, out r);
			string remoteDir = remoteEntry != null && remoteEntry.IsFile ? GetParentPath(remotePath) : remotePath;
			// Creates the local folder and any missing parents; an existing one is kept.
			Directory.CreateDirectory(localPath);
			int count = 0;
			foreach (FSEntry e in entries)
			{
				string remote = CombinePath(remoteDir, e.Name), local = Path.Combine(localPath, e.Name);
				if (e.IsDirectory)
				{
					if (recursive)
						DownloadEntries(remote, e, local, onExistingFileAction, true, fileProgress, batchProgress, operation, state);
					continue;
				}
				// The handler is asked only when a local file is in the way, with Overwrite
				// offered as default; without a handler File.Create overwrites it.
				if (File.Exists(local) && onExistingFileAction != null)
				{
					FileInfo fi = new FileInfo(local);
					ExistingFileActionEventArgs a = new ExistingFileActionEventArgs(e.Size, e.Modified, remote, e.Name,
						ExistingFilesAction.Skip | ExistingFilesAction.Overwrite | ExistingFilesAction.Abort, ExistingFilesAction.Overwrite,
						fi.Length, fi.LastWriteTime, local, fi.Name);
					onExistingFileAction(this, a);
					if (a.Action == ExistingFilesAction.Abort) throw new FSOperation.OperationAbortedException();
					if (a.Action == ExistingFilesAction.Skip) continue;
				}
				using (FileStream fs = File.Create(local))
					DownloadEntry(remote, fs, 0, fileProgress, operation);
				count++;
				// Percent counts downloaded files against all listed entries: the third of four
				// gives 75.
				if (batchProgress != null)
					batchProgress(this, new TransferProgressEventArgs(0, 0, 0, count == entries.Count, local, 100.0 * count / entries.Count, remote, entries.Count, count, operation));
			}
		}

		public override Stream GetDownloadStream(string remotePath, FSOperation operation, DisposableObjectDictionary state)
		{
			string bucket, key;
			Split(remotePath, out bucket, out key);
			// The caller owns the returned stream and must dispose it.
			return Client(bucket).GetObject(bucket, key).ResponseStream;
		}

		/// <summary>
		/// Puts the stream as the object at remotePath. The data goes through a temporary file first
		/// (S3 needs the length up front), gzip-compressed when state holds FSCompression = gzip; an
		/// existing object is replaced, skipped or the upload aborted as onExistingFileAction says.
		/// </summary>
		public override FSEntry UploadEntry(string remotePath, string rootPath, Stream stream, long remoteOffset, TransferProgressHandler progress, FSOperation operation, out FSEntry newFolder, DisposableObjectDictionary state, ExistingFileActionHandler onExistingFileAction, string localName, string localPath, long localSize, DateTime localModified)
		{
			newFolder = null;
			string bucket, key;
			Split(remotePath, out bucket, out key);
			AmazonS3Client c = Client(bucket);
			// A HEAD request; null when the object does not exist.
			GetObjectMetadataResponse existing = Metadata(c, bucket, key);
			if (existing != null && onExistingFileAction != null)
			{
				ExistingFileActionEventArgs a = new ExistingFileActionEventArgs(localSize, localModified, localPath, localName,
					ExistingFilesAction.Skip | ExistingFilesAction.Overwrite | ExistingFilesAction.Abort, ExistingFilesAction.Overwrite,
					existing.ContentLength, existing.LastModified, remotePath, key.Substring(key.LastIndexOf('/') + 1));
				onExistingFileAction(this, a);
				if (a.Action == ExistingFilesAction.Abort) throw new FSOperation.OperationAbortedException();
				// Skip returns null instead of an entry.
				if (a.Action == ExistingFilesAction.Skip) return null;
			}
			object compression;
			// Compression applies only when state maps ParamCompression to a string equal to
			// CompressionGzip, ignoring case; the key stays unchanged.
			bool gzip = state != null && state.TryGetValue(ParamCompression, out compression) && string.Equals(compression as string, CompressionGzip, StringComparison.OrdinalIgnoreCase);
			string temp = Path.GetTempFileName();
			try
			{
				// Both usings end before PutObject, so the GZipStream has written its trailer and
				// the file is closed and complete when the SDK reads it.
				using (FileStream fs = File.Create(temp))
				using (Stream target = gzip ? (Stream)new GZipStream(fs, CompressionMode.Compress) : fs)
					Copy(stream, target, localSize, localPath, remotePath, progress, operation);
				// The staging copy reports progress with localSize as total; the put then reports
				// again from 0 with the SDK's byte counts.
				PutObjectRequest req = new PutObjectRequest { BucketName = bucket, Key = key, FilePath = temp };
				req.StreamTransferProgress += (s, e) =>
				{
					if (progress != null)
						progress(this, new TransferProgressEventArgs(0, e.TotalBytes, e.TransferredBytes, e.TransferredBytes == e.TotalBytes, localPath, e.PercentDone, remotePath, 1, e.TransferredBytes == e.TotalBytes ? 1 : 0, operation));
				};
				c.PutObject(req);
				// Size is the temp file's length, so the compressed size when gzip was used.
				return new FSEntry { Name = key.Substring(key.LastIndexOf('/') + 1), IsFile = true, Type = FSEntry.FSItemType.RegularFile, Size = new FileInfo(temp).Length, Modified = DateTime.Now };
			}
			finally
			{
				// The temp file is removed even when the copy is aborted or the put fails.
				File.Delete(temp);
			}
		}

		/// <summary>A stream whose data becomes the object at remotePath when it is closed.</summary>
		public override Stream GetUploadStream(string remotePath, string rootPath, string localName, string localPath, FSOperation operation, out FSEntry newFolder, DisposableObjectDictionary state, ExistingFileActionHandler onExistingFileAction, long localSize, DateTime localModified)
		{
			newFolder = null;
			// Nothing is sent until the returned stream is disposed.
			return new UploadStream(this, remotePath, rootPath, localName, localPath, operation, state, onExistingFileAction, localSize, localModified);
		}

		private class UploadStream : FileStream
		{
			private readonly Action<Stream> upload;
			private bool done;

			/// <summary>
			/// A temp file opened with DeleteOnClose, so base.Dispose removes it after the upload.
			/// </summary>
			public UploadStream(S3FileSystem fs, string remotePath, string rootPath, string localName, string localPath, FSOperation operation, DisposableObjectDictionary state, ExistingFileActionHandler onExisting, long localSize, DateTime localModified)
				: base(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite, FileShare.None, 81920, FileOptions.DeleteOnClose)
			{
				FSEntry folder;
				// The size passed is the stream's Length when upload runs, i.e. every byte written
				// to it.
				upload = s => fs.UploadEntry(remotePath, rootPath, s, 0, null, operation, out folder, state, onExisting, localName, localPath, s.Length, localModified);
			}

			protected override void Dispose(bool disposing)
			{
				// done keeps a second Dispose from uploading again; the finalizer path (disposing
				// false) does not upload.
				if (disposing && !done)
				{
					done = true;
					// Flushes buffered writes to disk and rewinds, so UploadEntry copies the data
					// from the start.
					Flush();
					Position = 0;
					upload(this);
				}
				base.Dispose(disposing);
			}
		}

		private static GetObjectMetadataResponse Metadata(AmazonS3Client c, string bucket, string key)
		{
			// Only a 404 counts as absent; other S3 errors propagate.
			try { return c.GetObjectMetadata(bucket, key); }
			catch (AmazonS3Exception ex) when (ex.StatusCode == HttpStatusCode.NotFound) { return null; }
		}

		/// <summary>
		/// Lazily yields every object under the prefix with no delimiter, so all nesting levels; a
		/// null prefix covers the whole bucket.
		/// </summary>
		private IEnumerable<S3Object> Objects(string bucket, string prefix)
		{
			ListObjectsV2Request req = new ListObjectsV2Request { BucketName = bucket, Prefix = prefix };
			ListObjectsV2Response resp;
			do
			{
				resp = Client(bucket).ListObjectsV2(req);
				foreach (S3Object o in resp.S3Objects) yield return o;
				req.ContinuationToken = resp.NextContinuationToken;
			} while (resp.IsTruncated);
		}

		public override bool DirectoryExists(string folderName)
		{
			string bucket, key;
			Split(folderName, out bucket, out key);
			// A bucket-level path exists when a bucket of that exact, case-sensitive name is
			// listed.
			if (key.Length == 0)
				return GetBuckets().Any(b => b.Name == bucket);
			// A folder exists when at least one object, possibly just its marker, has the key
			// prefix; Any stops after the first object.
			return Objects(bucket, key + "/").Any();
		}

		public override bool FileExists(string fileName)
		{
			string bucket, key;
			Split(fileName, out bucket, out key);
			// A bare bucket with an empty key is never a file.
			return key.Length > 0 && Metadata(Client(bucket), bucket, key) != null;
		}

		public override FSEntry CreateDirectory(string parentPath, string folderName)
		{
			return CreateDirectory(parentPath, folderName, null);
		}

		/// <summary>A folder at the root is a new bucket; below it, an empty object named "prefix/".</summary>
		public override FSEntry CreateDirectory(string parentPath, string folderName, DisposableObjectDictionary state)
		{
			string bucket, key;
			Split(CombinePath(parentPath, folderName), out bucket, out key);
			// At the root a new bucket is created through the us-east-1 client; below it an empty
			// object whose key ends in '/' makes the folder appear as a common prefix while it
			// holds no files.
			if (key.Length == 0)
				Client(null).PutBucket(bucket);
			else
				Client(bucket).PutObject(new PutObjectRequest { BucketName = bucket, Key = key + "/", ContentBody = string.Empty });
			return new FSEntry { Name = folderName, IsDirectory = true, Type = FSEntry.FSItemType.Directory, Created = DateTime.Now, Modified = DateTime.Now };
		}

		public override void RemoveFile(string fileName)
		{
			string bucket, key;
			Split(fileName, out bucket, out key);
			Client(bucket).DeleteObject(bucket, key);
		}

		/// <summary>Deletes every object under the folder; a bucket is then deleted itself.</summary>
		public override void RemoveDirectory(string folderName)
		{
			string bucket, key;
			Split(folderName, out bucket, out key);
			AmazonS3Client c = Client(bucket);
			// ToList takes the whole listing before deleting, so the deletes do not disturb
			// paging; a null prefix covers the whole bucket, which must be empty before
			// DeleteBucket.
			foreach (S3Object o in Objects(bucket, key.Length == 0 ? null : key + "/").ToList())
				c.DeleteObject(bucket, o.Key);
			if (key.Length == 0)
				c.DeleteBucket(bucket);
		}

		public override FSEntry RenameFile(string oldName, string newName)
		{
			string bucket, key, newBucket, newKey;
			Split(oldName, out bucket, out key);
			Split(newName, out newBucket, out newKey);
			AmazonS3Client c = Client(bucket);
			// S3 has no rename: the object is copied to the new key through the source bucket's
			// client, then the original is deleted.
			c.CopyObject(bucket, key, newBucket, newKey);
			c.DeleteObject(bucket, key);
			// The size comes from the new object, or 0 when it cannot be found.
			GetObjectMetadataResponse m = Metadata(Client(newBucket), newBucket, newKey);
			return new FSEntry { Name = newKey.Substring(newKey.LastIndexOf('/') + 1), IsFile = true, Type = FSEntry.FSItemType.RegularFile, Size = m == null ? 0 : m.ContentLength, Modified = DateTime.Now };
		}

		/// <summary>Moves each object under the old prefix to the new one.</summary>
		public override FSEntry RenameDirectory(string oldName, string newName)
		{
			string bucket, key, newBucket, newKey;
			Split(oldName, out bucket, out key);
			Split(newName, out newBucket, out newKey);
			AmazonS3Client c = Client(bucket);
			foreach (S3Object o in Objects(bucket, key + "/").ToList())
			{
				// Replaces the old prefix in each key: with key "a/b", object "a/b/c.txt" and
				// newKey "x" the copy is "x/c.txt", and the marker "a/b/" becomes "x/".
				c.CopyObject(bucket, o.Key, newBucket, newKey + o.Key.Substring(key.Length));
				c.DeleteObject(bucket, o.Key);
			}
			return new FSEntry { Name = newKey.Substring(newKey.LastIndexOf('/') + 1), IsDirectory = true, Type = FSEntry.FSItemType.Directory, Modified = DateTime.Now };
		}
	}
}
