/*
 * Parses a server's version banner into engine flags and a major.minor.release number, and derives
 * Netezza feature flags from the provider type and that number. The first constructor resolves the
 * provider type from the connection string, or None when the string is empty. The constructor then
 * sets the engine flags by case-insensitive text tests on FullInfo and chooses which text to read
 * the number from. The feature properties compare only Major and Minor, so Release never affects
 * them.
 */
using System;
using System.Text.RegularExpressions;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// A server's version as its version query reports it (e.g. "select version()"), with the
	/// engine it names and the features that depend on the version.
	/// </summary>
	public class VersionInfo
	{
		/// <summary>
		/// Captures up to three dot-separated numbers, and missing parts read as 0, e.g. "8.2"
		/// gives 8, 2, 0.
		/// </summary>
		private static readonly Regex NumberExpr = new Regex(@"(\d+)(?:\.(\d+))?(?:\.(\d+))?", RegexOptions.Compiled);

		public VersionInfo(string fullInfo, string sysVersionString, string connectionString)
			: this(fullInfo, sysVersionString, string.IsNullOrEmpty(connectionString) ? DatabaseUtils.DataProviderType.None : DatabaseUtils.GetDataProviderType(connectionString))
		{
		}

		public VersionInfo(string fullInfo, string sysVersionString, DatabaseUtils.DataProviderType providerType)
		{
			FullInfo = fullInfo ?? string.Empty;
			SysVersionString = sysVersionString ?? string.Empty;
			ProviderType = providerType;

			IsGreenplum = FullInfo.IndexOf("Greenplum", StringComparison.OrdinalIgnoreCase) >= 0;
			IsRedshift = FullInfo.IndexOf("Redshift", StringComparison.OrdinalIgnoreCase) >= 0;
			// ParAccel and PostgreSQL exclude the engines tested before them, while Greenplum and
			// Redshift can both be set.
			IsParAccel = !IsRedshift && FullInfo.IndexOf("ParAccel", StringComparison.OrdinalIgnoreCase) >= 0;
			IsPostgreSQL = !IsGreenplum && !IsRedshift && !IsParAccel && FullInfo.StartsWith("PostgreSQL", StringComparison.OrdinalIgnoreCase);

			// A derived engine reports the PostgreSQL version it forked from first: its own number follows its name.
			string versionText = SysVersionString.Length > 0 ? SysVersionString : FullInfo;
			// The first engine name found in FullInfo replaces the default source with the text
			// after that name.
			foreach (string engine in new[] { "Greenplum Database", "Redshift", "ParAccel" })
			{
				int pos = FullInfo.IndexOf(engine, StringComparison.OrdinalIgnoreCase);
				if (pos >= 0) { versionText = FullInfo.Substring(pos + engine.Length); break; }
			}
			// A plain PostgreSQL banner is always read whole, even when SysVersionString is
			// non-empty.
			if (IsPostgreSQL) versionText = FullInfo;
			Match m = NumberExpr.Match(versionText);
			// With no digits in the chosen text, the numbers stay 0, so every Netezza feature
			// property is false.
			if (m.Success)
			{
				Major = int.Parse(m.Groups[1].Value);
				Minor = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
				Release = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
			}
		}

		public string FullInfo { get; private set; }
		public string SysVersionString { get; private set; }
		public DatabaseUtils.DataProviderType ProviderType { get; private set; }
		public int Major { get; private set; }
		public int Minor { get; private set; }
		public int Release { get; private set; }

		public bool IsPostgreSQL { get; private set; }
		public bool IsGreenplum { get; private set; }
		public bool IsRedshift { get; private set; }
		public bool IsParAccel { get; private set; }

		private bool IsNetezza { get { return DatabaseUtils.IsNetezza(ProviderType); } }
		/// <summary>
		/// Compares major first, then minor: 5.0 is at least 4.6 because 5 &gt; 4, and 4.5 is not
		/// because 5 &lt; 6.
		/// </summary>
		private bool AtLeast(int major, int minor) { return Major > major || (Major == major && Minor >= minor); }

		/// <summary>Netezza 5.0 and later run on TwinFin hardware (the _V_HWCOMP views).</summary>
		public bool IsTwinFin { get { return IsNetezza && AtLeast(5, 0); } }
		public bool SupportsUDX { get { return IsNetezza && AtLeast(4, 6); } }
		/// <summary>
		/// UDF and UDA support follow SupportsUDX, so they need Netezza 4.6 or later.
		/// </summary>
		public bool SupportsUDF { get { return SupportsUDX; } }
		public bool SupportsUDA { get { return SupportsUDX; } }
		public bool SupportsUDX2 { get { return IsNetezza && AtLeast(6, 0); } }
		public bool SupportsSharedLibraries { get { return IsNetezza && AtLeast(6, 0); } }
		public bool SupportsOrganizeOn { get { return IsNetezza && AtLeast(6, 0); } }
		public bool SupportsGrooming { get { return IsNetezza && AtLeast(6, 0); } }

		public override string ToString()
		{
			// Always three parts, e.g. "0.0.0" when nothing was parsed.
			return string.Format("{0}.{1}.{2}", Major, Minor, Release);
		}
	}
}
