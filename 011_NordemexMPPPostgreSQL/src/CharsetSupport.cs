/*
 * Turns a Greenplum server encoding name into a .NET Encoding. GPServerEncodings lists the
 * server-side names. CreateServerEncoding takes one such name and swaps its underscores for
 * hyphens. It then renames the aliases whose server spelling differs from the .NET name and passes
 * the result to Encoding.GetEncoding. A failed lookup is logged and returned as null rather than
 * thrown, so callers must check the result.
 */
using System;
using System.Text;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.PostgreSQL
{
    public class CharsetSupport
    {
        /// <summary>
        /// Array of all encodings supported by Greenplum
        /// </summary>
        public static readonly string[] GPServerEncodings = new[] {
                                                                      "EUC_CN",
                                                                      "EUC_JP",
                                                                      "EUC_KR",
                                                                      "EUC_TW",
                                                                      "ISO_8859_5",
                                                                      "ISO_8859_6",
                                                                      "ISO_8859_7",
                                                                      "ISO_8859_8",
                                                                      "JOHAB",
                                                                      "KOI8",
                                                                      "LATIN1",
                                                                      "LATIN2",
                                                                      "LATIN3",
                                                                      "LATIN4",
                                                                      "LATIN5",
                                                                      "LATIN6",
                                                                      "LATIN7",
                                                                      "LATIN8",
                                                                      "LATIN9",
                                                                      "LATIN10",
                                                                      "MULE_INTERNAL",
                                                                      "UTF8",
                                                                      "WIN866",
                                                                      "WIN874",
                                                                      "WIN1250",
                                                                      "WIN1251",
                                                                      "WIN1252",
                                                                      "WIN1253",
                                                                      "WIN1254",
                                                                      "WIN1255",
                                                                      "WIN1256",
                                                                      "WIN1257",
                                                                      "WIN1258"};

        /// <summary>
        /// Name matching is case-sensitive and happens after the underscore swap. Names outside the
        /// special cases reach GetEncoding only hyphenated, e.g. "ISO_8859_5" becomes "ISO-8859-5",
        /// "EUC_JP" becomes "EUC-JP", and "LATIN1" or "KOI8" stay as they are.
        /// </summary>
        public static Encoding CreateServerEncoding(string encoding)
        {
            // Starts as null so that the failure path below has a defined return value.
            Encoding gpEncoding = null;
            var name = encoding.Replace('_', '-');
            // UTF8 is a special case, the encoding name doesn't work in .NET
            if (name == "UTF8")
            {
                name = "utf-8";
            }
            else
                // Switch encoding aliases to .NET names
                if (name.StartsWith("WIN"))
                {
                    // Seven characters means four characters follow "WIN", which are taken as the
                    // code page without parsing, e.g. "WIN1252" becomes "windows-1252".
                    if (name.Length == 7)
                        // WINxxx -> windows-xxx
                        name = "windows-" + name.Substring(3);
                    else if (name.Length == 6)
                    {
                        // Six characters means a three-character page. Only 866 and 874 are
                        // rewritten ("WIN866" to "cp866", "WIN874" to "windows-874"). Any other
                        // suffix, numeric or not, leaves the name unchanged.
                        var page = 0;
                        // Number of codepage
                        if (int.TryParse(name.Substring(3), out page) && page > 0)
                            switch (page)
                            {
                                case 866:
                                    name = "cp866";
                                    break;
                                case 874:
                                    name = "windows-874";
                                    break;
                            }
                    }
                }
                else
                    switch (name)
                    {
                        // These four LATIN names are mapped explicitly to their ISO 8859 part
                        // numbers. The other LATIN names fall through this switch and go to
                        // GetEncoding as they are.
                        case "LATIN6":
                            name = "iso-8859-10";
                            break;
                        case "LATIN7":
                            name = "iso-8859-13";
                            break;
                        case "LATIN8":
                            name = "iso-8859-14";
                            break;
                        case "LATIN10":
                            name = "iso-8859-16";
                            break;
                    }
            try
            {
                // An unknown or unsupported name makes GetEncoding throw, which the catch below
                // handles.
                gpEncoding = Encoding.GetEncoding(name);
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so a null return is the only sign that
                // the name could not be resolved.
                Log.error(e);
                gpEncoding = null;
            }
            return gpEncoding;
        }
    }
}
