/*
 * Defines named groups of database names (DBGroup) and the named sets of groups that contain them
 * (DBGrouping), each with a deep Clone. A group is saved and read as one CSV line that also
 * carries its grouping's name and flags. Save and Read must therefore keep the same field order:
 * grouping name, group name, description, default flag, hidden flag, then one field per database.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Resources;
using System.Linq;
using System.Text;

namespace Nordemex.MPP.Common
{
	public class DBGroup : ICloneable
	{
		public string Name
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public List<string> Databases
		{
			get;
			private set;
		}

		public DBGroup()
		{
			Name = String.Empty;
			Description = String.Empty;
			Databases = new List<string>();
		}

		/// <summary>
		/// A line with fewer than five fields returns false and leaves the group unchanged. An
		/// exception is logged and also returns false.
		/// </summary>
		internal bool Read(string value, out string groupingName, out bool isDefault, out bool isHidden)
		{
			bool rc = false;

			groupingName = String.Empty;
			isDefault = false;
			isHidden = false;

			try
			{
				CSVLineSplitter splt = new CSVLineSplitter();
				List<string> values = new List<string>(splt.SplitLine(value));
				if (values.Count > 4)
				{
					Databases.Clear();

					groupingName = values[0]; values.RemoveAt(0);
					Name = values[0]; values.RemoveAt(0);
					Description = values[0]; values.RemoveAt(0);
					// Only the text 1 means true; any other flag value reads as false.
					isDefault = (values[0] == "1"); values.RemoveAt(0);
					isHidden = (values[0] == "1"); values.RemoveAt(0);

					// Every field after the fifth is a database name, so a group with no databases
					// needs exactly five fields.
					if (values.Count > 0)
					{
						Databases.AddRange(values);
					}

					rc = true;
				}
			}
			catch (Exception ex)
			{
				Utilities.Log.error(ex);
			}

			return rc;
		}

		public void Save(StringBuilder sb, string groupingName, bool isDefault, bool isHidden, bool appendLine)
		{
			List<string> encoded = new List<string>();
			Databases.ForEach(d => encoded.Add(CSVHelper.GetWriteableValue(d)));
			// Flags are written as 1 or 0, the form Read maps back to true or false.
			sb.AppendFormat("{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}",
				CSVHelper.GetWriteableValue(groupingName),
				',',
				CSVHelper.GetWriteableValue(Name),
				CSVHelper.GetWriteableValue(Description),
				isDefault ? "1" : "0",
				isHidden ? "1" : "0",
				String.Join(",", encoded.ToArray()));
			if (appendLine)
			{
				sb.AppendLine();
			}
		}

		#region ICloneable Members

		public object Clone()
		{
			DBGroup info = new DBGroup();
			info.Name = Name;
			info.Description = Description;
			// The clone gets its own list, so adding or removing databases on it leaves the source
			// unchanged.
			info.Databases.AddRange(Databases);
			return info;
		}

		#endregion
	}

	public class DBGrouping : ICloneable
	{
		public string Name
		{
			get;
			set;
		}

		public List<DBGroup> Groups
		{
			get;
			private set;
		}

		public bool IsDefault
		{
			get;
			set;
		}

		public bool IsHidden
		{
			get;
			set;
		}

		public DBGrouping()
		{
			Name = String.Empty;
			Groups = new List<DBGroup>();
			IsDefault = false;
			IsHidden = false;
		}

		#region ICloneable Members

		public object Clone()
		{
			DBGrouping info = new DBGrouping();
			info.Name = Name;
			info.IsDefault = IsDefault;
			info.IsHidden = IsHidden;
			// Each group is cloned, so the copy shares no group objects with the source.
			Groups.ForEach(g => info.Groups.Add(g.Clone() as DBGroup));
			return info;
		}

		#endregion

		public bool ContainsDatabase(string dbName)
		{
			foreach (var group in Groups)
			{
				// The comparison is case-sensitive, so a database listed as Sales does not match
				// sales.
				var db = group.Databases.FirstOrDefault(g => String.Compare(g, dbName, false) == 0);
				if (db != null)
				{
					return true;
				}
			}
			return false;
		}
	}
}
