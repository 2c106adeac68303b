using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Commonly used string operations
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// Shared separator for splitting "key=value" rows in StringToDictionary, so each call does
        /// not allocate a new array.
        /// </summary>
        public static readonly char[] EqualSignArray = "=".ToCharArray();

        public enum TrimOptions
        {
            None = 0,
            Leading = 1,
            Trailing = 2,
            Both = 3
        }

        /// <summary>
        /// Lower-case spellings listed to show users which values count as booleans. StrToBool does
        /// not read this list: it also accepts any value starting with "y", and it returns false
        /// for anything it does not recognise.
        /// </summary>
        public static readonly List<string> ValidBooleanValues = new List<string>() { "true", "false", "y", "n", "yes", "no", "1", "0" };
        /// <summary>
        /// One accepted value per line, for display in messages or tooltips.
        /// </summary>
        public static readonly string ValidBooleansExample = string.Join(Environment.NewLine, ValidBooleanValues.ToArray());

        /// <summary>
        /// Checks whether the passed in string is a valid e-mail address.
        /// </summary>
        /// <param name="email">e-mail address</param>
        /// <returns>true if the address is valid; false otherwise</returns>
        public static bool IsValidEmail(string email)
        {
            return MailUtilities.IsValidEmail(email);
        }

        /// <summary>
        /// Is obj Null or DBNull
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>true if obj is null or DBNull; false otherwise</returns>
        public static bool IsNull(this object obj)
        {
            // DBNull.Value is compared first, so values read from a DataRow count as null along
            // with plain null references.
            return (obj == DBNull.Value) || (obj == null);
        }

        public static bool IsNotNull(this object obj)
        {
            return !IsNull(obj);
        }

        /// <summary>
        /// Is obj null or an empty string
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>true if obj is null, DBNull or empty string</returns>
        public static bool IsNullOrEmptyString(object obj)
        {
            // Only a string of length zero counts as empty. A string of spaces is not empty here.
            return (obj == DBNull.Value) || (obj == null) || ((obj is string) && (((string)obj).Length == 0));
        }

        /// <summary>
        /// Similar to built in COALESCE function that does NOT maintain datatype of passed arguments.
        /// This is useful for SetValue (empty or NULL) check if null or empty string, then use the substitution value
        /// </summary>
        /// <param name="validation">the value to validate</param>
        /// <param name="substitution">the value to use if the validation value is null or empty string</param>
        /// <returns></returns>
        public static object Coalesce(object validation, object substitution)
        {
            // A string is judged by String.IsNullOrEmpty, so "" is replaced by the substitution.
            // Any other type is judged by IsNull only, so 0 or false are kept as they are.
            if (validation is string)
            {
                if (!String.IsNullOrEmpty((string)validation))
                    return validation;
                return substitution;
            }
            else
            {
                if (!StringUtils.IsNull(validation))
                    return validation;
                return substitution;
            }
        }

        /// <summary>
        /// Joins non-blank tokens in array with delimiter between each token.
        /// </summary>
        /// <param name="delimiter">string inserted between tokens</param>
        /// <param name="tokens">array of string tokens</param>
        /// <param name="includeBlank">boolean? include blank sub-strings?</param>
        /// <returns></returns>
        public static String JoinString(string delimiter, String[] tokens, bool includeBlank)
        {
            // A null or empty array gives "" without entering the range overload.
            if (tokens != null && tokens.Length > 0)
                return JoinString(delimiter, tokens, includeBlank, 0, tokens.Length);

            return String.Empty;
        }

        /// <summary>
        /// Joins non-blank tokens in array with delimiter between each token.
        /// </summary>
        /// <param name="delimiter">string inserted between tokens</param>
        /// <param name="tokens">array of string tokens</param>
        /// <param name="includeBlank">should blank sub-strings be inclued int he final string</param>
        /// <param name="startIndex">index of token to start</param>
        /// <param name="endIndex">index of token to end</param>
        /// <returns></returns>
        public static String JoinString(string delimiter, String[] tokens, bool includeBlank, int startIndex, int endIndex)
        {
            string newString = String.Empty;
            // The loop is clamped to [max(startIndex,0), min(endIndex,Length)). An endIndex past
            // the end stops at the last token, and a negative startIndex starts at 0.
            if (tokens != null && tokens.Length > startIndex)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = Math.Max(startIndex, 0); i < Math.Min(endIndex, tokens.Length); i++)
                {
                    String s = tokens[i];
                    // When includeBlank is false, null entries and entries that are only trailing
                    // whitespace are skipped.
                    if (includeBlank || (!StringUtils.IsNull(s) && s.TrimEnd().Length > 0))
                    {
                        // The delimiter goes before every token except the first one in range.
                        // Tokens skipped as blank add no delimiter. For example, {"", "a"} with
                        // "," gives "a".
                        if (i > Math.Max(startIndex, 0) && (includeBlank || sb.Length > 0))
                            sb.Append(delimiter);

                        sb.Append(s);
                    }
                }
                newString = sb.ToString();
            }

            return newString;
        }

        /// <summary>
        /// Joins tokens in array with delimiter between each token.
        /// </summary>
        /// <param name="delimiter">string inserted between tokens</param>
        /// <param name="tokens">array of int tokens</param>
        /// <returns></returns>
        public static String JoinString(string delimiter, int[] tokens)
        {
            string newString = string.Empty;

            // Null or empty input gives "", never null.
            if (tokens != null && tokens.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                bool first = true;
                foreach (int token in tokens)
                {
                    // A delimiter is placed between ints only, so {1,2,3} with "," gives "1,2,3".
                    if (!first)
                        sb.Append(delimiter);
                    first = false;
                    sb.Append(token);
                }
                newString = sb.ToString();
            }

            return newString;
        }

        /// <summary>
        /// Replaces CR, LF, and combinations of CR, LF, TAB, SPACE characters
        /// in a string with the replacement string.
        /// </summary>
        /// <param name="str">string to have newlines replaced</param>
        /// <param name="replacement">string to replace newlines</param>
        /// <returns>new string with newlines replaced</returns>
        public static string ReplaceSpecialChars(string str, string replacement)
        {
            // The order matters. Environment.NewLine ("\r\n" on Windows) is replaced before the
            // bare "\n", so a CRLF pair becomes a single replacement and not a stray "\r" plus a
            // replacement. Because "\n" is replaced second, the "\t\n" and "\n\t" patterns can no
            // longer match by the time they run. Tabs next to newlines therefore survive as tabs.
            string[] specialChars = new string[] { Environment.NewLine, "\n", "\t\n", "\n\t" };

            // A null str makes the StringBuilder constructor start empty, so the result is "" and
            // not null.
            StringBuilder sb = new StringBuilder(str);

            foreach (string toReplace in specialChars)
            {
                sb.Replace(toReplace, replacement);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Compare 2 strings representing doubles as doubles. 
        /// In scientific notation, the number of digits after the decimal point is limited to 6, 
        /// so 3.856785891E-7 need to be parsed as double instead of string simply because of different precision.         
        /// </summary>
        /// <param name="s1">s1</param>
        /// <param name="s2">s2</param>
        /// <returns>1: if s1 > s2 as double; -1 if s1 < s2 as double; 0 if s1 == s2 as double; 
        /// if s1 or s2 is not a double, normal string comparison.</returns>
        public static int CompareAsDouble(string s1, string s2)
        {
            double d1;
            double d2;
            // Both sides are trimmed and parsed with the invariant culture, so "1.5E-7" and
            // "1.50e-07" compare as equal numbers. A null argument throws on Trim before any
            // comparison.
            bool bd1 = Double.TryParse(s1.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d1);
            bool bd2 = Double.TryParse(s2.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d2);
            // Numeric order is used only when both strings parse. If either one fails, the two are
            // compared as strings. For example, "10" vs "abc" is compared as text.
            if (bd1 && bd2)
            {
                if (d1 < d2) return -1;
                else if (d1 > d2) return 1; else return 0;
            }
            else return System.Collections.Comparer.Default.Compare(s1, s2);
        }

        /// <summary>
        /// Convert a string to short value
        /// </summary>
        /// <param name="s">A string.</param>
        /// <param name="def">The default value to return if s is out of the range of short.</param>
        /// <returns>The string converted to a primitive short</returns>
        public static short StrToShort(string s, short defaultValue)
        {
            short i = defaultValue;

            if (!String.IsNullOrEmpty(s))
            {
                // The invariant culture is tried first, so "1,000" style group separators are
                // rejected here and a value written the same way on every machine parses the same.
                // The current-culture retry then catches locale-formatted input.
                if (Int16.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                    return i;

                // try again with current culture
                if (Int16.TryParse(s, out i))
                    return i;
            }
            // Empty, null, unparseable or out-of-range input (for example "40000" for short) all
            // give defaultValue. The failed TryParse has overwritten i, so i is not returned.
            return defaultValue;
        }

        /// <summary>
        /// Convert a string to int value
        /// </summary>
        /// <param name="s">A string.</param>
        /// <param name="def">The default value to return if s is out of the range of int.</param>
        /// <returns>The string converted to a primitive int.</returns>
        public static int StrToInt(this string s, int defaultValue)
        {
            int i = defaultValue;
            if (!String.IsNullOrEmpty(s))
            {
                if (Int32.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                    return i;

                // try again with current culture
                if (Int32.TryParse(s, out i))
                    return i;
            }
            return defaultValue;
        }

        /// <summary>
        /// Convert a string to uint value
        /// </summary>
        /// <param name="s">A string.</param>
        /// <param name="defaultValue">The default value to return if s is out of the range of uint.</param>
        /// <returns>The string converted to a primitive uint.</returns>
        public static uint StrToUInt(string s, uint defaultValue)
        {
            uint i = defaultValue;

            if (!String.IsNullOrEmpty(s))
            {
                if (UInt32.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                    return i;

                // try again with current culture
                if (UInt32.TryParse(s, out i))
                    return i;
            }
            return defaultValue;
        }

        /// <summary>
        /// Convert a string to ushort value
        /// </summary>
        /// <param name="s">A string.</param>
        /// <param name="defaultValue">The default value to return if s is out of the range of ushort.</param>
        /// <returns>The string converted to a primitive ushort.</returns>
        public static ushort StrToUShort(string s, ushort defaultValue)
        {
            ushort i = defaultValue;

            if (!String.IsNullOrEmpty(s))
            {
                if (UInt16.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                    return i;

                // try again with current culture
                if (UInt16.TryParse(s, out i))
                    return i;
            }
            return defaultValue;
        }

        /// <summary>
        /// Convert a hex string to int value
        /// </summary>
        /// <param name="s">A hex string.</param>
        /// <param name="defaultValue">The default value to return if s is out of the range of int.</param>
        /// <returns>The hex string converted to a primitive int.</returns>
        public static int HexStrToInt(string s, int defaultValue)
        {
            int i = defaultValue;

            if (!String.IsNullOrEmpty(s))
            {
                // remove leading whitespace, '0', or 'x' characters
                string toParse = s.TrimStart(' ', '0', 'x', 'X');
                if (toParse.Length == 0 && s.IndexOf('0') >= 0)
                    toParse = "0";
                // NumberStyles.HexNumber does not accept a "0x" prefix, hence the TrimStart above.
                // Trimming also removes every leading '0' and any 'x' anywhere in the leading run.
                // "0" and "000" therefore become "", which is then parsed as "0".
                bool wrote = Int32.TryParse(toParse, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out i);
                if (wrote)
                    return i;
            }
            return defaultValue;
        }

        /// <summary>
        /// Convert a hex string to uint value
        /// </summary>
        /// <param name="s">A hex string.</param>
        /// <param name="defaultValue">The default value to return if s is out of the range of uint.</param>
        /// <returns>The hex string converted to a primitive uint.</returns>
        public static uint HexStrToUInt(string s, uint defaultValue)
        {
            uint i = defaultValue;

            if (!String.IsNullOrEmpty(s))
            {
                // remove leading whitespace, '0', or 'x' characters
                string toParse = s.TrimStart(' ', '0', 'x', 'X');
                if (toParse.Length == 0 && s.IndexOf('0') >= 0)
                    toParse = "0";
                bool wrote = UInt32.TryParse(toParse, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out i);
                if (wrote)
                    return i;
            }
            return defaultValue;
        }

        /// <summary>
        /// Convert a string to long value
        /// </summary>
        /// <param name="s">A string.</param>
        /// <param name="def">The default value to return if s is null or out of the range of int64.</param>
        /// <returns>The string converted to a primitive long</returns>
        public static long StrToLong(string s, long defaultValue)
        {
            long l = defaultValue;

            if (!String.IsNullOrEmpty(s))
            {
                if (Int64.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
                    return l;

                // try again with current culture
                if (Int64.TryParse(s, out l))
                    return l;
            }
            return defaultValue;
        }

        /// <summary>
        /// Convert a string to ulong value
        /// </summary>
        /// <param name="s">A string.</param>
        /// <param name="defaultValue">The default value to return if s is null or out of the range of uint64.</param>
        /// <returns>The string converted to a primitive ulong</returns>
        public static ulong StrToULong(string s, ulong defaultValue)
        {
            ulong l = defaultValue;

            if (!String.IsNullOrEmpty(s))
            {
                if (UInt64.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
                    return l;

                // try again with current culture
                if (UInt64.TryParse(s, out l))
                    return l;
            }
            return defaultValue;
        }

        /// <summary>
        /// Convert a string to double value
        /// </summary>
        /// <param name="s">A string.</param>
        /// <param name="def">The default value to return if s is out of the range of double.</param>
        /// <returns>The string converted to a primitive double</returns>
        public static double StrToDouble(string s, double defaultValue)
        {
            double d = defaultValue;

            if (!String.IsNullOrEmpty(s))
            {
                // NumberStyles.Float takes exponents such as "3.8E-7", but in the invariant pass
                // it does not take group separators. The current-culture retry uses
                // Float|AllowThousands.
                if (Double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return d;

                if (Double.TryParse(s, out d))
                    return d;
            }
            return defaultValue;
        }

        /// <summary>
        /// Convert a string to decimal value
        /// </summary>
        /// <param name="s">A string.</param>
        /// <param name="defaultValue">The default value to return if s is out of the range of decimal.</param>
        /// <returns>The string converted to a decimal</returns>
        public static decimal StrToDecimal(string s, decimal defaultValue)
        {
            decimal dec = defaultValue;

            if (!String.IsNullOrEmpty(s))
            {
                // The invariant pass allows a decimal point and a leading sign but no exponent,
                // so "-1.5" is read the same on every machine.
                if (decimal.TryParse(s, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out dec))
                    return dec;

                if (decimal.TryParse(s, out dec))
                    return dec;
            }
            return defaultValue;
        }

        /// <summary>
        /// Use this instead of regular Boolean.TryParse because values such as "" or Null
        /// are allowed from database by default.
        /// Values starting with "y" and "1" are also treated as true.
        /// </summary>
        /// <param name="s">string value</param>
        /// <param name="defaultValue">value returned if s is null or empty</param>
        /// <returns>bool value</returns>
        public static bool StrToBool(string s, bool defaultValue)
        {
            bool b = defaultValue;
            if (!String.IsNullOrEmpty(s))
            {
                // Boolean.TryParse accepts only "true"/"false", ignoring case and surrounding
                // whitespace.
                if (Boolean.TryParse(s, out b))
                    return b;

                // Any other non-empty text is decided here and never reaches defaultValue. Text
                // starting with "y" (for example "yes", "Y") or exactly "1" is true. Everything
                // else, including "0", "n" or "junk", is false.
                string sLower = s.ToLower();
                return (sLower.StartsWith("y") || (s == "1"));
            }

            return defaultValue;
        }

        /// <summary>
        /// Encapsulates a try/catch wrapper around converting strings to GUIDs
        /// </summary>
        /// <param name="s">The string to be converted</param>
        /// <param name="defaultValue">The default value to return in case of failure</param>
        /// <returns>A GUID</returns>
        public static Guid StrToGuid(string s, Guid defaultValue)
        {
            Guid g;
            if (!String.IsNullOrEmpty(s))
            {
                // The Guid constructor throws on a bad format, so any failure is turned into
                // defaultValue.
                try
                {
                    g = new Guid(s);
                }
                catch
                {
                    g = defaultValue;
                }
            }
            else
            {
                return defaultValue;
            }

            return g;
        }

        /// <summary>
        /// Converts strings to date/time, falling back to the default value
        /// </summary>
        /// <param name="s">The string to be converted</param>
        /// <param name="defaultValue">The default DateTime object</param>
        /// <returns>A DateTime object</returns>
        public static DateTime StrToDate(string s, DateTime defaultValue)
        {
            DateTime dt = defaultValue;
            if (!string.IsNullOrEmpty(s))
            {
                // The invariant culture is tried first, so ISO-like and US-ordered dates parse the
                // same on every machine. The current-culture retry handles local formats. For
                // example, "31/12/2020" fails invariant and may succeed under a day-first culture.
                if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                    return dt;

                if (DateTime.TryParse(s, out dt))
                    return dt;
            }
            return defaultValue;
        }

        /// <summary>
        /// Removes quotes from a c# string
        /// </summary>
        /// <param name="s">Strings with quotes within it</param>
        /// <returns>String without quotes</returns>
        public static String Unquote(String s)
        {
            // Every double quote is removed, not only an outer pair. For example, a"b"c becomes
            // abc. Single quotes are kept.
            if (s != null)
                return s.Replace("\"", "");
            return s;
        }

        /// <summary>
        /// Returns the inidex of the first occurance of any string arguments passed in
        /// </summary>
        /// <param name="s">The string to match against</param>
        /// <param name="startIndex">The index to start examining</param>
        /// <param name="ignoreCase">True, tokens and s are all made lower case</param>
        /// <param name="tokensToSearchFor">list of strings to look for</param>
        /// <returns>The int index, or -1 if none found</returns>
        public static int IndexOfAny(string s, int startIndex, bool ignoreCase, out string foundToken, params string[] tokensToSearchFor)
        {
            int result = -1;
            foundToken = String.Empty;

            if (!String.IsNullOrEmpty(s) && tokensToSearchFor != null && tokensToSearchFor.Length > 0)
            {
                // The lowered copy is compared, but the reported index still applies to the
                // original s.
                string compare = ignoreCase ? s.ToLower() : s;
                string[] tokens = tokensToSearchFor;

                // With ignoreCase, the caller's tokensToSearchFor array is lowered in place,
                // because tokens refers to the same array. foundToken is therefore reported in
                // lower case.
                if (ignoreCase)
                    for (int j = 0; j < tokens.Length; j++)
                        if (tokens[j] != null)
                            tokens[j] = tokens[j].ToLower();

                for (int i = 0; i < tokens.Length; i++)
                {
                    if (tokens[i] != null)
                    {
                        // startIndex applies to every token and must lie within s, or IndexOf
                        // throws.
                        int tempIndex = compare.IndexOf(tokens[i], startIndex);
                        if (tempIndex > -1)
                        {
                            // The earliest match wins. On a tie, the first token in the argument
                            // list is kept.
                            if (result == -1 || tempIndex < result)
                            {
                                result = tempIndex;
                                foundToken = tokensToSearchFor[i];
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets a human readable form of the passed in byte size
        /// </summary>
        /// <param name="sizeInBytes">Size in bytes</param>
        /// <returns>Human readable string description denoting byte/kB/MB/GB/TB/PB</returns>
        public static string GetHumanReadableSize(decimal sizeInBytes)
        {
            // The thresholds are powers of 1024 (2^10 through 2^50). For example, 1536 gives "1.5
            // kB", and 1048576 gives "1 MB" because "0.##" drops trailing zeros.
            if (sizeInBytes < 1024)
                return string.Format("{0} B", sizeInBytes.ToString("0"));
            else if (sizeInBytes < 1048576)
                return string.Format("{0} kB", (sizeInBytes / 1024).ToString("0.##"));
            else if (sizeInBytes < 1073741824)
                return string.Format("{0} MB", (sizeInBytes / 1024 / 1024).ToString("0.##"));
            else if (sizeInBytes < 1099511627776)
                return string.Format("{0} GB", (sizeInBytes / 1024 / 1024 / 1024).ToString("0.##"));
            else if (sizeInBytes < 1125899906842624)
                return string.Format("{0} TB", (sizeInBytes / 1024 / 1024 / 1024 / 1024).ToString("0.##"));
            else
                return string.Format("{0} PB", (sizeInBytes / 1024 / 1024 / 1024 / 1024 / 1024).ToString("0.##"));
        }

        /// <summary>
        /// Gets the raw value from the human readable string.  So if you pass in 1kb
        /// you will get back the number 1024.
        /// </summary>
        /// <param name="size">1kb, 1gb, and so on.</param>
        /// <returns></returns>
        public static ulong GetFromHumanReadableSize(string size, ulong defaultValue)
        {
            // The result is built as a double so fractions such as "1.5g" can be scaled. The
            // default is carried through the same path.
            double val = defaultValue;

            if (!String.IsNullOrEmpty(size))
            {
                string s = size.Trim();

                // find the first non-digit character
                // not counting '.'
                int firstNonDigitOrDecimalIndex = -1;
                // Scanning stops at the first character that is neither a digit nor '.'. A sign or
                // exponent therefore ends the number early. For example, "-5k" fails to parse ""
                // and gives defaultValue.
                for (int i = 0; i < s.Length; ++i)
                {
                    if (!char.IsDigit(s[i]) && s[i] != '.')
                    {
                        firstNonDigitOrDecimalIndex = i;
                        break;
                    }
                }

                // entire string was a number
                if (firstNonDigitOrDecimalIndex == -1)
                {
                    // A plain number is parsed from the untrimmed original by StrToDouble, which
                    // also accepts surrounding whitespace.
                    val = StrToDouble(size, defaultValue);
                }
                else if (Double.TryParse(s.Substring(0, firstNonDigitOrDecimalIndex), out val))
                {
                    string type = s.Substring(firstNonDigitOrDecimalIndex).Trim();

                    // An unknown suffix leaves val unscaled. For example, "2xb" gives 2.
                    switch (type.ToLower())
                    {
                        case "kb":
                        case "k":
                            {
                                // For example, "1.5k" gives 1.5 * 1024 = 1536.
                                val *= 1024;
                                break;
                            }
                        case "mb":
                        case "m":
                            {
                                val *= 1048576;
                                break;
                            }
                        case "gb":
                        case "g":
                            {
                                val = val * 1024 * 1024 * 1024;
                                break;
                            }
                        case "tb":
                        case "t":
                            {
                                val = val * 1024 * 1024 * 1024 * 1024;
                                break;
                            }
                        case "pb":
                        case "p":
                            {
                                val = val * 1024 * 1024 * 1024 * 1024 * 1024;
                                break;
                            }
                    }
                }
                else
                    val = defaultValue;
            }

            // Convert.ToUInt64 rounds to the nearest value, with halves going to even. It throws
            // OverflowException for negative values or values above ulong.MaxValue, for example a
            // large count of "pb".
            return Convert.ToUInt64(val);
        }

        /// <summary>
        /// Split token at char position.  Usefull for key=value strings, but used 
        /// to optimize splitting on a single character delimiter.
        /// </summary>
        /// <param name="s">string</param>
        /// <param name="delimiter">char delimiter delimiter</param>
        /// <param name="name">out the key</param>
        /// <param name="value">out the value</param>
        /// <returns>true if token was returned; false otherwise</returns>
        public static bool SplitKeyValuePair(string s, char delimiter, out string name, out string value)
        {
            // A null s throws here. Position 0 counts as no key: "=x" gives false with empty
            // outputs. A delimiter at the end gives an empty value, so "k=" gives ("k", "").
            int splitPos = s.IndexOf(delimiter);
            // splitPos < s.Length is always true once IndexOf has found a match.
            if (splitPos > 0 && splitPos < s.Length)
            {
                name = s.Substring(0, splitPos);
                // Only the first delimiter splits, so "a=b=c" gives name "a" and value "b=c".
                value = s.Substring(splitPos + 1);
                return true;
            }
            name = string.Empty;
            value = string.Empty;
            return false;
        }

        /// <summary>
        /// Split token a particular position.  Usefull for key=value strings.
        /// </summary>
        /// <param name="s">string</param>
        /// <param name="delimiter">string delimiter</param>
        /// <param name="name">out the key</param>
        /// <param name="value">out the value</param>
        /// <returns>true if token was returned; false otherwise</returns>
        public static bool SplitKeyValuePair(string s, string delimiter, out string name, out string value)
        {
            // IndexOf(string) uses a culture-sensitive comparison. Only the first occurrence of
            // the delimiter splits.
            int splitPos = s.IndexOf(delimiter);
            if (splitPos > 0 && splitPos < s.Length)
            {
                name = s.Substring(0, splitPos);
                // The value starts after the whole delimiter. For example, "a::b" with "::" gives
                // ("a", "b").
                value = s.Substring(splitPos + delimiter.Length);
                return true;
            }
            name = string.Empty;
            value = string.Empty;
            return false;
        }

        /// <summary>
        /// Converts strings which are in camel notation to underscore notation.
        /// This means internalCamelCasedName becomes internal_Camel_Cased_Name.
        /// strings not in "Pascal" or "camel" notation will be returned as is.
        /// </summary>
        /// <param name="camelString">pascal string to convert</param>
        /// <returns>string with _ inserted before capital letters</returns>
        public static string PascalToUnderscoreNotation(string camelString)
        {
            string newString = camelString;
            // Strings of two characters or fewer are returned unchanged.
            if (!string.IsNullOrEmpty(camelString) && camelString.Length > 2)
            {
                char prevChar = camelString[0];
                char lastAppendedChar = prevChar;

                // The capacity covers the worst case of one underscore per character.
                StringBuilder sb = new StringBuilder(camelString.Length * 2);
                sb.Append(prevChar);
                bool prevCharIsUpper = char.IsUpper(prevChar);
                for (int i = 1; i < camelString.Length; i++)
                {
                    char thisChar = camelString[i];
                    bool thisCharIsUpper = char.IsUpper(thisChar);
                    bool nextCharIsLower = ((i < camelString.Length - 1) && (char.IsLower(camelString[i + 1])));
                    // No underscore is added right after an existing one, so "my_Name" is not
                    // doubled to "my__Name".
                    if (lastAppendedChar != '_')
                        if (
                            (thisCharIsUpper && !prevCharIsUpper) || // a run of lower case or one lower case followed by upper case
                            (thisCharIsUpper && nextCharIsLower == true)) // two upper followed by lowercase
                        {
                            sb.Append('_');
                        }

                    prevCharIsUpper = thisCharIsUpper;
                    sb.Append(thisChar);
                    lastAppendedChar = thisChar;
                }
                newString = sb.ToString();
            }
            return newString;
        }

        /// <summary>
        /// This reverses whats passed in.
        /// </summary>
        /// <param name="s">string thats getting reversed</param>
        /// <returns>same string reversed</returns>
        public static string ReverseString(string s)
        {
            if (!String.IsNullOrEmpty(s))
            {
                char[] charArray = s.ToCharArray();

                // This reverses UTF-16 code units, so surrogate pairs and combining marks come out
                // in the wrong order.
                Array.Reverse(charArray);

                string reversedString = new string(charArray);
                return reversedString;
            }
            return s;
        }

        /// <summary>
        /// Converts a dictionary to a string, which can be recreated to a dictionary
        /// later via StringToDictionary().
        /// </summary>
        /// <param name="dict">dictionary to convert to a string</param>
        /// <returns>string containing all the data in the dictionary</returns>
        public static string DictionaryToString(Dictionary<string, string> dict)
        {
            // The defaults match the single-argument StringToDictionary, which splits rows on '\n'
            // and keys on the first '='.
            return DictionaryToString(dict, "=", "\n");
        }

        /// <summary>
        /// Converts a dictionary to a string, which can be recreated to a dictionary
        /// later via StringToDictionary(s, delimiter, rowDelim) with the corresponding
        /// delimiter and rowDelimiter
        /// </summary>
        /// <param name="dict">dictionary to convert to a string</param>
        /// <param name="delimiter">value seperator delimiter.</param>
        /// <param name="rowDelimiter">each row delimiter</param>
        public static string DictionaryToString(Dictionary<string, string> dict, string delimiter, string rowDelimiter)
        {
            StringBuilder sb = new StringBuilder();
            if (dict != null)
            {
                foreach (string key in dict.Keys)
                {
                    // Null values are written as empty text. Keys or values that contain the
                    // delimiter or row delimiter will not split back the same way.
                    sb.AppendFormat("{0}{2}{1}{3}", key, dict[key] == null ? string.Empty : dict[key], delimiter, rowDelimiter);
                }
            }
            // Only the trailing row delimiter is meant to be dropped, but any trailing CR, LF, tab
            // or space is removed. A trailing space in the last value is therefore lost.
            return TrimEnd(sb).ToString();
        }

        /// <summary>
        /// Converts a dictionary to a string, which can be recreated to a dictionary
        /// later via StringToDictionary().
        /// </summary>
        /// <param name="dict">dictionary to convert to a string</param>
        /// <returns>string containing all the data in the dictionary</returns>
        public static string DictionaryToString(Dictionary<string, int> dict)
        {
            return DictionaryToString(dict, "=", "\n");
        }

        /// <summary>
        /// Converts a dictionary to a string, which can be recreated to a dictionary
        /// later via StringToDictionary(s, delimiter, rowDelim) with the corresponding
        /// delimiter and rowDelimiter
        /// </summary>
        /// <param name="dict">dictionary to convert to a string</param>
        /// <param name="delimiter">value seperator delimiter.</param>
        /// <param name="rowDelimiter">each row delimiter</param>
        public static string DictionaryToString(Dictionary<string, int> dict, string delimiter, string rowDelimiter)
        {
            StringBuilder sb = new StringBuilder();
            if (dict != null)
            {
                foreach (string key in dict.Keys)
                {
                    // The int is formatted with the current culture.
                    sb.AppendFormat("{0}{2}{1}{3}", key, dict[key].ToString(), delimiter, rowDelimiter);
                }
            }
            return TrimEnd(sb).ToString();
        }

        /// <summary>
        /// Converts a List to a string, which can be recreated to a list
        /// later via StringToList(s).
        /// </summary>
        /// <param name="list">list to convert to a string</param>
        /// <returns>string containing all the data in the List</returns>
        public static string ListToString(List<string> list)
        {
            StringBuilder sb = new StringBuilder();
            if (list != null)
            {
                foreach (string s in list)
                {
                    // Every item gets a '\n'. TrimEnd then drops the last one, along with trailing
                    // whitespace and any empty items at the end. StringToList therefore cannot
                    // restore them.
                    sb.AppendFormat("{0}\n", s);
                }
            }
            return TrimEnd(sb).ToString();
        }

        /// <summary>
        /// This Converts a string containing data (created via a string.Format) and converts
        /// it to a dictionary.  This string should look like this:
        /// key1=value1\nkey2=value2\n\..
        /// </summary>
        /// <param name="s">string created by the DictionaryToString()</param>
        /// <returns>The orginial dictionary</returns>
        public static Dictionary<string, string> StringToDictionary(this string s)
        {
            Dictionary<string, string> dict = null;
            if (!string.IsNullOrEmpty(s))
            {
                // Empty rows are dropped, and a duplicate key keeps its last value. An empty or
                // null input gives null and not an empty dictionary.
                string[] rows = s.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (rows != null && rows.Length > 0)
                {
                    dict = new Dictionary<string, string>();
                    string[] tokken;
                    foreach (string row in rows)
                    {
                        // The split is limited to 2 parts, so values may contain '='. A row with
                        // no '=' becomes a key with an empty value.
                        tokken = row.Split(EqualSignArray, 2);
                        if (tokken != null && tokken.Length > 0)
                        {
                            dict[tokken[0]] = (tokken.Length > 1) ? tokken[1] : string.Empty;
                        }
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// This Converts a string containing data (created via a string.Format) and converts
        /// it to a dictionary.
        /// </summary>
        /// <param name="s">string created by the DictionaryToString()</param>
        /// <returns>The orginial dictionary</returns>
        public static Dictionary<string, string> StringToDictionary(string s, string delimiter, string rowDelimiter)
        {
            Dictionary<string, string> dict = null;
            if (!string.IsNullOrEmpty(s))
            {
                // Splitting by a string delimiter uses an ordinal comparison. Empty rows are
                // dropped.
                string[] rows = s.Split(new string[] { rowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
                if (rows != null && rows.Length > 0)
                {
                    dict = new Dictionary<string, string>();
                    string[] tokken;
                    foreach (string row in rows)
                    {
                        tokken = row.Split(new string[] { delimiter }, 2, StringSplitOptions.None);
                        if (tokken != null && tokken.Length > 0)
                        {
                            dict[tokken[0]] = (tokken.Length > 1) ? tokken[1] : string.Empty;
                        }
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// This Converts a string containing data (created via a string.Format) and converts
        /// it to a list.  This string should look like this:
        /// Line 1\nLine 2\n\..
        /// </summary>
        /// <param name="s">string created by the ListToString</param>
        /// <returns>The orginial list</returns>
        public static List<string> StringToList(this string s)
        {
            List<string> list = null;
            if (!string.IsNullOrEmpty(s))
            {
                // Empty rows are kept here, unlike StringToDictionary, so "a\n\nb" gives three
                // items. Null or "" gives null.
                string[] rows = s.Split('\n');
                if (rows != null && rows.Length > 0)
                {
                    list = new List<string>();
                    foreach (string row in rows)
                    {
                        list.Add(row);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Trims the white space character from string builder.
        /// </summary>
        /// <param name="sb">StringBuilder containing string in which to trim white-space</param>
        /// <returns>Trimmed StringBuilder</returns>
        public static StringBuilder TrimEnd(this System.Text.StringBuilder sb)
        {
            // Only CR, LF, tab and space are removed, and the same builder is changed in place and
            // returned.
            while (
                (sb.Length > 0) &&
                (
                (sb[sb.Length - 1] == '\r') ||
                (sb[sb.Length - 1] == '\n') ||
                (sb[sb.Length - 1] == '\t') ||
                (sb[sb.Length - 1] == ' ')))
            {
                sb.Remove(sb.Length - 1, 1);
            }
            return sb;
        }

        /// <summary>
        /// This method takes a string that is url encoded and decodes it
        /// </summary>
        /// <param name="s">string to decode</param>
        /// <returns>resulting decoded string</returns>
        public static string URLDecode(string s)
        {
            string returnString = s;

            int curIndex = 0;
            // Each input char yields at most one byte, so s.Length bytes is always enough. A null
            // s throws on this line.
            byte[] decodedBytes = new byte[s.Length];
            int decodedLength = 0;
            while (curIndex < s.Length)
            {
                char c = s[curIndex];
                // A '%' needs two following characters to be checked. A '%' in the last two
                // positions is copied as a literal byte.
                if (c == '%' && curIndex < s.Length - 2)
                {
                    if ((s[curIndex + 1] >= '0' && s[curIndex + 1] <= '9') ||
                        (s[curIndex + 1] >= 'A' && s[curIndex + 1] <= 'F') ||
                        (s[curIndex + 1] >= 'a' && s[curIndex + 1] <= 'f'))
                    {
                        if ((s[curIndex + 2] >= '0' && s[curIndex + 2] <= '9') ||
                            (s[curIndex + 2] >= 'A' && s[curIndex + 2] <= 'F') ||
                            (s[curIndex + 2] >= 'a' && s[curIndex + 2] <= 'f'))
                        {
                            // if this is encoded string will treat as encoded
                            string temp = string.Empty + s[curIndex + 1] + s[curIndex + 2];
                            // A valid "%XX" becomes one raw byte. Multi-byte UTF-8 sequences such
                            // as "%C3%A9" are put back together by the GetString call below.
                            decodedBytes[decodedLength++] = Convert.ToByte(Convert.ToInt32(temp, 16));
                            curIndex += 3;
                            continue;
                        }
                    }
                }
                if (c == '+')
                {
                    // '+' stands for a space, as in form encoding. A literal plus must arrive as
                    // "%2B".
                    decodedBytes[decodedLength++] = 0x20; // space
                }
                else
                {
                    // Plain characters are cut to their low byte. Characters above U+00FF in the
                    // input therefore do not survive decoding.
                    decodedBytes[decodedLength++] = (byte)c;
                }
                curIndex++;
            }
            // Invalid UTF-8 byte sequences become U+FFFD replacement characters.
            returnString = System.Text.Encoding.UTF8.GetString(decodedBytes, 0, decodedLength);

            return returnString;
        }

        /// <summary>
        /// Checks if an encoding specified in an ascii string contains a byte-order mark (BOM)
        /// </summary>
        /// <param name="encodingString">the string to check (eg. "UTF16")</param>
        /// <returns>whether the encoding has a byte-order mark (BOM)</returns>
        public static bool HasBOM(string encodingString)
        {
            // Encoding.GetEncoding throws for an unknown name.
            Encoding enc = Encoding.GetEncoding(encodingString);
            return HasBOM(enc);
        }

        /// <summary>
        /// Checks if an system.text.encoding instance contains a byte-order mark (BOM)
        /// </summary>
        /// <param name="encoding">the encoding instance to check</param>
        /// <returns>whether the encoding has a byte-order mark (BOM)</returns>
        public static bool HasBOM(Encoding encoding)
        {
            if (encoding != null)
                return encoding is UTF8Encoding || encoding is UTF32Encoding || encoding is UnicodeEncoding;
            else
                return false;
        }

        /// <summary>
        /// Clones an system.text.encoding instance without the byte-order mark (BOM).
        /// This should be used internally, as BOM corrupts in some situations (eg using ADO.NET
        /// to import into SQL Server, etc.)
        /// </summary>
        /// <param name="encoding">the encoding instance to clone</param>
        /// <returns>a clone of the encoding instance without the byte-order mark (BOM)</returns>
        /// <remarks>
        /// For more insight on BOM issues, see 
        /// - http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnglobdev/html/netxmlunicode.asp
        /// 
        /// Code is non-internationalized because we currently dont have strings file.
        /// </remarks>
        public static Encoding GetEncodingWithoutBOM(Encoding encoding)
        {
            if (encoding != null)
            {
                if (encoding is UTF8Encoding)
                    return new UTF8Encoding(false);
                if (encoding is UTF32Encoding)
                {
                    // This compares CodePage against WindowsCodePage to decide byte order. Only a
                    // remainder of exactly 1 selects big-endian.
                    bool bigEndian = (encoding.CodePage % encoding.WindowsCodePage) == 1;
                    return new UTF32Encoding(bigEndian, false);
                }
                if (encoding is UnicodeEncoding)
                {
                    bool bigEndian = (encoding.CodePage % encoding.WindowsCodePage) == 1;
                    return new UnicodeEncoding(bigEndian, false);
                }
            }
            // Other encodings and null are returned as given.
            return encoding;
        }

        /// <summary>
        /// Converts the string to lower case and then to Title Case
        /// using the current culture.
        /// </summary>
        /// <param name="input">input string</param>
        /// <returns>string in title case</returns>
        public static string ToTitleCase(this string input)
        {
            if (!String.IsNullOrEmpty(input))
            {
                // The text is lowered first because ToTitleCase leaves words that are entirely
                // upper case as they are. For example, "HELLO world" becomes "Hello World".
                return System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(input.ToLower());
            }
            return input;
        }
        /// <summary>
        /// Inserts a space before upper case letters that do not follow white space
        /// </summary>
        /// <param name="s">s to be split by upper case letters</param>
        /// <returns>the string split by uppser case letters</returns>
        public static string SplitByUpperCase(string s, bool treatConsecutiveUpperCharsAsSingleWord)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (!String.IsNullOrEmpty(s))
            {
                // lastChar holds the previous character of s.
                char lastChar = '\0';
                for (int i = 0; i < s.Length; ++i)
                {
                    char c = s[i];
                    if (char.IsUpper(c))
                    {
                        // No space is put after whitespace or before the first character. For
                        // example, "MyName" becomes "My Name".
                        if (i > 0 && lastChar != ' ' && lastChar != '\t' && lastChar != '\r' && lastChar != '\n')
                        {
                            if (treatConsecutiveUpperCharsAsSingleWord)
                            {
                                // With this flag set, a capital followed by another capital gets
                                // no space. For example, "SQLQuery" becomes "SQL Query".
                                bool isNextCharUpper = i < s.Length - 1 ? char.IsUpper(s[i + 1]) : false;
                                if (!isNextCharUpper)
                                {
                                    sb.Append(' ');
                                }
                            }
                            else
                            {
                                sb.Append(' ');
                            }
                        }
                    }
                    sb.Append(c);
                    lastChar = c;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns a string with a suffix appended if it does not already end in that suffix
        /// </summary>
        /// <param name="s">this string</param>
        /// <param name="suffix">Ending to check for</param>
        /// <returns></returns>
        public static string EnsureEndsWith(this string s, string suffix)
        {
            // A null s throws. The EndsWith check is culture-sensitive.
            if (!s.EndsWith(suffix))
                return s + suffix;

            return s;
        }

        /// <summary>
        /// Returns a string with a suffix appended if it does not already end in that suffix
        /// </summary>
        /// <param name="s">this string</param>
        /// <param name="suffix">Ending to check for</param>
        /// <returns></returns>
        public static string EnsureEndsWith(this string s, char suffix)
        {
            if (!s.EndsWith(suffix.ToString()))
                return s + suffix;

            return s;
        }

        /// <summary>
        /// Returns true if this string is null, empty
        /// or has only white space in it.
        /// </summary>
        /// <param name="s">this string</param>
        /// <returns></returns>
        public static bool IsNullOrEmptryWithTrim(this string s)
        {
            // The Trim in this check also catches tabs and line breaks.
            return s == null || string.IsNullOrEmpty(s.Trim());
        }

        /// <summary>
        /// This is a convenience method that trims the provided string from the start of the current string
        /// </summary>
        /// <param name="s"></param>
        /// <param name="trimStr"></param>
        /// <returns></returns>
        public static string TrimStart(this string s, string trimStr)
        {
            // Only one occurrence is removed, with a culture-sensitive StartsWith. For example,
            // "abab" trimmed by "ab" gives "ab".
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(trimStr) || s.StartsWith(trimStr) == false)
                return s;

            return s.Substring(trimStr.Length, s.Length - trimStr.Length);
        }

        /// <summary>Whether s matches a file-style mask ('*' any run of characters, '?' one character).</summary>
        public static bool FitsFileMask(this string s, string mask, bool ignoreCase)
        {
            string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(s ?? string.Empty, pattern, ignoreCase ? System.Text.RegularExpressions.RegexOptions.IgnoreCase : System.Text.RegularExpressions.RegexOptions.None);
        }
    }
}
