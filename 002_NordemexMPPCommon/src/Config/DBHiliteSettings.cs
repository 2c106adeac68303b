/*
 * Holds one database's highlight settings: whether a query colour and a selector colour are used,
 * and what those colours are. Settings are built directly, read from a registry key or copied with
 * Clone. Save writes them back under the same five value names that the registry constructor
 * reads, so the two must stay in step.
 */
using System;
using System.Drawing;
using Microsoft.Win32;

namespace Nordemex.MPP.Common.Config
{
	public class DBHiliteSettings
	{
		public string DBName
		{
			get;
			set;
		}

		public bool UseQueryColor
		{
			get;
			set;
		}

		public Color QueryColor
		{
			get;
			set;
		}

		public bool UseSelectorColor
		{
			get;
			set;
		}

		public Color SelectorColor
		{
			get;
			set;
		}

		public DBHiliteSettings(string dbName, bool useQueryColor, Color queryColor, 
								bool useSelectorColor, Color selectorColor)
		{
			DBName = dbName;
			UseQueryColor = useQueryColor;
			QueryColor = queryColor;
			UseSelectorColor = useSelectorColor;
			SelectorColor = selectorColor;
		}

		/// <summary>
		/// A missing flag falls back to zero, meaning off. Missing colours default to the
		/// system window colour.
		/// </summary>
		public DBHiliteSettings(RegistryKey key)
		{
			DBName = BaseConfig.SafeGetRegistryValue( key, "DBName", String.Empty).ToString();
			UseQueryColor = ((int)BaseConfig.SafeGetRegistryValue(key, "HiliteQuery", (int)0) != 0);
			// Colours are stored as ARGB integers, so FromArgb restores exactly the alpha and RGB
			// values that Save wrote.
			QueryColor = Color.FromArgb((int)BaseConfig.SafeGetRegistryValue(key, "Query", (int)Color.FromKnownColor(KnownColor.Window).ToArgb()));
			UseSelectorColor = ((int)BaseConfig.SafeGetRegistryValue(key, "HiliteSelector", (int)0) != 0);
			SelectorColor = Color.FromArgb((int)BaseConfig.SafeGetRegistryValue(key, "Selector", (int)Color.FromKnownColor(KnownColor.Window).ToArgb()));
		}

		public DBHiliteSettings Clone()
		{
			return new DBHiliteSettings(DBName, UseQueryColor, QueryColor,
										UseSelectorColor, SelectorColor);
		}

		public void Save(RegistryKey key)
		{
			// Only the stored name is lowercased; the DBName held in memory keeps its case.
			key.SetValue("DBName", DBName.ToLower(), RegistryValueKind.String);
			// Flags are written as DWORDs of 1 or 0, and the registry constructor treats any
			// nonzero value as on.
			key.SetValue("HiliteQuery", UseQueryColor ? 1 : 0, RegistryValueKind.DWord);
			key.SetValue("Query", QueryColor.ToArgb(), RegistryValueKind.DWord);
			key.SetValue("HiliteSelector", UseSelectorColor ? 1 : 0, RegistryValueKind.DWord);
			key.SetValue("Selector", SelectorColor.ToArgb(), RegistryValueKind.DWord);
		}

		public override bool Equals(object obj)
		{
			// Equality compares all five properties by value, so a Clone compares equal to its
			// source.
			return (obj != null && obj is DBHiliteSettings &&
					(obj as DBHiliteSettings).DBName == DBName &&
					(obj as DBHiliteSettings).UseQueryColor == UseQueryColor &&
					(obj as DBHiliteSettings).QueryColor == QueryColor &&
					(obj as DBHiliteSettings).UseSelectorColor == UseSelectorColor &&
					(obj as DBHiliteSettings).SelectorColor == SelectorColor);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return DBName;
		}
	}
}
