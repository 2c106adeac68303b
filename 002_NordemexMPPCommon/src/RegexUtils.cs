using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Nordemex.MPP.Common
{
    /// <summary>Builds regular expressions that match literal text.</summary>
    public static class RegexUtils
    {
        /// <summary>The text as a pattern matching it literally.</summary>
        public static string EscapeRegexString(string text)
        {
            return Regex.Escape(text ?? string.Empty);
        }

        /// <summary>A pattern matching any one of the texts literally (longest first, so a text is not cut short by its prefix).</summary>
        public static string JoinRegexStrings(IEnumerable<string> texts)
        {
            return string.Join("|", texts.Where(t => !string.IsNullOrEmpty(t)).Distinct().OrderByDescending(t => t.Length).Select(EscapeRegexString));
        }
    }
}
