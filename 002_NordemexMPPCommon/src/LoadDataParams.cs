/*
 * The public properties, fetched once by reflection, drive Read, Save, CopyTo and Equals, so a new
 * property takes part in all four without further code. Save picks the registry kind by the
 * property's type: a List<string> as the string from StringUtils.ListToString, bool as DWORD 0 or
 * 1, long as QWORD, string as a string, and any other type through Convert.ToInt32 as DWORD; Read
 * turns each back. Equals compares every property, while GetHashCode mixes only three of them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Win32;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Load/unload options of an external table: the Netezza USING options and the Greenplum
    /// options. The defaults are the values the USING clause leaves out. Every property is kept in
    /// the registry as a value of its own name.
    /// </summary>
    public class LoadDataParams
    {
        // Netezza
        public string Delimiter { get; set; }
        public string NullValue { get; set; }
        /// <summary>
        /// A long, so Save writes it as QWORD.
        /// </summary>
        public long MaxErrors { get; set; }
        public string DateStyle { get; set; }
        public string QuotedValue { get; set; }
        public bool CrInString { get; set; }
        public bool TruncString { get; set; }
        public string DateDelim { get; set; }
        public string TimeStyle { get; set; }
        public string TimeDelim { get; set; }
        public string BoolStyle { get; set; }
        public bool CtrlChars { get; set; }
        public string LogDir { get; set; }
        public long MaxRows { get; set; }
        public bool RequireQuotes { get; set; }
        public bool IgnoreZero { get; set; }
        public bool TimeExtraZeros { get; set; }
        /// <summary>
        /// A short: Save writes it as DWORD through Convert.ToInt32, and Read narrows it back with
        /// Convert.ChangeType.
        /// </summary>
        public short Y2Base { get; set; }
        public string Format { get; set; }
        public string Encoding { get; set; }
        public int SocketBufSize { get; set; }
        public bool AdjustDistZeroInt { get; set; }
        public long SkipRows { get; set; }

        // Greenplum
        public List<string> Locations { get; set; }
        public string FormatOptions { get; set; }
        public string Command { get; set; }
        public int RejectLimit { get; set; }
        public bool RejectLimitInRows { get; set; }
        public string ErrTableName { get; set; }
        public string ErrTableSchema { get; set; }
        public bool IsWritable { get; set; }
        /// <summary>
        /// Greenplum ENCODING; Encoding is the Netezza one.
        /// </summary>
        public string CharEncoding { get; set; }

        /// <summary>
        /// Public properties only, read once for the type; none of the methods depends on their
        /// order.
        /// </summary>
        private static readonly PropertyInfo[] properties = typeof(LoadDataParams).GetProperties();

        public LoadDataParams()
        {
            // Defaults kept until Read or CopyTo overwrites them; Locations starts as an empty
            // list.
            Delimiter = "|";
            NullValue = "NULL";
            MaxErrors = 1;
            DateStyle = "YMD";
            QuotedValue = "NO";
            DateDelim = "-";
            TimeStyle = "24HOUR";
            TimeDelim = ":";
            BoolStyle = "1_0";
            LogDir = string.Empty;
            Format = "TEXT";
            Encoding = "LATIN9";
            SocketBufSize = 8388608;
            Locations = new List<string>();
            FormatOptions = string.Empty;
            Command = string.Empty;
            RejectLimit = -1;
            RejectLimitInRows = true;
            ErrTableName = string.Empty;
            ErrTableSchema = string.Empty;
            CharEncoding = "UTF8";
        }

        /// <summary>
        /// Values missing from the key, or unreadable, keep their current value.
        /// </summary>
        public void Read(RegistryKey key)
        {
            foreach (PropertyInfo p in properties)
            {
                // A null here, as for a value missing from the key, leaves the property as it is.
                object value = BaseConfig.SafeGetRegistryValue(key, p.Name, null);
                if (value == null)
                    continue;
                // Bools are stored as 0 or 1, so any non-zero number reads as true; other types go
                // through Convert.ChangeType, e.g. a stored DWORD 8388608 becomes the int
                // SocketBufSize, and a number too large for the short Y2Base throws
                // OverflowException.
                try
                {
                    // A null list from StringToList becomes an empty list, so Locations is not
                    // null after a stored value is read.
                    if (p.PropertyType == typeof(List<string>))
                        p.SetValue(this, StringUtils.StringToList(value.ToString()) ?? new List<string>(), null);
                    else if (p.PropertyType == typeof(bool))
                        p.SetValue(this, Convert.ToInt32(value) != 0, null);
                    else
                        p.SetValue(this, Convert.ChangeType(value, p.PropertyType), null);
                }
                catch (Exception ex)
                {
                    // Caught per property, so one unreadable value is logged and skipped while the
                    // rest still load.
                    Utilities.Log.error(ex);
                }
            }
        }

        public void Save(RegistryKey key)
        {
            foreach (PropertyInfo p in properties)
            {
                object value = p.GetValue(this, null);
                // Long gets QWORD so values beyond the int range survive; a null string is written
                // as empty and so reads back as empty, not null.
                if (p.PropertyType == typeof(List<string>))
                    key.SetValue(p.Name, StringUtils.ListToString((List<string>)value));
                else if (p.PropertyType == typeof(bool))
                    key.SetValue(p.Name, (bool)value ? 1 : 0, RegistryValueKind.DWord);
                else if (p.PropertyType == typeof(long))
                    key.SetValue(p.Name, value, RegistryValueKind.QWord);
                else if (p.PropertyType == typeof(string))
                    key.SetValue(p.Name, value ?? string.Empty);
                else
                    key.SetValue(p.Name, Convert.ToInt32(value), RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Copies every value to target; Locations is copied as a new list.
        /// </summary>
        public void CopyTo(LoadDataParams target)
        {
            // Copies references: the list is first shared and then replaced by a copy, so later
            // edits to either list do not reach the other; a null Locations stays null in target.
            foreach (PropertyInfo p in properties)
                p.SetValue(target, p.GetValue(this, null), null);
            if (Locations != null)
                target.Locations = new List<string>(Locations);
        }

        public override bool Equals(object obj)
        {
            LoadDataParams other = obj as LoadDataParams;
            if (other == null)
                return false;
            foreach (PropertyInfo p in properties)
            {
                object a = p.GetValue(this, null), b = p.GetValue(other, null);
                // Lists compare by their ListToString form, so equal items in equal order match
                // although the list objects differ.
                if (p.PropertyType == typeof(List<string>))
                {
                    a = StringUtils.ListToString((List<string>)a);
                    b = StringUtils.ListToString((List<string>)b);
                }
                // object.Equals compares strings and boxed numbers by value.
                if (!object.Equals(a, b))
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Uses three of the properties Equals compares, so equal objects hash alike; changing
            // any of them changes the hash, so they must not change while the object is a key in a
            // hashed collection.
            return (Delimiter ?? string.Empty).GetHashCode() ^ (Format ?? string.Empty).GetHashCode() ^ MaxErrors.GetHashCode();
        }
    }
}
