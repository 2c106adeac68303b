/*
 * Loads the System.Data.SQLite library at runtime and builds its connection, adapter, command
 * builder and parameter objects by reflection. The static constructor runs before the first
 * factory call. It picks the 32- or 64-bit build from SQLiteLibraries and copies it under the
 * plain name System.Data.SQLite.dll, either beside the executable or, when that folder is not
 * writable, into a per-user application-data folder, then loads the copy. In the per-user case an
 * AssemblyResolve handler directs later name-based loads to that folder. A failed load is only
 * logged, and every factory then throws ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench
{
    public class SQLiteWrapper
    {
        private static Assembly sqliteAssembly = null;
        
        /// <summary>
        /// E.g. a TargetDBSystem of Netezza gives Nordemex.NetezzaWorkbench.
        /// </summary>
        private static string SQLiteFolder = String.Format("Nordemex.{0}Workbench", Common.BaseConfig.TargetDBSystem );
        private static readonly string SqliteAssemblyNameOrig = "System.Data.SQLite.dll"; // need to keep the original name in the same folder as the assembly
        private static readonly string SqliteAssemblyName32 = @"SQLiteLibraries\System.Data.SQLite.x86.dll";
        private static readonly string SqliteAssemblyName64 = @"SQLiteLibraries\System.Data.SQLite.x64.DLL";
        private static readonly string SqliteAssemblyName = Common.BaseConfig.Is32BitSystem ? SqliteAssemblyName32 : SqliteAssemblyName64;
        /// <summary>
        /// Stays empty unless the executable's folder is not writable. Only in that case is the
        /// resolve handler registered, and it looks for requested names in this folder.
        /// </summary>
        private static string SQLiteCopyFolder = string.Empty; // full folder name relative to the user's application data where the dll will be copied AS SqliteAssemblyNameOrig if the local folder is not writable
        
        static SQLiteWrapper()
        {
            try
            {
                string binPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SqliteAssemblyName);
                string origPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SqliteAssemblyNameOrig);

                if (!Common.FileUtils.IsDirectoryWritable(AppDomain.CurrentDomain.BaseDirectory))
                {
                    SQLiteCopyFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), SQLiteFolder);
                    origPath = System.IO.Path.Combine(SQLiteCopyFolder, SqliteAssemblyNameOrig); // the copy goes to the user's folder instead
                    AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                }

                // The copy is made only when the target is absent, so an existing copy is reused.
                if (!Common.FileUtils.FileExists(origPath))
                    Common.FileUtils.CopyFileSilent(binPath, origPath, true);
 
                // When neither the copy nor its source exists, sqliteAssembly stays null.
                if (Common.FileUtils.FileExists(origPath))
                    sqliteAssembly = Assembly.LoadFile(origPath);
            }
            catch (Exception ex)
            {
                Common.Utilities.Log.error(ex);
            }
        }

        private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Common.Utilities.Log.enter("SQLiteWrapper.CurrentDomain_AssemblyResolve(`{0}`)", args.Name);

            System.Reflection.Assembly result = null;
            try
            {
                string requestedAssemblyName = args.Name;
                if (!String.IsNullOrEmpty(requestedAssemblyName))
                {
                    // Trace: "System.Data.SQLite, Version=…, Culture=neutral" is cut at the comma
                    // to System.Data.SQLite. Its extension reads as .SQLite, not .dll, so .dll is
                    // appended and System.Data.SQLite.dll is looked up in the copy folder.
                    // Returning null leaves the failure to the runtime.
                    int indexOfComma = requestedAssemblyName.IndexOf(',');
                    
                    if (indexOfComma > 0)
                        requestedAssemblyName = requestedAssemblyName.Remove(indexOfComma);

                    requestedAssemblyName = Path.GetFileName(requestedAssemblyName);

                    string extension = Path.GetExtension(requestedAssemblyName);
                    if (String.IsNullOrEmpty(extension) || string.Compare(extension, ".dll", true) != 0)
                        requestedAssemblyName += ".dll";

                    string libraryPath = Path.Combine(SQLiteCopyFolder, requestedAssemblyName);

                    if(File.Exists(libraryPath))
                        result = System.Reflection.Assembly.LoadFile(libraryPath);
                }
            }
            catch (Exception ex)
            { Common.Utilities.Log.error(ex); }

            Common.Utilities.Log.leave("SQLiteWrapper.CurrentDomain_AssemblyResolve() {0} resolved!", result == null ? "NOT" : string.Empty);
            return result;
        }

        public static void CreateFile(String fileName)
        {
            if (sqliteAssembly != null)
            {
                Type type = sqliteAssembly.GetType("System.Data.SQLite.SQLiteConnection");
                MethodInfo createFileMethod = type.GetMethod("CreateFile");
                object[] args = new object[] { fileName };
                // CreateFile is invoked as a static method, hence the null target.
                createFileMethod.Invoke(null, args);
            }
            else throw new System.ApplicationException("SQLite assembly not loaded");
        }

        public static IDbConnection CreateConnection(string connectionString)
        {
            if (sqliteAssembly != null)
            {
                Type type = sqliteAssembly.GetType("System.Data.SQLite.SQLiteConnection");
                object[] args = new object[] { connectionString };
                // Uses the constructor taking a connection string; the returned connection belongs
                // to the caller.
                return (IDbConnection)Activator.CreateInstance(type, args);
            }
            else throw new System.ApplicationException("SQLite assembly not loaded");
        }

        public static DbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            if (sqliteAssembly != null)
            {
                Type type = sqliteAssembly.GetType("System.Data.SQLite.SQLiteDataAdapter");
                object[] args = new object[] { command };
                DbDataAdapter adapter = (DbDataAdapter)Activator.CreateInstance(type, args);
                return adapter;
            }
            else throw new System.ApplicationException("SQLite assembly not loaded");
        }

        public static DbDataAdapter CreateDataAdapter(string command, IDbConnection connection)
        {
            if (sqliteAssembly != null)
            {
                Type type = sqliteAssembly.GetType("System.Data.SQLite.SQLiteDataAdapter");
                object[] args = new object[] { command, connection };
                DbDataAdapter adapter = (DbDataAdapter)Activator.CreateInstance(type, args);
                return adapter;
            }
            else throw new System.ApplicationException("SQLite assembly not loaded");
        }

        public static DbCommandBuilder CreateCommandBuilder(DbDataAdapter adapter) 
        {
			if (sqliteAssembly != null)
			{
				Type type = sqliteAssembly.GetType("System.Data.SQLite.SQLiteCommandBuilder");
				object[] args = new object[] { adapter };
				DbCommandBuilder builder = (DbCommandBuilder)Activator.CreateInstance(type, args);
				return builder;
			}
			else throw new System.ApplicationException("SQLite assembly not loaded");
		}

        public static IDataParameter CreateParameter(string name, DbType type, bool isNullable, ParameterDirection direction, object value)
        {
			if (sqliteAssembly != null)
			{
				Type paramType = sqliteAssembly.GetType("System.Data.SQLite.SQLiteParameter");
				// Made with the parameterless constructor, then filled through the common
				// DbParameter properties.
				DbParameter param = (DbParameter)Activator.CreateInstance(paramType);
				param.ParameterName = name;
				param.DbType = type;
				param.Direction = direction;
				param.IsNullable = isNullable;
				param.Value = value;
				return param;
			}
			else throw new System.ApplicationException("SQLite assembly not loaded");
        }

    }
}
