/*
 * Describes a fixed set of external file-comparison programs and turns a request to compare two
 * files into a command line for one of them. Static members enumerate the kinds, probe the disk
 * for installed executables and map an executable path back to a kind. Each Tool instance derives
 * its install folder, executable name and per-kind switches from its Kind alone. The instance
 * GetCommandLine assembles those switches, while the static overload fills a user-supplied mask
 * for a custom command. Tools carry no other state, so two instances of the same kind are
 * interchangeable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Nordemex.MPP.Common
{
    public class FileDiff
    {
        /// <summary>
        /// Numeric values fix the order in which SupportedTools lists the kinds; Custom (0) stands
        /// for a user-defined command and gets no built-in settings.
        /// </summary>
        public enum ToolKind
        {
            Custom = 0,
            AraxisSuperMerge = 1,
            BeyondCompare = 2,
            WinMerge = 3,
            ComparePlusPlus = 4,
            CodeCompare = 5,
            ExamDiff = 6,
            Guiffy = 7            
        }

        /// <summary>
        /// Builds a new list on every access, with one Tool per kind except Custom, in enum value
        /// order.
        /// </summary>
        public static List<FileDiff.Tool> SupportedTools
        {
            get
            {
                List<FileDiff.Tool> result = new List<Tool>();
                foreach (ToolKind kind in Enum.GetValues(typeof(ToolKind)))
                {
                    if (kind != ToolKind.Custom)
                    {
                        result.Add(new Tool(kind));
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns null for Custom, because SupportedTools leaves it out, and for any value outside
        /// the enum.
        /// </summary>
        public static Tool GetSupportedTool(ToolKind kind)
        {
            return SupportedTools.FirstOrDefault(t => t.Kind == kind);
        }


        /// <summary>
        /// Hits the file system on each access. A kind counts as installed only if ExeName exists
        /// directly in its DefaultLocation, so a tool installed elsewhere is not found here.
        /// </summary>
        public static List<FileDiff.Tool> InstalledTools
        {
            get
            {
                List<FileDiff.Tool> result = new List<Tool>();
                foreach (FileDiff.Tool tool in SupportedTools)
                {
                    if (File.Exists(Path.Combine(tool.DefaultLocation, tool.ExeName)))
                    {
                        result.Add(tool);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Matches on the file-name part only, ignoring the folder and letter case, so any path
        /// ending in a known executable name maps to that kind. Returns null for null or empty
        /// input and when nothing matches. It also returns null when GetFileName throws, and that
        /// error is logged.
        /// </summary>
        public static Tool GetToolByExe(string executable)
        {
            Tool result = null;
            if (!string.IsNullOrEmpty(executable))
            {
                try
                {
                    string exeName = Path.GetFileName(executable);
                    foreach (FileDiff.Tool tool in SupportedTools)
                    {
                        if (String.Compare(tool.ExeName, exeName, true) == 0)
                        {
                            result = tool;
                            break;
                        }
                    }
                }
                catch (Exception err)
                {
                    Utilities.Log.error(err);
                }
            }

            return result;
        }

        /// <summary>
        /// Equality and hash code depend on Kind alone, so the fresh instances produced by each
        /// SupportedTools call match tools held elsewhere.
        /// </summary>
        public class Tool
        {
            public ToolKind Kind
            {
                get;
                private set;
            }

            /// <summary>
            /// Internal, so outside this assembly tools come only from the static members above.
            /// </summary>
            internal Tool(ToolKind kind)
            {
                this.Kind = kind;
            }

            /// <summary>
            /// Tries one Program Files folder and falls back to the other if the first is missing;
            /// which folder is tried first differs by kind. The fallback is returned even when it
            /// does not exist either, and Custom yields an empty string.
            /// </summary>
            public string DefaultLocation
            {
                get
                {
                    string result = string.Empty;
                    switch (Kind)
                    {
                        case ToolKind.AraxisSuperMerge:
                            result = Path.Combine(FileUtils.ProgramFilesx86(), @"Araxis\Araxis Merge");
                            if (!FileUtils.DirectoryExists(result))
                            {
                                result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Araxis\Araxis Merge");
                            }
                            break;
                        case ToolKind.BeyondCompare:
                            result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Beyond Compare 3");
                            if (!FileUtils.DirectoryExists(result))
                            {
                                result = Path.Combine(FileUtils.ProgramFilesx86(), @"Beyond Compare 3");
                            }


                            break;
                        case ToolKind.WinMerge:
                            result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"WinMerge");
                            if (!FileUtils.DirectoryExists(result))
                            {
                                result = Path.Combine(FileUtils.ProgramFilesx86(), @"WinMerge");
                            }
                            break;
                        case ToolKind.ComparePlusPlus:
                            result = Path.Combine(FileUtils.ProgramFilesx86(), @"Coode Software\Compare++");
                            if (!FileUtils.DirectoryExists(result))
                            {
                                result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Coode Software\Compare++");
                            }
                            break;
                        case ToolKind.CodeCompare:
                            result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Devart\CodeCompare");
                            if (!FileUtils.DirectoryExists(result))
                            {
                                result = Path.Combine(FileUtils.ProgramFilesx86(), @"Devart\CodeCompare");
                            }
                            break;
                        case ToolKind.ExamDiff:
                            result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"ExamDiff");
                            if (!FileUtils.DirectoryExists(result))
                            {
                                result = Path.Combine(FileUtils.ProgramFilesx86(), @"ExamDiff");
                            }
                            break;
                        
                        case ToolKind.Guiffy:
                            result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"guiffy94");
                            if (!FileUtils.DirectoryExists(result))
                            {
                                result = Path.Combine(FileUtils.ProgramFilesx86(), @"guiffy94");
                            }
                            break;
                    }
                    return result;
                }
            }

            /// <summary>
            /// Bare executable name, joined to DefaultLocation or to a user path; empty for Custom.
            /// </summary>
            public string ExeName
            {
                get
                {
                    switch (Kind)
                    {
                        case ToolKind.AraxisSuperMerge:
                            return "Compare.exe";
                        case ToolKind.BeyondCompare:
                            return "BComp.exe";
                        case ToolKind.WinMerge:
                            return "WinMergeU.exe";
                        case ToolKind.ComparePlusPlus:
                            return "Compare++.exe";
                        case ToolKind.CodeCompare:
                            return "CodeCompareGui.exe";
                        case ToolKind.ExamDiff:
                            return "ExamDiff.exe";
                        case ToolKind.Guiffy:
                            return "Guiffy.exe";

                        default:
                            return string.Empty;
                    }
                }
            }

            /// <summary>
            /// Resolves the executable from an optional user path, trying three candidates in turn.
            /// First comes path joined with ExeName, then the parent of path joined with ExeName,
            /// which covers a path that already names the executable, then DefaultLocation joined
            /// with ExeName. If none exists it returns the first candidate anyway, so callers must
            /// still check existence. Example: path D\X where X equals ExeName gives D\X\X
            /// (missing), then D\X (found).
            /// </summary>
            public string GetFullExeName(string path)
            {
                // Relative paths are made absolute against the process's current directory before
                // any probing.
                if (!string.IsNullOrEmpty(path) && !Path.IsPathRooted(path))
                {
                    path = Path.GetFullPath(path);
                }

                string result = Path.Combine(string.IsNullOrEmpty(path) ? DefaultLocation : path, ExeName);
                if (!File.Exists(result) && !string.IsNullOrEmpty(path))
                {
                    result = Path.Combine(Path.GetDirectoryName(path), ExeName);
                }

                if (!File.Exists(result) && !string.IsNullOrEmpty(path))
                {
                    result = Path.Combine(DefaultLocation, ExeName);
                }

                if (!File.Exists(result))
                {
                    result = Path.Combine(string.IsNullOrEmpty(path) ? DefaultLocation : path, ExeName);
                }
                return result;
            }

            /// <summary>
            /// Per-file prefix placed directly before each file argument; n is not used. Every
            /// built-in kind returns empty and Custom returns null, which AppendFormat writes as
            /// nothing.
            /// </summary>
            public string GetFileNArg(int n)
            {
                switch (Kind)
                {
                    case ToolKind.AraxisSuperMerge:
                    case ToolKind.BeyondCompare:
                    case ToolKind.WinMerge:
                    case ToolKind.ComparePlusPlus:
                    case ToolKind.CodeCompare:
                    case ToolKind.ExamDiff:
                    case ToolKind.Guiffy:


                        return string.Empty;
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Prefix written immediately before a title, with n as the side number: for example
            /// "/title{0}=" with n 1 and title L gives /title1=L. One format ends in a space, so
            /// the title becomes its own argument. Null means the kind takes no titles;
            /// GetCommandLine and SupportsTitle test for that.
            /// </summary>
            public string GetTitleNArg(int n)
            {
                switch (Kind)
                {
                    case ToolKind.AraxisSuperMerge:
                        return string.Format("/title{0}:", n);
                    case ToolKind.BeyondCompare:
                        return string.Format("/title{0}=", n);
                    case ToolKind.WinMerge:
                        return string.Format("/d{0} ", n);
                    case ToolKind.ComparePlusPlus:
                        return null;
                    case ToolKind.CodeCompare:
                        return string.Format("/T{0}=", n);
                    case ToolKind.ExamDiff:
                        return null;
                    case ToolKind.Guiffy:
                        return string.Format("-h{0}", n);


                    default:
                        return null;
                }
            }

            /// <summary>
            /// Empty and null both mean no switch is written; kinds not listed fall to null.
            /// </summary>
            public string GetReadonlyArg()
            {
                switch (Kind)
                {
                    case ToolKind.AraxisSuperMerge:
                    case ToolKind.BeyondCompare:
                        return "/readonly";
                    case ToolKind.WinMerge:
                    case ToolKind.ComparePlusPlus:
                    case ToolKind.ExamDiff:
                    case ToolKind.Guiffy:


                        return string.Empty;
                    default:
                        return null;
                }
            }


            /// <summary>
            /// As with GetReadonlyArg, empty or null means the maximize request is dropped for that
            /// kind.
            /// </summary>
            public string GetMaximizedArg()
            {


                switch (Kind)
                {
                    case ToolKind.AraxisSuperMerge:
                        return "/max";
                    case ToolKind.BeyondCompare:
                        return string.Empty;
                    case ToolKind.WinMerge:
                        return "/maximize";
                    case ToolKind.ComparePlusPlus:
                    case ToolKind.ExamDiff:
                    case ToolKind.Guiffy:

                        return string.Empty;

                    default:
                        return null;
                }
            }

            /// <summary>
            /// Extra switch appended to every command line for one kind; all other kinds, listed or
            /// not, fall through to the default null.
            /// </summary>
            private string AdditionalParams()
            {
                switch (Kind)
                {
                    case ToolKind.WinMerge:
                        return"/u";
                    case ToolKind.AraxisSuperMerge:
                    case ToolKind.BeyondCompare:
                    case ToolKind.ComparePlusPlus:
                    case ToolKind.ExamDiff:
                    case ToolKind.Guiffy:

                    default:
                        return null;
                }

            }




            /// <summary>
            /// Builds only the argument part, without the executable, with each piece preceded by a
            /// space. Files are always written, and titles only where the kind has a title prefix.
            /// The read-only and maximize switches follow only when requested and supported, then
            /// any extra switch. Example: files "a b.sql" and c.sql, titles L and R, readOnly true,
            /// with prefixes /title{n}= and /readonly, gives "a b.sql" c.sql /title1=L /title2=R
            /// /readonly with a leading space.
            /// </summary>
            public string GetCommandLine(string file1, string file2, string title1, string title2, bool readOnly, bool maximized)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" {0}{1}", GetFileNArg(1), FileUtils.GetCommandLineArg(file1));
                sb.AppendFormat(" {0}{1}", GetFileNArg(2), FileUtils.GetCommandLineArg(file2));
                string s = GetTitleNArg(1);
                if (!string.IsNullOrEmpty(s))
                {
                    sb.AppendFormat(" {0}{1}", GetTitleNArg(1), FileUtils.GetCommandLineArg(title1));
                }
                s = GetTitleNArg(2);
                if (!string.IsNullOrEmpty(s))
                {
                    sb.AppendFormat(" {0}{1}", GetTitleNArg(2), FileUtils.GetCommandLineArg(title2));
                }
                if (readOnly)
                {
                    s = GetReadonlyArg();
                    if (!string.IsNullOrEmpty(s))
                    {
                        sb.AppendFormat(" {0}", s);
                    }
                }
                if (maximized)
                {
                    s = GetMaximizedArg();
                    if (!string.IsNullOrEmpty(s))
                    {
                        sb.AppendFormat(" {0}", s);
                    }
                }
                s = AdditionalParams();
                 if (!string.IsNullOrEmpty(s))
                 {
                     sb.AppendFormat(" {0}", s);
                 }
                return sb.ToString();
            }

            /// <summary>
            /// Fills a user mask by replacing the placeholders listed below, ignoring case, with
            /// arguments quoted as needed. %1 is replaced before %t1, and the two never overlap
            /// because %t1 has a t between the percent sign and the digit. Example: mask -x %1 %2
            /// with files a.sql and "b c.sql" gives -x a.sql "b c.sql".
            /// </summary>
            public static string GetCommandLine(string cmdMask, string file1, string file2, string title1, string title2)
            {
                /*
                         %1 | Current diff file
                         %2 | Opposite diff file
                         %t1 | Current diff file title
                         %t2 | Opposite diff file title
                 */
                string result = System.Text.RegularExpressions.Regex.Replace(cmdMask, "%1", FileUtils.GetCommandLineArg(file1), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "%2", FileUtils.GetCommandLineArg(file2), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "%t1", FileUtils.GetCommandLineArg(title1), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "%t2", FileUtils.GetCommandLineArg(title2), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                return result;
            }

            /// <summary>
            /// Display name per kind; any value not listed, Custom included, shows as Custom.
            /// </summary>
            public override string ToString()
            {
                switch (Kind)
                {
                    case ToolKind.AraxisSuperMerge:
                        return "Araxis Super Merge";
                    case ToolKind.BeyondCompare:
                        return "Beyond Compare";
                    case ToolKind.WinMerge:
                        return "WinMerge";
                    case ToolKind.ComparePlusPlus:
                        return "Compare++";
                    case ToolKind.CodeCompare:
                        return "CodeCompare";
                    case ToolKind.ExamDiff:
                        return "ExamDiff";
                    case ToolKind.Guiffy:
                        return "Guiffy";

                    default:
                        return "Custom";
                }
            }
            public override int GetHashCode()
            {
                return this.Kind.GetHashCode();
            }

            /// <summary>
            /// Only another Tool of the same Kind is equal. This matches GetHashCode, so lookups
            /// such as Contains or dictionary keys treat same-kind tools as one.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj != null && obj is Tool && (obj as Tool).Kind == this.Kind)
                    return true;

                return false;
            }


            /// <summary>
            /// True when the kind has a title prefix for side 1; the side-2 prefix comes from the
            /// same per-kind switch, so both sides agree.
            /// </summary>
            public bool SupportsTitle
            {
                get { return !string.IsNullOrEmpty(GetTitleNArg(1)); }
            }
        }
    }
}
