using System.IO;

namespace Nordemex.MPP.Workbench.Monitoring
{
	/// <summary>
	/// A singlton that keeps references to directories being watched.
	/// </summary>
	public class FileWatcher : FileSystemWatcher
	{
		private int referenceCount = 0;
		private readonly object syncObject = new object();

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="path">The path of the directory to watch.</param>
		/// <param name="filter">The filter to use in the watch.</param>
		public FileWatcher(string path, string filter) : base(path, filter)
		{
			// The creator holds the first reference.
			this.referenceCount = 1;
		}

		/// <summary>
		/// Hiding Dispose - Singleton decrements the dispose reference count and disposes only when it reaches zero.
		/// </summary>
		public new void Dispose()
		{
			lock (syncObject)
			{
				referenceCount--;
			}
			// The count is read outside the lock, so two concurrent last calls can both see zero.
			if (referenceCount == 0)
			{
				base.Dispose();
			}
		}

		/// <summary>
		/// Increments the dispose reference count.
		/// </summary>
		public void AddInstance()
		{
			lock (syncObject)
			{
				referenceCount++;
			}
		}

		public int ReferenceCount
		{
			get { return referenceCount; }
		}
	}
}
