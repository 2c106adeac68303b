/*
 * Finds database drivers installed on the local machine by reading the Windows registry under
 * HKEY_LOCAL_MACHINE. ODBC drivers come from the value names under ODBCINST.INI's "ODBC Drivers"
 * key, each paired with the Driver value of its own subkey. OLE DB drivers are resolved from a
 * fixed set of ProgIDs, through their CLSID, to an InprocServer32 path. The vendor properties
 * filter those lists by driver name. Each property reads the registry again on every access, and
 * registry errors are logged rather than thrown, so callers get an empty or partial list, or null,
 * instead of an exception.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Linq;


namespace Nordemex.MPP.Common
{
    public class DriverUtils
    {
        #region Nested Types

        /// <summary>
        /// Pairs a registered driver name with the file path the registry gives for it; both values
        /// are set only through the constructor.
        /// </summary>
        public class DriverInfo
        {
            public string DriverString { get; private set; }
            public string DriverFileName { get; private set; }

            public DriverInfo(string driverString, string driverFileName)
            {
                DriverString = driverString;
                DriverFileName = driverFileName;
            }
        }

        #endregion

        public const string ODBCNetezzaSQL = "NetezzaSQL";
        public const string ODBCParAccel = "ParAccel";
        public const string ODBCPAODBC = "PAODBC";
        /// <summary>
        /// ProgIDs probed by OleDbDrivers in this order; any without registry entries is left out
        /// of the result.
        /// </summary>
        private static string[] KnownOleDbDrivers = new[] { "NZOLEDB", "PostgreSQL" };

        #region Properties

        /// <summary>
        /// Builds a fresh list on every get. An error reading one driver's subkey is logged and
        /// skips only that driver, while an error opening the outer keys ends the scan and returns
        /// whatever was gathered so far.
        /// </summary>
        public static List<DriverInfo> ODBCDrivers
        {
            get
            {
                List<DriverInfo> list = new List<DriverInfo>();

                try
                {
                    // OpenSubKey returns null for an absent key, so a machine with no ODBC setup
                    // yields an empty list.
                    using (RegistryKey baseKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBCINST.INI"))
                    {
                        if (baseKey != null)
                        {
                            using (RegistryKey key = baseKey.OpenSubKey("ODBC Drivers"))
                            {
                                if (key != null)
                                {
                                    // These value names are only the driver names; each driver's
                                    // details sit in a sibling subkey of ODBCINST.INI with the
                                    // same name, which is why the lookup below uses baseKey rather
                                    // than key.
                                    string[] driverNames = key.GetValueNames();

                                    if (driverNames != null)
                                    {
                                        foreach (string driver in driverNames)
                                        {
                                            if (string.IsNullOrEmpty(driver))
                                                continue;

                                            try
                                            {
                                                using (RegistryKey infoKey = baseKey.OpenSubKey(driver))
                                                {
                                                    if (infoKey != null)
                                                    {
                                                        // A driver whose subkey lacks a Driver value is
                                                        // still listed, because GetValue falls back to the
                                                        // empty-string default here.
                                                        object oD = infoKey.GetValue("Driver", string.Empty);
                                                        string driverFileName = StringUtils.Coalesce(oD, string.Empty).ToString();
                                                        list.Add(new DriverInfo(driver, driverFileName));
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Utilities.Log.error(ex);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                }

                return list;
            }
        }

        public static List<DriverInfo> OleDbDrivers
        {
            get
            {
                List<DriverInfo> list = new List<DriverInfo>();

                foreach (string driver in KnownOleDbDrivers)
                {
                    DriverInfo di = GetOleDbDriverInfo(driver);
                    if (di != null)
                        list.Add(di);
                }

                return list;
            }
        }
        /// <summary>
        /// Makes a two-step lookup: for example "NZOLEDB" reads the default value of
        /// SOFTWARE\Classes\NZOLEDB\Clsid to get a CLSID, then reads the default value of
        /// CLSID\{that id}\InprocServer32 to get the file path. Returns null if either key is
        /// missing or an error occurs.
        /// </summary>
        private static DriverInfo GetOleDbDriverInfo(string driver)
        {
            DriverInfo driverInfo = null;

            try
            {
                // locate the guid
                using (
                    RegistryKey baseKey =
                        Registry.LocalMachine.OpenSubKey(string.Format("SOFTWARE\\Classes\\{0}\\Clsid", driver)))
                {
                    if (baseKey != null)
                    {
                        object oGuid = baseKey.GetValue(string.Empty);
                        string guid = StringUtils.Coalesce(oGuid, string.Empty).ToString();

                        // use the guid to look up the path
                        string search = string.Format("SOFTWARE\\Classes\\CLSID\\{0}\\InprocServer32", guid);

                        using (RegistryKey driverKey = Registry.LocalMachine.OpenSubKey(search))
                        {
                            if (driverKey != null)
                            {
                                oGuid = driverKey.GetValue(string.Empty);
                                string fileName = StringUtils.Coalesce(oGuid, string.Empty).ToString();

                                driverInfo = new DriverInfo(driver, fileName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }

            return driverInfo;
        }

        public static DriverInfo NetezzaODBCDriver
        {
            // Needs an exact, case-insensitive name match; when several entries match, the first
            // in registry order wins, and null is returned when none match.
            get { return ODBCDrivers.FirstOrDefault(d => string.Compare(d.DriverString, ODBCNetezzaSQL, true)==0); }
        }

        public static DriverInfo NetezzaOleDbDriver
        {
            get { return OleDbDrivers.FirstOrDefault(d => string.Compare(d.DriverString, "NZOLEDB", true) == 0); }
        }

        public static List<DriverInfo> GreenplumODBCDrivers
        {
            // Matches by substring, so every driver whose name contains postgresql in any case is
            // returned.
            get { return ODBCDrivers.FindAll(d => d.DriverString.ToLower().Contains("postgresql")); }
        }

        public static List<DriverInfo> CompositeODBCDrivers
        {
            // The trailing space means a driver named just "Composite" does not match.
            get { return ODBCDrivers.FindAll(d => d.DriverString.ToLower().StartsWith("composite ")); }
        }

        public static DriverInfo ParAccelODBCDriver
        {
            get
            {
                var drivers = ODBCDrivers;

                return drivers.FirstOrDefault(d => string.Compare(d.DriverString, ODBCParAccel, true)==0);
            }
        }

        public static List<DriverInfo> HiveODBCDrivers
        {
            // Needs "hive" as a separate word inside or at the end of the name: "ODBC Driver for
            // Hive" matches, while "Hive ODBC Driver" (no leading space) and "Archive Driver" do
            // not.
            get { return ODBCDrivers.FindAll(d => d.DriverString.IndexOf(" hive ", StringComparison.OrdinalIgnoreCase) > -1 || d.DriverString.EndsWith(" hive", StringComparison.OrdinalIgnoreCase)); }
        }

        #endregion
    }
}
