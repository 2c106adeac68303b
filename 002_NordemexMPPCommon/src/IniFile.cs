using System.Collections.Generic;
using System.IO;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// The sections of an INI file, each a map of its "key=value" lines. Blank lines and lines
    /// starting with ';' or '#' are ignored, names and values are trimmed, a repeated key keeps its
    /// last value, and keys before the first [section] go to the section named "".
    /// </summary>
    public class IniFile : Dictionary<string, Dictionary<string, string>>
    {
        public string FileName { get; private set; }

        public IniFile(string fileName)
        {
            FileName = fileName;
            Dictionary<string, string> section = null;
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!TryGetValue(name, out section))
                        this[name] = section = new Dictionary<string, string>();
                    continue;
                }
                if (section == null)
                    this[string.Empty] = section = new Dictionary<string, string>();
                int eq = line.IndexOf('=');
                if (eq < 0)
                    section[line] = string.Empty;
                else
                    section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }
    }
}
