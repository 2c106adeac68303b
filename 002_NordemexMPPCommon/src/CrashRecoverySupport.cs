using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// The shapes the crash recovery of the workbench (RecoveryManager) and the editor windows share:
	/// what a window registers, what it hands over at each checkpoint and what is found again at start.
	/// </summary>
	public static class CrashRecoverySupport
	{
		public enum WindowType
		{
			NA,
			QueryAnalyzer,
			EditUDX,
			EditDDL,
			DDLEditor = EditDDL,
		}

		/// <summary>Fills the data of a window's unsaved work; called from the checkpoint thread.</summary>
		public delegate void GetModifiedDataDelegate(ModifiedWindowsData data);

		/// <summary>Tells a window its work handed over at a checkpoint is stored.</summary>
		public delegate void DataRecoverySavedDelegate(ModifiedWindowsData data);

		/// <summary>Raised by code that cannot call RecoveryManager to drop a window's recovery files (sender: the window).</summary>
		public static event EventHandler WindowRemoved;

		/// <summary>Raised by code that cannot call RecoveryManager to register a UDX designer.</summary>
		public static event EventHandler<UDXWindowAddedEventArgs> UDXWindowAdded;

		public class UDXWindowAddedEventArgs : EventArgs
		{
			public object Tag { get; set; }
			public string ConnectionString { get; set; }
			public GetModifiedDataDelegate GetModifiedQueriesDelegate { get; set; }
			public DataRecoverySavedDelegate QueriesSavedDelegate { get; set; }
		}

		/// <summary>A window registered for checkpoints.</summary>
		public class WindowData
		{
			public object tag;
			public string connectionString;
			public string solutionName;
			public WindowType windowType;
			public GetModifiedDataDelegate getModifiedQueriesDelegate;
			public DataRecoverySavedDelegate queriesSavedDelegate;

			public WindowData(object tag, string connectionString, string solutionName, WindowType windowType,
				GetModifiedDataDelegate getModifiedQueriesDelegate, DataRecoverySavedDelegate queriesSavedDelegate)
			{
				this.tag = tag;
				this.connectionString = connectionString;
				this.solutionName = solutionName;
				this.windowType = windowType;
				this.getModifiedQueriesDelegate = getModifiedQueriesDelegate;
				this.queriesSavedDelegate = queriesSavedDelegate;
			}
		}

		/// <summary>One modified item of a window (a query tab, a UDX or a schema) and its text to store.</summary>
		public class ModifiedWindowData
		{
			public object queryTag;
			public string savedData;
			public string fileName;
			public WindowType windowType;
			public string tabCaption;
			public bool isSP;
			public bool isView;
			public int imageIndex;

			public ModifiedWindowData(object queryTag, string savedData, string fileName, WindowType windowType,
				string tabCaption, bool isSP, bool isView, int imageIndex)
			{
				this.queryTag = queryTag;
				this.savedData = savedData;
				this.fileName = fileName;
				this.windowType = windowType;
				this.tabCaption = tabCaption;
				this.isSP = isSP;
				this.isView = isView;
				this.imageIndex = imageIndex;
			}
		}

		/// <summary>What a window hands over at a checkpoint: its connection, solution and modified items.</summary>
		public class ModifiedWindowsData : List<ModifiedWindowData>
		{
			public string ConnectionString { get; set; } = string.Empty;
			public string SolutionName { get; set; } = string.Empty;
		}

		/// <summary>A window found with unsaved work at start; each kind parses its own stored items.</summary>
		public abstract class WindowToRecoverBase
		{
			protected WindowToRecoverBase(string connectionString, WindowType windowType)
			{
				ConnectionString = connectionString;
				WindowType = windowType;
			}

			public string ConnectionString { get; private set; }
			public WindowType WindowType { get; private set; }
			public abstract bool HasData { get; }
			public abstract void AddSavedData(string data);
		}
	}
}
