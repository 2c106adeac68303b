/*
 * Defines name-based filtering of schema objects and keeps the filters for the current user. An
 * EntityFilterItem tests either the name or the schema of an OwnedNamedObject against a string,
 * using a chosen criterion, and can render itself as readable text. An EntityFilter combines its
 * items with OR or AND. EntityFilters is the saved set of filters: Load and Save keep it in one
 * registry value under the current user, serialized with BinaryFormatter and protected with DPAPI
 * for the current user. The file also declares an assembly attribute that carries deployment
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Reflection;
using System.Data;
using System.Security.AccessControl;
using static Nordemex.MPP.Common.Utilities;
using System.IO.Compression;
using System.Web.Services;
using System.Windows.Forms.Design;
using System.Data.SqlClient;
using Npgsql;
using MySql.Data.MySqlClient;
using System.Security.Permissions;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Common.Config
{
    #region ---------- DeploymentAttribute ---------- 
    /// <summary>
    /// Assembly-level attribute. Its three strings are set only through the constructor and are
    /// then read back through properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class DeploymentAttribute : System.Attribute
    {
        public DeploymentAttribute(string appStage, string productCode, string updateURL)
        {
            this.AppStage = appStage;
            this.ProductCode = productCode;
            this.UpdateURL = updateURL;
        }

        public string AppStage { get; private set; }
        public string ProductCode { get; private set; }
        public string UpdateURL { get; private set; }
    }
    #endregion
}


namespace Nordemex.MPP.Common
{

    #region ---------- EntityFilter ----------
    /// <summary>
    /// An ordered list of conditions. Operation decides whether any one of them or all of them must
    /// match. List order matters to IsTheSame but not to the match result.
    /// </summary>
    [Serializable()]
    public class EntityFilter : List<EntityFilterItem>
    {
        #region Properties
        public string Name { get; set; }
        public FilterCombineOperation Operation {get; set;}
        #endregion

        #region Constructor
        public EntityFilter()
            : base()
        {
            Name = "Unnammed Filter";
            Operation = EntityFilter.FilterCombineOperation.Or;
        }
        #endregion

        #region ConformsToFilter
        /// <summary>
        /// In Or mode the method returns true at the first matching item; in And mode it returns
        /// false at the first failing item. positiveCount only grows in And mode, so Or mode with
        /// no match ends as false, and an empty filter is false in both modes. Example: And over
        /// items that evaluate true, true gives positiveCount 2 and returns true; Or over false,
        /// false never returns early, leaves the count at 0 and returns false.
        /// </summary>
        public bool ConformsToFilter(OwnedNamedObject o)
        {
            int positiveCount = 0;
            foreach(EntityFilterItem s in this)
            {
                bool eval = s.ConformsToFilter(o);
                switch (this.Operation)
                {
                    case FilterCombineOperation.Or:
                        if (eval)
                            return true;
                        break;
                    
                    case FilterCombineOperation.And:
                        if (!eval)
                            return false;
                        else
                            positiveCount++;
                        break;
                }
            }
            return positiveCount > 0;
        }
        #endregion

        #region Expression
        /// <summary>
        /// Joins each item's Expression with " OR " or " AND ". Empty items contribute an empty
        /// string, so separators can appear with nothing between them.
        /// </summary>
        public string Expression
        {
            get
            {
                List<string> result = new List<string>();
                foreach(EntityFilterItem i in this)
                    result.Add(i.Expression);
                return string.Join(this.Operation == FilterCombineOperation.Or ? " OR " : " AND ", result.ToArray());
            }
        }
        #endregion

        #region IsEmpty
        /// <summary>
        /// True when there are no items or when every item has an empty Filter text.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                foreach (EntityFilterItem i in this)
                    if (!i.IsEmpty)
                        return false;
                
                return true;
            }
        }
        #endregion

        #region Clone & Equal
        /// <summary>
        /// Items are cloned one by one, so editing the copy leaves this filter unchanged.
        /// </summary>
        public EntityFilter Clone()
        {
            EntityFilter result = new EntityFilter{ Name = this.Name, Operation = this.Operation };
            foreach (EntityFilterItem o in this)
                result.Add(o.Clone());
            return result;
        }

        /// <summary>
        /// Unlike Clone, this gives the destination the same item instances, so a later edit to an
        /// item shows in both filters.
        /// </summary>
        public void CopyTo(EntityFilter destination)
        {
            destination.Name = this.Name;
            destination.Operation = this.Operation;
            destination.Clear();
            foreach (EntityFilterItem o in this)
                destination.Add(o);
        }

        /// <summary>
        /// Compares item by item at each position, so the same items in a different order are not
        /// the same.
        /// </summary>
        public bool IsTheSame(EntityFilter obj)
        {
            bool result = obj != null && obj.Name == this.Name && obj.Operation == this.Operation && obj.Count == this.Count;
            if (result)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (!this[i].IsTheSame(obj[i]))
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }
        #endregion

        #region ---------- inner enums ---------- 
        public enum FilterCombineOperation
        {
            Or,
            And
        }
        #endregion
    }
    #endregion

    #region ---------- EntityFilterItem ---------- 
    /// <summary>
    /// One condition: it compares either the object's Name or its Schema with Filter using
    /// Criteria, can ignore case, and can negate the result.
    /// </summary>
    [Serializable()]
    public class EntityFilterItem
    {
        #region Propeties
        public FilterCriteria Criteria {get;set;}
        public string Filter { get; set; }
        public bool IgnoreCase { get; set; }
        public FilterField Field { get; set; }
        public bool InvertCriteria {get;set;}
        #endregion

        #region Constructor
        public EntityFilterItem(FilterCriteria criteria, string filter, bool ignoreCase, FilterField field, bool invertCriteria)
        {
            this.Criteria = criteria;
            this.Filter = filter;
            this.IgnoreCase = ignoreCase;
            this.Field = field;
            this.InvertCriteria = invertCriteria;
        }
        #endregion

        #region IsEmpty
        /// <summary>
        /// An item whose Filter is null or empty is empty. Such an item never matches unless it is
        /// inverted (see ConformsToFilter).
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(this.Filter);
            }
        }
        #endregion

        #region Expression
        /// <summary>
        /// Builds display text such as "(&lt;NAME&gt; LIKE value)", where value is Filter passed
        /// through SqlUtils.GetQuotedIdentifier. " (nocase)" is appended when IgnoreCase is set,
        /// and an empty item yields an empty string. Any Field other than Name is shown as
        /// &lt;SCHEMA&gt;, and any Criteria value not listed falls through to "=".
        /// </summary>
        public string Expression
        {
            get
            {
                StringBuilder result = new StringBuilder();

                if (!this.IsEmpty)
                {
                    result.AppendFormat("({0}{1}"    //see "[NOT] <NAME|SCHEMA>" part 
                        , this.InvertCriteria ? "NOT" : string.Empty
                        , this.Field == FilterField.Name ? "<NAME> " : "<SCHEMA> ");

                    switch (this.Criteria)
                    {
                        case FilterCriteria.StartsWith:
                            result.Append("STARTS WITH");
                            break;

                        case FilterCriteria.Contains:
                            result.Append("LIKE");
                            break;

                        case FilterCriteria.EndsWith:
                            result.Append("ENDS WITH");
                            break;

                        case FilterCriteria.NotEquals:
                            result.Append("<>");
                            break;

                        default:
                            result.Append("=");
                            break;
                    }
                    result.AppendFormat(" {0}", SqlUtils.GetQuotedIdentifier(this.Filter, true, false, false));
                    if (this.IgnoreCase)
                        result.Append(" (nocase)");
                    result.Append(")");
                }

                return result.ToString();
            }
        }
        #endregion

        #region ConformsToFilter
        /// <summary>
        /// Uses Name when Field is Name and Schema otherwise, then applies InvertCriteria. A null
        /// object is always false, even when the item is inverted. The private overload returns
        /// false for an empty field value or an empty Filter, so an inverted item matches those
        /// cases: for example, an inverted item with Filter "tmp" accepts an object whose Schema is
        /// empty.
        /// </summary>
        public bool ConformsToFilter(OwnedNamedObject o)
        {
            if (o != null)
            {
                string s = this.Field == FilterField.Name ? o.Name : o.Schema;
                bool result = this.ConformsToFilter(s);

                if (!this.InvertCriteria)
                    return result;
                else
                    return !result;
            }
            
            return false;
        }

        /// <summary>
        /// StartsWith and EndsWith use invariant-culture comparison. Contains without IgnoreCase is
        /// an ordinal search; with IgnoreCase, both strings are lowercased first. NotEquals and the
        /// default case (Equals) use string.Compare with the ignore-case flag.
        /// </summary>
        private bool ConformsToFilter(string s)
        {
            if (!(string.IsNullOrEmpty(s) || this.IsEmpty))
            {
                switch (this.Criteria)
                {
                    case EntityFilterItem.FilterCriteria.StartsWith:
                        return s.StartsWith(this.Filter, this.IgnoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture);

                    case EntityFilterItem.FilterCriteria.Contains:
                        if (!this.IgnoreCase)
                            return s.Contains(this.Filter);
                        else
                            return s.ToLower().Contains(this.Filter.ToLower());

                    case EntityFilterItem.FilterCriteria.EndsWith:
                        return s.EndsWith(this.Filter, this.IgnoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture);

                    case EntityFilterItem.FilterCriteria.NotEquals:
                        return string.Compare(s, this.Filter, this.IgnoreCase) != 0;

                    default:
                        return string.Compare(s, this.Filter, this.IgnoreCase) == 0;
                }
            }

            return false;
        }
        #endregion

        public override string ToString()
        {
            return this.Expression;
        }

        #region Clone & Equal
        /// <summary>
        /// All five members are enums, bools or strings, so the copy shares nothing mutable with
        /// this item.
        /// </summary>
        public EntityFilterItem Clone()
        {
            return new EntityFilterItem(this.Criteria, this.Filter, this.IgnoreCase, this.Field, this.InvertCriteria);
        }

        public bool IsTheSame(EntityFilterItem obj)
        {
            return obj != null && obj.Criteria == this.Criteria && obj.Filter == this.Filter && obj.IgnoreCase == this.IgnoreCase && obj.Field == this.Field && obj.InvertCriteria == this.InvertCriteria;
        }
        #endregion

        #region ---------- inner enums ---------- 
        /// <summary>
        /// Equals is the first member and therefore the default value. Expression and the matching
        /// code both treat any unlisted value like Equals.
        /// </summary>
        public enum FilterCriteria
        {
            Equals,
            StartsWith,
            Contains,
            EndsWith,
            NotEquals
        }

        /// <summary>
        /// The values start at 1, so a default-initialized field (0) is neither member; Expression
        /// and ConformsToFilter then both act as if it were Schema.
        /// </summary>
        public enum FilterField
        {
            Schema = 1,
            Name = 2
        }
        #endregion
    }
    #endregion

    #region ---------- EntityFilters ----------
    /// <summary>
    /// The persisted collection of named filters for the current user. The constructor is private,
    /// so instances come from Load or Clone.
    /// </summary>
    [Serializable()]
    public class EntityFilters : List<EntityFilter>
    {
        #region Internal constructor
        private EntityFilters() : base() { }
        #endregion

        #region Load
        /// <summary>
        /// The filters live in the unnamed (default) value of the registry key, and the key is
        /// created if it is absent. Only a Binary default value is read; it is decrypted with DPAPI
        /// for the current user and then deserialized. Anything else leaves the list empty. Any
        /// exception is logged and also yields an empty list, so callers always receive an object.
        /// </summary>
        internal static EntityFilters Load()
        {
            EntityFilters result = new EntityFilters();

            try
            {
                using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegFiltersKeyName))
                {
                    if (key != null)
                    {
                        RegistryValueKind kind = key.ValueCount > 0 ? key.GetValueKind(string.Empty) : RegistryValueKind.Unknown;

                        if (kind == RegistryValueKind.Binary)
                        {
                            object obj = key.GetValue(string.Empty, null);
                            if (obj != null && obj is byte[])
                            {
                                byte[] data = ProtectedData.Unprotect(obj as byte[], null, DataProtectionScope.CurrentUser);
                                using (MemoryStream stream = new MemoryStream(data))
                                {
                                    BinaryFormatter formatter = new BinaryFormatter();
                                    result = (EntityFilters)formatter.Deserialize(stream);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.error(ex);
                result = new EntityFilters();
            }

            return result;
        }
        #endregion

        #region Save
        /// <summary>
        /// Mirrors Load: it serializes the whole list, protects the bytes with DPAPI for the
        /// current user, and writes them as the key's default Binary value. Unlike Load, it does
        /// not catch exceptions, so they reach the caller.
        /// </summary>
        public void Save()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, this);
                stream.Flush();

                byte[] data = ProtectedData.Protect(stream.GetBuffer(), null, DataProtectionScope.CurrentUser);
                using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegFiltersKeyName))
                {
                    key.SetValue(string.Empty, data, Microsoft.Win32.RegistryValueKind.Binary);
                }
            }
        }
        #endregion

        #region Clone & Equal
        /// <summary>
        /// Filters are compared by position using EntityFilter.IsTheSame, so order matters.
        /// </summary>
        public bool IsTheSame(EntityFilters obj)
        {
            bool result = obj != null && obj.Count == this.Count;
            if (result)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (!this[i].IsTheSame(obj[i]))
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        public EntityFilters Clone()
        {
            EntityFilters result = new EntityFilters();
            foreach (EntityFilter o in this)
                result.Add(o.Clone());
            return result;
        }

        /// <summary>
        /// The destination receives these same EntityFilter instances, not copies.
        /// </summary>
        public void CopyTo(EntityFilters destination)
        {
            destination.Clear();
            foreach (EntityFilter o in this)
                destination.Add(o);
        }
        #endregion

        #region vars
        /// <summary>
        /// The subkey under HKEY_CURRENT_USER that Load and Save share, built from
        /// BaseConfig.RootRegKeyName.
        /// </summary>
        static readonly string RegFiltersKeyName = BaseConfig.RootRegKeyName + "\\SchemaFilters";
        #endregion
    }
    #endregion
}
