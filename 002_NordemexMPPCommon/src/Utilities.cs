/*
 * Provides static helpers for the application: factories that turn a connection string or provider
 * type into a data provider or schema helper, a lazily built shared logger, Win32 tree-view
 * message wrappers with managed fallbacks, and small UI and comparison helpers. The data-provider
 * factory tries a built-in switch first and then types registered at runtime; schema helpers come
 * only from registration, so RegisterSchemaHelper must run for a type before CreateSchemaHelper
 * asks for it. When the native tree answers a message with 0, the tree helpers do the same work on
 * the managed TreeView and in a static handle-to-param map, so item params must be both written
 * and read through SetTreeNodeParam and GetTreeNodeParam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.Common
{
	public static class Utilities
	{
		/// <summary>
		/// Maps each provider type to its registered schema-helper class; CreateSchemaHelper builds
		/// helpers only from this map.
		/// </summary>
		private static Dictionary<DatabaseUtils.DataProviderType, Type> stdSchemaHelpers = new Dictionary<DatabaseUtils.DataProviderType, Type>();
		/// <summary>
		/// Maps provider types to provider classes registered at runtime; this map is consulted
		/// only for types the built-in switch in CreateDataProvider does not handle.
		/// </summary>
		private static Dictionary<DatabaseUtils.DataProviderType, Type> additionalProviders = new Dictionary<DatabaseUtils.DataProviderType, Type>();

		public static void RegisterSchemaHelper(DatabaseUtils.DataProviderType dbType,
															   Type type)
		{
			// The first registration for a provider type wins; later calls for the same type are
			// ignored without error.
			if (!stdSchemaHelpers.ContainsKey(dbType))
				stdSchemaHelpers[dbType] = type;
		}

		public static void RegisterDataProvider(DatabaseUtils.DataProviderType dbType,
															   Type type)
		{
			// Keeps the same first-wins rule; a registration for a type already handled in the
			// switch is never reached.
			if (!additionalProviders.ContainsKey(dbType))
				additionalProviders[dbType] = type;
		}

		/// <summary>
		/// Passes the shared Log, unlike the two-argument overload, whose log defaults to null.
		/// </summary>
		public static BaseDataProvider CreateDataProvider(string connectionString) { return CreateDataProvider(connectionString, Log); }

		public static BaseDataProvider CreateDataProvider(string connectionString, Logger log = null)
		{
			BaseDataProvider dataProvider = null;

			// Reads the provider type from the connection string alone, without creating any
			// connection at this point.
			DatabaseUtils.DataProviderType type = DatabaseUtils.GetDataProviderType(connectionString);

			dataProvider = CreateDataProvider(connectionString, log, type);

			return dataProvider;
		}

		public static BaseDataProvider CreateDataProvider(string connectionString, Logger log, DatabaseUtils.DataProviderType type)
		{
			BaseDataProvider dataProvider = null;

			// Maps each built-in type to one class, though several types share a class; for
			// example, GenericODBC and HiveODBC both get BaseODBCDataProvider.
			switch (type)
			{
				case DatabaseUtils.DataProviderType.NetezzaOleDb:
					dataProvider = new NZOleDBDataProvider(connectionString, log);
					break;

				case DatabaseUtils.DataProviderType.NetezzaODBC:
					dataProvider = new NZODBCDataProvider(connectionString, log);
					break;

				case DatabaseUtils.DataProviderType.GreenplumODBC:
					dataProvider = new GreenplumODBCDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.GreenplumOleDb:
					dataProvider = new GreenplumOleDBDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.GreenplumNative:
					dataProvider = new GreenplumDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.CompositeODBC:
					dataProvider = new CompositeDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.SqlServerNative:
					dataProvider = new MSSQLDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.TeradataNative:
					dataProvider = new TeradataDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.HUGEdataUsingMySql:
					dataProvider = new HUGEdataMySqlDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL:
					dataProvider = new HUGEdataMSSQLDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.MySqlNative:
					dataProvider = new MySQLDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.ParAccelODBC:
					dataProvider = new PAODBCDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.ParAccelNative:
					dataProvider = new PADataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.PostgreSQLNative:
					dataProvider = new PostgreSQLDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.GenericODBC:
					dataProvider = new BaseODBCDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.GenericOleDb:
					dataProvider = new BaseOleDBDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.Redshift:
					dataProvider = new PostgreSQLDataProvider(connectionString, log);
					break;
				case DatabaseUtils.DataProviderType.HiveODBC:
					dataProvider = new BaseODBCDataProvider(connectionString, log);
					break;
				default:
					Type dataProviderType = null;

					// A registered class needs a public constructor taking (string, Logger), and
					// it receives the connection string and the log in that order.
					if (additionalProviders.TryGetValue(type, out dataProviderType))
					{
						var construtor = dataProviderType.GetConstructor(new Type[] { typeof(string), typeof(Logger) });
						dataProvider = (BaseDataProvider)construtor.Invoke(new object[] { connectionString, log });
					}

					break;
			}


			// Reached with null for an unregistered type, so unknown types fail with
			// ApplicationException rather than returning null.
			if (dataProvider == null)
				throw new ApplicationException(string.Format("Data provider of type `{0}` is not supported at the moment.", type));

			return dataProvider;
		}

		/// <summary>
		/// Builds a helper from the type alone and leaves it with an empty connection string; the
		/// string-taking overload sets the real one afterwards.
		/// </summary>
		public static ISchemaHelper CreateSchemaHelper(DatabaseUtils.DataProviderType providerType)
		{
			ISchemaHelper schemaHelper = null;
			Type schemaHelperType = null;
			System.Reflection.ConstructorInfo constructor = null;
			switch (providerType)
			{
				case DatabaseUtils.DataProviderType.NetezzaOleDb:
				case DatabaseUtils.DataProviderType.NetezzaODBC:
				case DatabaseUtils.DataProviderType.CompositeODBC:
				case DatabaseUtils.DataProviderType.SqlServerNative:
				case DatabaseUtils.DataProviderType.GreenplumODBC:
				case DatabaseUtils.DataProviderType.GreenplumOleDb:
				case DatabaseUtils.DataProviderType.GreenplumNative:
				case DatabaseUtils.DataProviderType.MySqlNative:
				case DatabaseUtils.DataProviderType.TeradataNative:
				case DatabaseUtils.DataProviderType.PostgreSQLNative:
				case DatabaseUtils.DataProviderType.Facebook:
				case DatabaseUtils.DataProviderType.HUGEdataUsingMySql:
				case DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL:
				case DatabaseUtils.DataProviderType.ParAccelODBC:
				case DatabaseUtils.DataProviderType.GenericODBC:
				case DatabaseUtils.DataProviderType.GenericOleDb:
				case DatabaseUtils.DataProviderType.Redshift:
				case DatabaseUtils.DataProviderType.ParAccelNative:
				case DatabaseUtils.DataProviderType.HiveODBC:
				case DatabaseUtils.DataProviderType.HiveNative:
					// The type must have been registered with RegisterSchemaHelper, or the
					// dictionary lookup throws KeyNotFoundException; the registered class also
					// needs a public parameterless constructor.
					schemaHelperType = stdSchemaHelpers[providerType];
					constructor = schemaHelperType.GetConstructor(new Type[0]);
					schemaHelper = (ISchemaHelper)constructor.Invoke(new object[0]);
					break;
				default:
					// Any type outside the list above ends here, including one added only through
					// RegisterDataProvider.
					throw new ApplicationException(string.Format("Data provider of type `{0}` is not supported at the moment.", providerType));
			}

			schemaHelper.ConnectionString = string.Empty;
			return schemaHelper;
		}

		public static ISchemaHelper CreateSchemaHelper(string connectionString)
		{
			DatabaseUtils.DataProviderType providerType = DatabaseUtils.GetDataProviderType(connectionString);
			return CreateSchemaHelper(connectionString, providerType);
		}


		public static ISchemaHelper CreateSchemaHelper(string connectionString, DatabaseUtils.DataProviderType type)
		{
			// Probes generic connections: a provider is created and disposed by the using block
			// just to read cached metadata, and a known provider type found there replaces the
			// generic one so that a matching helper is built.
			if (type == DatabaseUtils.DataProviderType.GenericODBC || type == DatabaseUtils.DataProviderType.GenericOleDb)
			{
				using (BaseDataProvider dataProvider = CreateDataProvider(connectionString, Log))
				{
					var cache = OleDbODBCCacheManager.Get(dataProvider);
					if (cache.MetaData != null)
					{
						var providerType = cache.MetaData.KnownProviderType;
						if (providerType != DatabaseUtils.DataProviderType.None)
						{
							type = providerType;
						}
					}
				}
			}

			ISchemaHelper schemaHelper = CreateSchemaHelper(type);
			if (schemaHelper != null)
			{
				// For a native connection, the ServerVersion flags are checked in the order below,
				// and the first one that is true picks a more specific helper.
				if(type == DatabaseUtils.DataProviderType.PostgreSQLNative)
				{
					schemaHelper.ConnectionString = connectionString;
					ISchemaHelper detectedSchemaHelper = null;
					try
					{
						if (schemaHelper.ServerVersion.IsRedshift)
						{
							detectedSchemaHelper = CreateSchemaHelper(DatabaseUtils.DataProviderType.Redshift);

						}
						else if (schemaHelper.ServerVersion.IsParAccel)
						{
							detectedSchemaHelper = CreateSchemaHelper(DatabaseUtils.DataProviderType.ParAccelNative);
						}
                        else if (schemaHelper.ServerVersion.IsGreenplum)
                        {
                            detectedSchemaHelper = CreateSchemaHelper(DatabaseUtils.DataProviderType.GreenplumNative);
                        }
					}
					catch (Exception e)
					{
						// Any failure while probing is logged, and the generic helper is kept.
						Log.error(e);
						detectedSchemaHelper = null;
					}

					if (detectedSchemaHelper != null)
					{
						// The replaced helper is disposed, with errors logged, before the detected
						// one takes its place.
						SafeDispose(schemaHelper, true);
						schemaHelper = detectedSchemaHelper;
					}
				}
				// Runs for every returned helper, replacing the empty string that the type-only
				// overload set.
				schemaHelper.ConnectionString = connectionString;
			}

			return schemaHelper;
		}


		/// <summary>
		/// Guards the one-time creation of log.
		/// </summary>
		private static object SyncObject = new object();
		private static Logger log = null;


		/// <summary>
		/// Uses double-checked locking: the unlocked test skips the lock once a logger exists, and
		/// the locked test stops two threads from both creating one.
		/// </summary>
		public static Logger Log
		{
			get
			{
				if (log == null)
				{

					lock (SyncObject)
					{
						if (log == null)
						{
							try
							{
								// Example: a target system of Netezza gives
								// NordemexNetezzaWorkbench.log.
								string logFileName = String.Format("Nordemex{0}Workbench.log", BaseConfig.TargetDBSystem);

								// If combining with the base directory throws, this bare file name
								// is kept, which is relative to the current directory.
								string realLogFileName = logFileName;

								try
								{
									realLogFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, logFileName);
								}
								catch
								{
								}

								try
								{
									// If current exec dir isn't writable, then move to %temp%
									if (!FileUtils.IsDirectoryWritable(AppDomain.CurrentDomain.BaseDirectory, true))
									{
										realLogFileName = Path.Combine(Path.GetTempPath(), logFileName);
									}
								}
								catch
								{
								}

								log = new Logger(realLogFileName, "MainApplication", string.Empty);
							}
							catch
							{
								// If the Logger constructor throws, a logger built from three
								// empty strings is used instead, so a failed first attempt still
								// leaves log non-null.
								if (log == null)
								{
									log = new Logger(String.Empty, String.Empty, String.Empty);
								}
							}
						}
					}
				}

				return log;
			}
		}


		#region Access to the treeview messages
		/// <summary>
		/// SendMessage blocks until the window has handled the message, while PostMessage only
		/// queues the message and returns.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("User32.dll")]
		public static extern uint SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		[System.Runtime.InteropServices.DllImport("User32.dll")]
		public static extern uint PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern uint RegisterWindowMessage(string lpString);

		/// <summary>
		/// Mirrors the Win32 MSG layout field by field so that PeekMessage can fill it directly.
		/// </summary>
		public struct PeekMessageMsg
		{
			public IntPtr handle;
			public uint msg;
			public IntPtr wParam;
			public IntPtr lParam;
			public uint time;
			public Point p;

			/// <summary>
			/// Joins the six fields with ", " for logging.
			/// </summary>
			public override string ToString()
			{
				return String.Concat(this.handle, ", ", this.msg, ", ", this.wParam, ", ", this.lParam, ", ", this.time, ", ", this.p);
			}
		}

		/// <summary>
		/// Returns nonzero when a message is available; wRemoveMsg takes the PM_ values declared
		/// below.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int PeekMessage(out PeekMessageMsg lpMsg, IntPtr window, uint wMsgFilterMin,
			uint wMsgFilterMax, uint wRemoveMsg);

        /// <summary>
        /// The comparer the tree calls: lParam1 and lParam2 are the two items' params, lParamSort
        /// is the value given as pSortHandle, and it returns a negative, zero or positive result.
        /// </summary>
        public delegate int CompareNodesDel(IntPtr lParam1, IntPtr lParam2, IntPtr lParamSort);


		/// <summary>
		/// Tree-view message numbers as in the Win32 headers, offset from TV_FIRST; for example,
		/// TVM_SORTCHILDREN is 4352 + 19 = 4371.
		/// </summary>
		const uint TV_FIRST = 4352;
		const uint TVM_SORTCHILDREN = (TV_FIRST + 19);
		const uint TVM_SORTCHILDRENCB = (TV_FIRST + 21);
		/// <summary>
		/// Mask bit telling the tree that only the lParam of a TVITEM is meant.
		/// </summary>
		const uint TVIF_PARAM = 0x0004;
		const uint TVM_GETITEMW = (TV_FIRST + 62);
		const uint TVM_SETITEMW = (TV_FIRST + 63);

		/// <summary>
		/// Follows the Win32 sort-callback block layout, with the delegate marshaled as a native
		/// function pointer.
		/// </summary>
		internal struct TVSORTCB
		{
			public IntPtr hParent;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]
			public CompareNodesDel lpfnCompare;
			public IntPtr lParam;
		}

		/// <summary>
		/// Follows the Win32 TVITEM layout; the field order must stay as it is because the struct
		/// is copied byte for byte into unmanaged memory.
		/// </summary>
		internal struct TVITEM
		{
			public uint mask;
			public IntPtr hItem;
			public uint state;
			public uint stateMask;
			public IntPtr pszText;
			public int cchTextMax;
			public int iImage;
			public int iSelectedImage;
			public int cChildren;
			public IntPtr lParam;
		}

		/// <summary>
		/// These are the wRemoveMsg values for PeekMessage; PM_NOYIELD is combined with one of the
		/// other two.
		/// </summary>
		public const uint PM_NOREMOVE = 0;
		public const uint PM_REMOVE = 1;
		public const uint PM_NOYIELD = 2;

		/// <summary>
		/// Sorts the children of hParentItem, by text when comparer is null and otherwise through
		/// the comparer; when the native control answers 0, a managed sort runs and 1 is returned,
		/// so the result is nonzero either way.
		/// </summary>
		public static uint Tree_SortChildren(IntPtr hTreeWnd, IntPtr hParentItem, bool recursive, CompareNodesDel comparer, IntPtr pSortHandle)
		{
			IntPtr extParam = IntPtr.Zero;
			#region Get the extended parameter for the message (recursive or not)
			// For the plain sort message, a wParam of 1 makes the tree sort every level below the
			// parent, not just its direct children.
			if (recursive) { extParam = new IntPtr(1); }
			#endregion

			#region Send the message using the simple SendMessage approach or our more complex implementation
			if (comparer == null)
			{
				uint sorted = SendMessage(hTreeWnd, TVM_SORTCHILDREN, extParam, hParentItem);
				// Mono's tree knows no such message and answers 0: the children are then sorted
				// here, by their text regardless of case as the message sorts them.
				if (sorted == 0)
				{
					SortChildrenManaged(hTreeWnd, hParentItem, recursive, (a, b) => StringComparer.CurrentCultureIgnoreCase.Compare(a.Text, b.Text));
					sorted = 1;
				}
				return sorted;
			}

			// The sort block is copied into unmanaged memory because the message carries a pointer
			// to it.
			TVSORTCB lpTVSortCb;
			lpTVSortCb.hParent = hParentItem;
			lpTVSortCb.lpfnCompare = comparer;
			lpTVSortCb.lParam = pSortHandle;

			IntPtr wParam = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(lpTVSortCb));
			System.Runtime.InteropServices.Marshal.StructureToPtr(lpTVSortCb, wParam, false);

			// SendMessage returns only after sorting has finished, so the block can be freed
			// straight afterwards.
			uint retVal = SendMessage(hTreeWnd, TVM_SORTCHILDRENCB, extParam, wParam);

			System.Runtime.InteropServices.Marshal.FreeHGlobal(wParam);

			// Mono's tree knows no such message either: the comparer is given the items' params here.
			if (retVal == 0)
			{
				// This managed fallback sorts only direct children, whatever recursive was, and
				// hands the comparer params read through GetTreeNodeParam, so values kept by
				// SetTreeNodeParam's fallback reach it too.
				SortChildrenManaged(hTreeWnd, hParentItem, false, (a, b) => comparer(GetTreeNodeParam(hTreeWnd, a.Handle), GetTreeNodeParam(hTreeWnd, b.Handle), pSortHandle));
				retVal = 1;
			}
			return retVal;
			#endregion
		}

		/// <summary>
		/// hTreeWnd must be the handle of a TreeView in this process, and hParentItem must be an
		/// item of that tree.
		/// </summary>
		static void SortChildrenManaged(IntPtr hTreeWnd, IntPtr hParentItem, bool recursive, Comparison<TreeNode> comparison)
		{
			TreeView tree = (TreeView)Control.FromHandle(hTreeWnd);
			// The selection is saved first because clearing and re-adding nodes can move it.
			TreeNode selected = tree.SelectedNode;
			SortNodes(TreeNode.FromHandle(tree, hParentItem).Nodes, recursive, Comparer<TreeNode>.Create(comparison));
			// Removing the selected node moved the selection.
			if (tree.SelectedNode != selected)
				tree.SelectedNode = selected;
		}

		static void SortNodes(TreeNodeCollection nodes, bool recursive, IComparer<TreeNode> comparer)
		{
			// OrderBy is a stable sort, so items that compare equal keep their order; the sorted
			// copy is taken before the collection is cleared.
			TreeNode[] children = nodes.Cast<TreeNode>().OrderBy(n => n, comparer).ToArray();
			nodes.Clear();
			nodes.AddRange(children);
			// Sorts each child's own children with the same comparer.
			if (recursive)
				foreach (TreeNode child in children)
					SortNodes(child.Nodes, true, comparer);
		}

		/// <summary>The items' params where the tree keeps none of its own (Mono's tree knows no item messages).</summary>
		static readonly Dictionary<IntPtr, IntPtr> treeNodeParams = new Dictionary<IntPtr, IntPtr>();

		/// <summary>
		/// Queues a text sort and returns at once; the result only says whether the message was
		/// posted, and no managed fallback runs if the tree ignores it.
		/// </summary>
		public static uint Tree_PostSortChildrenMessage(IntPtr hTreeWnd, IntPtr hParentItem, bool recursive)
		{
			IntPtr extParam = IntPtr.Zero;
			#region Get the extended parameter for the message (recursive or not)
			if (recursive) { extParam = new IntPtr(1); }
			#endregion

			return PostMessage(hTreeWnd, TVM_SORTCHILDREN, extParam, hParentItem);
		}

		/// <summary>
		/// Passes IntPtr.Zero as the sort value; the next overload also passes no comparer, giving
		/// a sort by text.
		/// </summary>
		public static uint Tree_SortChildren(IntPtr hTreeWnd, IntPtr hParentItem, bool recursive, CompareNodesDel comparer)
		{
			return Tree_SortChildren(hTreeWnd, hParentItem, recursive, comparer, IntPtr.Zero);
		}

		public static uint Tree_SortChildren(IntPtr hTreeWnd, IntPtr hParentItem, bool recursive = false)
		{
			return Tree_SortChildren(hTreeWnd, hParentItem, recursive, null);
		}

		/// <summary>
		/// Stores lParam on one item through TVM_SETITEMW; the int is widened to a pointer-sized
		/// value.
		/// </summary>
		public static uint SetTreeNodeParam(IntPtr hTreeWnd, IntPtr hTreeItem, int lParam)
		{
			TVITEM tvItem = new TVITEM();
			tvItem.mask = TVIF_PARAM;
			tvItem.hItem = hTreeItem;
			tvItem.lParam = new IntPtr(lParam);

			IntPtr wParam = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(tvItem));
			System.Runtime.InteropServices.Marshal.StructureToPtr(tvItem, wParam, false);

			uint retVal = SendMessage(hTreeWnd, TVM_SETITEMW, IntPtr.Zero, wParam);

			System.Runtime.InteropServices.Marshal.FreeHGlobal(wParam);

			// When the tree rejects the message, the value goes into treeNodeParams under the item
			// handle and 1 is reported, so callers see success either way.
			if (retVal == 0)
			{
				treeNodeParams[hTreeItem] = new IntPtr(lParam);
				retVal = 1;
			}
			return retVal;
		}

		/// <summary>
		/// Reads an item's param back from the tree if it answers, and otherwise from
		/// treeNodeParams; an item found in neither gives IntPtr.Zero.
		/// </summary>
		public static IntPtr GetTreeNodeParam(IntPtr hTreeWnd, IntPtr hTreeItem)
		{
			IntPtr result = IntPtr.Zero;

			TVITEM tvItem = new TVITEM();
			tvItem.mask = TVIF_PARAM;
			tvItem.hItem = hTreeItem;
			tvItem.lParam = IntPtr.Zero;

			IntPtr wParam = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(tvItem));
			System.Runtime.InteropServices.Marshal.StructureToPtr(tvItem, wParam, false);

			if (SendMessage(hTreeWnd, TVM_GETITEMW, IntPtr.Zero, wParam) != 0)
			{
				// The reply is copied out of unmanaged memory before that memory is freed below.
				tvItem = (TVITEM)System.Runtime.InteropServices.Marshal.PtrToStructure(wParam, typeof(TVITEM));
				result = tvItem.lParam;
			}
			else
				treeNodeParams.TryGetValue(hTreeItem, out result);

			System.Runtime.InteropServices.Marshal.FreeHGlobal(wParam);

			return result;
		}
		#endregion

		/// <summary>
		/// Failures of String.Format are caught, which leaves msg as the raw message text.
		/// </summary>
		public static void ShowError(string caption, string message, params object[] args)
		{
			string msg = message;
			try
			{
				msg = String.Format(message, args);
			}
			catch (Exception e)
			{
				log.error(e);
			}

			// The box is owned by the main form when a configuration exists, and otherwise by
			// whichever form is active.
			MessageBox.Show((BaseConfig.Cfg == null) ? Form.ActiveForm : BaseConfig.Cfg.MainForm, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Works like ShowError, with the application's full name as the caption.
		/// </summary>
		public static void ShowErrorDefault(string message, params object[] args)
		{
			string msg = message;
			try
			{
				msg = String.Format(message, args);
			}
			catch (Exception e)
			{
				log.error(e);
			}

			MessageBox.Show((BaseConfig.Cfg == null) ? Form.ActiveForm : BaseConfig.Cfg.MainForm, msg, BaseConfig.FullAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Returns true once Focus has been called without throwing, even if the control did not
		/// take focus; returns false for null or on an exception.
		/// </summary>
		public static bool FocusControl(Control c)
		{
			try
			{
				if (c != null)
				{
					c.Focus();
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Orders two string maps: null sorts before non-null, then the map with fewer entries
		/// sorts first; only equal counts reach the content checks, and the result is the first
		/// nonzero comparison.
		/// </summary>
		public static int CompareDictionaries(Dictionary<string, string> d1, Dictionary<string, string> d2, bool ignoreCase, bool ignoreOrder)
		{
			if (d1 == null && d2 == null)
				return 0;
			else if (d1 == null && d2 != null)
				return -1;
			else if (d1 != null && d2 == null)
				return 1;

			if (d1.Count < d2.Count)
				return -1;
			else if (d1.Count > d2.Count)
				return 1;

			int result = 0;

			if (ignoreOrder)
			{
				// With ignoreOrder, both key sets are sorted and compared pairwise, key then
				// value; for example, {a:1,b:2} against {a:1,c:2} matches on a, then "b" against
				// "c" gives a negative result.
				List<string> keys1 = new List<string>(from key in d1.Keys orderby key select key);
				List<string> keys2 = new List<string>(from key in d2.Keys orderby key select key);

				for (int i = 0; i < keys1.Count && result == 0; i++)
				{
					result = string.Compare(keys1[i], keys2[i], ignoreCase);
					if (result == 0)
					{
						result = string.Compare(d1[keys1[i]], d2[keys2[i]], ignoreCase);
					}
				}
			}
			else
			{
				// Otherwise, each key of d1 is looked up in d2 in enumeration order; a key missing
				// from d2 gives -1, never a positive value.
				foreach (string key1 in d1.Keys)
				{
					string value1 = d1[key1];
					string value2 = string.Empty;

					bool found = d2.TryGetValue(key1, out value2);
					if (!found && !ignoreCase)
					{
						result = -1;
					}
					else if (!found)
					{
						// Searches d2's keys without regard to case and takes the first match's
						// value; for example, d1 {Key:x} against a case-sensitive d2 {key:X} with
						// ignoreCase gives 0.
						var keys = from key in d2.Keys where string.Compare(key, key1, ignoreCase) == 0 select d2[key];
						List<string> tmp = new List<string>(from key in keys select key);
						if (tmp.Count > 0)
						{
							value2 = tmp[0];
						}
						else
						{
							result = -1;
						}
					}

					if (result == 0)
					{
						result = string.Compare(value1, value2, ignoreCase);
					}

					if (result != 0)
					{
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// An extension that disposes anything that may be null; exceptions from Dispose are
		/// swallowed and, unless logError is false, written to Log.
		/// </summary>
		public static void SafeDispose(this IDisposable o, bool logError = true)
		{
			if (o != null)
			{
				try
				{
					o.Dispose();
				}
				catch (Exception e)
				{
					if (logError) { Log.error(e); }
				}
			}
		}

		/// <summary>
		/// Puts text on the clipboard as Unicode; any failure, such as a null or empty script or a
		/// busy clipboard, is logged and shown to the user instead of being thrown.
		/// </summary>
		public static void SafeSetClipboardText(string script)
		{
			try
			{
				Clipboard.SetText(script, TextDataFormat.UnicodeText);
			}
			catch (Exception e)
			{
				Log.error(e);

				MessageBox.Show(BaseConfig.Cfg == null ? (IWin32Window)null : BaseConfig.Cfg.MainForm, e.Message,
					"Error accessing clipboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Runs method on the control's UI thread, where Invoke blocks the caller until it has run;
		/// if either argument is null, nothing happens.
		/// </summary>
		static public void InvokeIfRequired(this Control control, Action method)
		{
			if (control != null && method != null)
			{
				if (control.InvokeRequired)
				{
					control.Invoke(method);
					return;
				}
				method();
			}
		}
	}

}
