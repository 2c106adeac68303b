/*
 * Provides string-level SQL handling for a script tool. It first finds comments and quoted
 * literals, and most other routines build on those positions to strip comments, collapse
 * whitespace, split scripts at unquoted semicolons and find the statement around a cursor.
 * Identifier helpers quote, unquote and split dotted names; the last name in a text is read by
 * reversing the string and parsing it forward. Script parameters written as $name or ${name} are
 * found by regex outside literals, wrapped in ParameterInfo objects with a guessed type and value,
 * and later substituted by position, so PrepareStatement must produce the exact text that
 * MergeParameters receives. Other helpers compare key metadata, format column lists, parse join
 * keywords and convert or validate parameter values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Threading;
using System.Data.Common;
using System.Data;

namespace Nordemex.MPP.Common
{
    public static class SqlUtils
    {
        /// <summary>
        /// Holds the characters of the platform newline, for example '\r' followed by '\n' on
        /// Windows.
        /// </summary>
        public static readonly char[] LineEndChars = Environment.NewLine.ToCharArray();
        /// <summary>
        /// Parallel to CommentEnd: the opener at index i closes with the ender at the same index,
        /// so a "--" comment runs up to and including the next "\n".
        /// </summary>
        public static readonly string[] CommentStart = new string[] { "/*", "--" };
        public static readonly string[] CommentEnd = new string[] { "*/", "\n" };
        /// <summary>
        /// List copy of CommentStart, used by TrimStartComments to map the opener it found back to
        /// its index and so to the matching ender.
        /// </summary>
        public static readonly List<string> CommentStartList = new List<string>(CommentStart);
        public static readonly char[] SPArgumentsDelimiter = new char[] { ',' };
        /// <summary>
        /// XML has the same underlying value as Workbench (1), so the two compare equal and a
        /// switch cannot list both as separate cases.
        /// </summary>
        public enum SqlOuputFileType
        {
            SQL,
            Workbench,
            // The workbench file is XML (.nhs)
            XML = Workbench
        }

        public enum JoinType
        {
            None,
            Inner,
            Left,
            Right,
            Full,
            Cross
        }

        /// <summary>
        /// Bit flags meant to be combined with '|': AllDML is 15 and AllDDL is 48, while Create
        /// (64) belongs to neither group, so a test against AllDML or AllDDL does not match a
        /// create.
        /// </summary>
        [Flags]
        public enum SqlStatementKind : long
        {
            None = 0,
            Select = 1,
            Insert = 2,
            Update = 4,
            Delete = 8,
            Drop = 16,
            Rename = 32,
            AllDML = Select | Insert | Update | Delete,
            AllDDL = Drop | Rename,
            Create = 64
        }

        /// <summary>
        /// The same numbers as the Select, Insert and Create flags (1, 2 and 64), typed as long
        /// constants.
        /// </summary>
        public const long DML_Kind_Select = (long)SqlStatementKind.Select, DML_Kind_Insert = (long)SqlStatementKind.Insert, DML_Kind_Create = (long)SqlStatementKind.Create;

        /// <summary>
        /// If a name contains any of these characters, GetQuotedIdentifier wraps it in double
        /// quotes whatever the other options say.
        /// </summary>
        public static readonly char[] InvalidIdentifierChars = " []'\"$-+?!*/\\;".ToCharArray();

        /// <summary>
        /// Reserved script parameter names recognized by IsWBParameter; ExtractParams places
        /// matches of these in the includeWBParams group and not in the user group.
        /// </summary>
        public const string ParamRowsAffected = "$WB_ROWS_AFFECTED";
        public const string ParamErrorCode = "$WB_ERROR_CODE";
        public const string ParamErrorMessage = "$WB_ERROR_MESSAGE";
        public const string ParamSqlText = "$WB_SQL_TEXT";
        public const string ParamScriptPrologReturn = "$WB_SCRIPT_PROLOG_RETURN_VALUE";
        public const string ParamStatementPrologReturn = "$WB_STATEMENT_PROLOG_RETURN_VALUE";
        public const string ParamDbProvider = "$WB_SESSION_PROVIDER";
        public const string ParamSessonID = "$WB_SESSION_ID";
        public const string ParamDbHost = "$WB_SESSION_DBHOSTNAME";
        public const string ParamDbPort = "$WB_SESSION_DBPORT";
        public const string ParamDbUser = "$WB_SESSION_DBUSERNAME";
        public const string ParamDbName = "$WB_SESSION_DBNAME";
        public const string ParamWinHost = "$WB_SESSION_WINHOSTNAME";
        public const string ParamWinDomain = "$WB_SESSION_WINUSERDOMAIN";
        public const string ParamWinUser = "$WB_SESSION_WINUSERNAME";
        /// <summary>
        /// Matches either '$' followed by a letter and then letters, digits, '_' or '$' (e.g.
        /// $start_date), or a braced form such as ${start_date}; ExtractParams then drops any match
        /// that ends with '$'.
        /// </summary>
        public const string ParamsDefaultRegex = @"\$[A-Za-z]+[A-Za-z0-9_\$]*|\$\{[A-Za-z_]+[A-Za-z0-9_]*[}]";
        /// <summary>
        /// DbType values offered for parameter values; ParameterValueFromString has no branch for
        /// String or Object, so for those the entered text is kept as a string.
        /// </summary>
        public static readonly DbType[] SupportedParameterTypes = new DbType[] {DbType.Byte, DbType.Boolean, DbType.Date,
            DbType.DateTime, DbType.Decimal, DbType.Double, DbType.Int16, DbType.Int32, DbType.Int64, DbType.SByte, 
            DbType.String, DbType.Time, DbType.UInt16, DbType.UInt32, DbType.UInt64, DbType.Object};

        #region Trim SQl

        public static string TrimStartComments(string sql)
        {
            string sRet = sql;

            string found = string.Empty;
            int pos;

            // The loop continues only while a comment opener is found at position 0, so comments
            // after the first statement text are left in place.
            while ((pos = StringUtils.IndexOfAny(sRet, 0, false, out found, CommentStart)) == 0)
            {
                // Index of the opener in CommentStartList selects the matching closing token from
                // the parallel CommentEnd array.
                int token = CommentStartList.IndexOf(found);
                string end = CommentEnd[token];
                int docEndPos = sRet.IndexOf(end, pos);

                // An unterminated comment swallows the rest of the text, so the result becomes
                // empty.
                if (docEndPos == -1)
                {
                    docEndPos = sRet.Length;
                }
                else
                {
                    docEndPos += end.Length;
                    // After the closing token, line breaks and tabs are also consumed; spaces are
                    // not skipped here, but the final TrimStart removes them.
                    while (docEndPos < sRet.Length && (sRet[docEndPos] == '\r' || sRet[docEndPos] == '\n' || sRet[docEndPos] == '\t')) { docEndPos++; }
                }

                sRet = sRet.Remove(pos, docEndPos - pos);
            }

            return sRet.TrimStart();
        }

        public static bool IsWhitespace(char ch)
        {
            return ch == '\r' || ch == '\n' || ch == '\t' || ch == ' ';
        }

        /// <summary>
        /// Collapses every whitespace run to one space, including inside string literals, so "'a
        /// b'" becomes "'a b'"; NormalizeStatement does the same work but keeps literals verbatim.
        /// </summary>
        public static string NormalizeStatementPrimitive(string sql)
        {
            string sRet = RemoveComments(sql, true);
            sRet = sRet.Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
            // Repeated because one Replace pass over three spaces still leaves two: "   " becomes
            // "  " and only the next pass gives " ".
            while (sRet.IndexOf("  ") > -1) { sRet = sRet.Replace("  ", " "); }
            return sRet.Trim();
        }

        /// <summary>
        /// Strips comments, then rebuilds the text by passing the gaps between literals through
        /// RemoveExtraSpaces and copying each literal unchanged. For example "select  'a  b'  ,x"
        /// becomes "select 'a  b',x": the prefix collapses to "select ", the literal is kept, and "
        /// ,x" collapses to ",x".
        /// </summary>
        public static string NormalizeStatement(string sql)
        {
            string args = RemoveComments(sql, true);
            // Only literal positions are requested because comments have already been replaced by
            // single spaces; the rebuild below relies on the tokens arriving in ascending order of
            // start index.
            List<TokenPositions> tokens = GetTokenPositions(args, false, true);
            if (tokens != null)
            {
                StringBuilder sRet = new StringBuilder();
                int pos = 0;
                foreach (TokenPositions token in tokens)
                {
                    // Copies the unquoted gap before this literal after tidying its spacing; the
                    // guard skips the gap when a token starts before the current position.
                    if (token.StartIndex >= pos)
                    {
                        string plain = RemoveExtraSpaces(args.Substring(pos, token.StartIndex - pos));
                        sRet.Append(plain);
                        pos = token.StartIndex;
                    }

                    // Quoted strings, double-quoted names and bracketed names are appended exactly
                    // as written, so spacing inside them is preserved.
                    sRet.Append(args.Substring(token.StartIndex, token.Length));
                    pos = token.EndIndex;
                }

                // Tidies the tail that follows the last literal, or the whole text when no literal
                // was found.
                if (args.Length >= pos)
                {
                    string plain = RemoveExtraSpaces(args.Substring(pos));
                    sRet.Append(plain);
                }

                args = sRet.ToString();
            }

            return args.Trim();
        }

        /// <summary>
        /// Collapses whitespace to single spaces and removes spaces before ',' , ')' and ']' and
        /// after '(' and '['. For example "( a ,  b )" becomes "(a, b)"; the space after a comma is
        /// kept.
        /// </summary>
        public static string RemoveExtraSpaces(string s)
        {
            string sRet = s.Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
            while (sRet.IndexOf("  ") > -1) { sRet = sRet.Replace("  ", " "); }
            while (sRet.IndexOf(" ,") > -1) { sRet = sRet.Replace(" ,", ","); }
            while (sRet.IndexOf("( ") > -1) { sRet = sRet.Replace("( ", "("); }
            while (sRet.IndexOf(" )") > -1) { sRet = sRet.Replace(" )", ")"); }

            while (sRet.IndexOf("[ ") > -1) { sRet = sRet.Replace("[ ", "["); }
            while (sRet.IndexOf(" ]") > -1) { sRet = sRet.Replace(" ]", "]"); }

            return sRet;
        }

        /// <summary>
        /// Detects "create table", "create temp table" and "create temporary table"
        /// case-insensitively and returns the table name in its original case. When isNormalized is
        /// false, the text is normalized first so that extra spaces or leading comments do not hide
        /// the prefix.
        /// </summary>
        public static bool IsCreateTableStatement(string sql, bool isNormalized, out string tableName, out bool isTempTable)
        {
            tableName = string.Empty;
            isTempTable = false;

            string sRet = sql;
            if (!isNormalized)
            {
                sRet = NormalizeStatement(sRet);
            }

            bool bRet = sRet.StartsWith("create table ", StringComparison.InvariantCultureIgnoreCase) || 
                sRet.StartsWith("create temp table ", StringComparison.InvariantCultureIgnoreCase) ||
                sRet.StartsWith("create temporary table ", StringComparison.InvariantCultureIgnoreCase);

            if (bRet)
            {
                // Strips whichever prefix matched; the three-way choice mirrors the test above.
                tableName = sRet.Remove(0, sRet.StartsWith("create table ", StringComparison.InvariantCultureIgnoreCase) ? "create table ".Length :
                    sRet.StartsWith("create temp table ", StringComparison.InvariantCultureIgnoreCase) ? "create temp table ".Length :
                    "create temporary table ".Length);

                // Both temporary spellings set isTempTable; only the plain "create table " form
                // leaves it false.
                isTempTable = !sRet.StartsWith("create table ", StringComparison.InvariantCultureIgnoreCase);

                // A quoted name is kept through its closing quote, so spaces inside it survive,
                // e.g. "\"My T\" (id int)" gives "\"My T\""; without a closing quote, the rest of
                // the statement is kept.
                bool quoted = tableName.StartsWith("\"");
                if (quoted)
                {
                    int endQuote = tableName.IndexOf('"', 1);
                    if (endQuote > 0)
                    {
                        tableName = tableName.Substring(0, endQuote + 1);
                    }
                }
                else
                {
                    // An unquoted name is cut at the first space, e.g. "create temp table tmp (a
                    // int)" gives "tmp".
                    int posSpace = tableName.IndexOf(' ');
                    if (posSpace > 0)
                    {
                        tableName = tableName.Remove(posSpace);
                    }
                }
            }

            return bRet;
        }

        public static bool IsCreateTableStatement(string sql, bool isNormalized)
        {
            string tableName = string.Empty;
            bool tmpTable = false;
            return IsCreateTableStatement(sql, isNormalized, out tableName, out tmpTable);
        }

        /// <summary>
        /// Lowercases the whole text before normalizing, so both the prefix test and the returned
        /// view name are lowercase, e.g. "CREATE OR REPLACE VIEW V1 AS ..." gives "v1".
        /// </summary>
        public static bool IsCreateViewStatement(string sql, bool isNormalized, out string viewName)
        {
            viewName = string.Empty;

            string sRet = sql.ToLower();
            if (!isNormalized)
            {
                sRet = NormalizeStatement(sRet);
            }

            bool bRet = sRet.StartsWith("create view ") || sRet.StartsWith("create or replace view ");
            if (bRet)
            {
                viewName = sRet.Remove(0, sRet.StartsWith("create view ") ? "create view ".Length : "create or replace view ".Length);
                int posSpace = viewName.IndexOf(' ');
                if (posSpace > 0)
                {
                    viewName = viewName.Remove(posSpace);
                }
            }

            return bRet;
        }

        public static bool IsCreateViewStatement(string sql, bool isNormalized)
        {
            string viewName = string.Empty;
            return IsCreateViewStatement(sql, isNormalized, out viewName);
        }

        /// <summary>
        /// Works like the view check: the text is lowercased, three drop prefixes are accepted, and
        /// the name up to the first space is returned in lowercase.
        /// </summary>
        public static bool IsDropTableStatement(string sql, bool isNormalized, out string tableName)
        {
            tableName = string.Empty;

            string sRet = sql.ToLower();
            if (!isNormalized)
            {
                sRet = NormalizeStatement(sRet);
            }

            bool bRet = sRet.StartsWith("drop table ") || sRet.StartsWith("drop temp table ") || sRet.StartsWith("drop temporary table ");
            if (bRet)
            {
                tableName = sRet.Remove(0, sRet.StartsWith("drop table ") ? "drop table ".Length : sRet.StartsWith("drop temp table ") ? "drop temp table ".Length : 
                    "drop temporary table ".Length);
                int posSpace = tableName.IndexOf(' ');
                if (posSpace > 0)
                {
                    tableName = tableName.Remove(posSpace);
                }
            }

            return bRet;
        }

        /// <summary>
        /// True for text starting with "select " and also for "create temporary table " (but not
        /// "create temp table "), after lowercasing and optional normalizing.
        /// </summary>
        public static bool IsSelectStatement(string sql, bool isNormalized)
        {
            string sRet = sql.ToLower();
            if (!isNormalized)
            {
                sRet = NormalizeStatement(sRet);
            }

            return sRet.StartsWith("select ") || sRet.StartsWith("create temporary table ");
        }

        public static bool IsInsertStatement(string sql, bool isNormalized)
        {
            string sRet = sql.ToLower();
            if (!isNormalized)
            {
                sRet = NormalizeStatement(sRet);
            }

            return sRet.StartsWith("insert ");
        }

        public static bool IsUpdateStatement(string sql, bool isNormalized)
        {
            string sRet = sql.ToLower();
            if (!isNormalized)
            {
                sRet = NormalizeStatement(sRet);
            }

            return sRet.StartsWith("update ");
        }

        public static bool IsDeleteStatement(string sql, bool isNormalized)
        {
            string sRet = sql.ToLower();
            if (!isNormalized)
            {
                sRet = NormalizeStatement(sRet);
            }

            return sRet.StartsWith("delete ");
        }

        /// <summary>
        /// Treats "exec", "execute" and "call" as procedure invocations; each needs a following
        /// space, so "exec(" does not match.
        /// </summary>
        public static bool IsExecStatement(string sql, bool isNormalized)
        {
            string sRet = sql.ToLower();
            if (!isNormalized)
            {
                sRet = NormalizeStatement(sRet);
            }

            return sRet.StartsWith("exec ") || sRet.StartsWith("execute ") || sRet.StartsWith("call ");
        }

        #endregion

        #region Identifiers

        /// <summary>
        /// Returns true when the letters do not all share one case; non-letters are ignored. The
        /// local named lower actually stores whether the first letter is uppercase, and each later
        /// letter is compared against it, so "abC" gives true while "ABC" and "a1b" give false.
        /// Null or empty gives false.
        /// </summary>
        public static bool IsMixedCase(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                bool hasLetter = false;
                bool lower = false;
                foreach (char c in s)
                {
                    if (char.IsLetter(c))
                    {
                        if (hasLetter)
                        {
                            if (lower != char.IsUpper(c))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            hasLetter = true;
                            lower = char.IsUpper(c);
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when every letter has the case the server folds to: all lowercase when
        /// isLowerCaseSystem is true, otherwise no lowercase letter at all. Null or empty gives
        /// true; "orders" on a lowercase system gives true, "Orders" false.
        /// </summary>
        public static bool CaseCorrespondsToSystem(string s, bool isLowerCaseSystem)
        {
            bool r = true;
            if (!string.IsNullOrEmpty(s))
            {
                foreach (char c in s)
                {
                    if (char.IsLetter(c) && char.IsLower(c) != isLowerCaseSystem)
                    {
                        r = false;
                        break;
                    }
                }
            }

            return r;
        }

        /// <summary>
        /// Strips one pair of enclosing quotes and collapses escaped quotes inside: "\"a\"\"b\""
        /// gives a"b and "[x]]y]" gives x]y. Strings of length 0 or 1, and strings not wrapped in a
        /// known quote form, are returned unchanged.
        /// </summary>
        public static string UnQuoteIdentifier(string identifier, bool reversedIdentifier)
        {
            if (!string.IsNullOrEmpty(identifier) && identifier.Length > 1)
            {
                // identifier in the ANSI SQL
                if (identifier.StartsWith("\"") && identifier.EndsWith("\""))
                {
                    return identifier.Substring(1, identifier.Length - 2).Replace("\"\"", "\"");
                }
                // MS SQL Server quoted identifier
                else if (!reversedIdentifier && identifier.StartsWith("[") && identifier.EndsWith("]") ||
                    reversedIdentifier && identifier.StartsWith("]") && identifier.EndsWith("["))
                {
                    return identifier.Substring(1, identifier.Length - 2).Replace("[[", "[").Replace("]]", "]");
                }
            }

            return identifier;
        }

        /// <summary>
        /// Extension form that handles only the normal "[name]" bracket direction.
        /// </summary>
        public static string UnQuoteIdentifier(this string identifier)
        {
            return UnQuoteIdentifier(identifier, false);
        }

        /// <summary>
        /// Wraps a name in double quotes when forced, when it contains an InvalidIdentifierChars
        /// character or when it starts with a digit. On a case-sensitive server it also quotes
        /// mixed-case names and names whose case differs from the server's folding: on a lowercase
        /// server "orders" stays bare, while "Orders" and "ORDERS" become quoted.
        /// </summary>
        public static string GetQuotedIdentifier(string identifier, bool force, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            bool quote = force || identifier.IndexOfAny(InvalidIdentifierChars) > -1 ||
                identifier.Length > 0 && char.IsDigit(identifier[0]);
            if (!quote)
            {
                // Case-insensitive servers never need quotes just because of letter case.
                if (isCaseSensitiveSystem)
                {
                    quote = IsMixedCase(identifier);
                    if (!quote)
                    {
                        quote = !CaseCorrespondsToSystem(identifier, isLowerCaseSystem);
                    }
                }
            }

            if (quote)
            {
                // Embedded double quotes are doubled, so my"t becomes "my""t".
                return string.Format("\"{0}\"", identifier.Replace("\"", "\"\""));
            }
            else
            {
                return identifier;
            }
        }

        /// <summary>
        /// Quotes owner and name independently and joins them with a dot; on a case-sensitive
        /// lowercase server, ("dbo", "Orders") gives dbo."Orders", and an empty owner gives just
        /// the quoted name.
        /// </summary>
        public static string GetQualifiedName(string owner, string identifier, bool force, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (string.IsNullOrEmpty(owner))
            {
                return GetQuotedIdentifier(identifier, force, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            else
            {
                return string.Format("{0}.{1}",
                    GetQuotedIdentifier(owner, force, isLowerCaseSystem, isCaseSensitiveSystem),
                    GetQuotedIdentifier(identifier, force, isLowerCaseSystem, isCaseSensitiveSystem));
            }
        }

        /// <summary>
        /// Splits at the delimiter only outside double quotes, then trims and unquotes each piece:
        /// db."my.schema".t gives db, my.schema and t. Quote state is tracked by counting '"'
        /// characters. A trailing empty piece is not added, so "a." gives just "a"; null or empty
        /// input gives an empty array.
        /// </summary>
        public static string[] SplitQuotedString(string s, char delimiter)
        {
            List<string> sl = new List<string>();
            if (!string.IsNullOrEmpty(s))
            {
                StringBuilder sb = new StringBuilder();
                int quotes = 0;
                for (int index = 0; index < s.Length; index++)
                {
                    char c = s[index];
                    switch (c)
                    {
                        case '"':
                            sb.Append(c);
                            quotes++;
                            break;
                        default:
                            {
                                if (c == delimiter)
                                {
                                    // An even count of quotes seen so far means the delimiter is
                                    // outside any quoted part.
                                    if (quotes % 2 == 0)
                                    {
                                        sl.Add(UnQuoteIdentifier(sb.ToString().Trim()));
                                        sb.Remove(0, sb.Length);
                                        continue;
                                    }
                                }

                                sb.Append(c);
                                break;
                            }
                    }
                }

                if (sb.Length > 0)
                {
                    sl.Add(UnQuoteIdentifier(sb.ToString().Trim()));
                }
            }

            return sl.ToArray();
        }

        /// <summary>
        /// Maps dot-separated parts to db, owner and name. Three parts give db.owner.name and two
        /// give owner.name. With exactly four parts the first is skipped and the last three are
        /// used. Beyond four, the first two become db and owner and the rest is rejoined with dots
        /// as the name. Missing parts stay empty.
        /// </summary>
        public static void SplitIdentifier(string identifier, out string db, out string owner, out string name)
        {
            db = string.Empty;
            owner = string.Empty;
            name = string.Empty;
            string[] ids = SplitQuotedString(identifier, '.');
            switch (ids.Length)
            {
                case 4:
                    db = ids[1];
                    owner = ids[2];
                    name = ids[3];
                    break;
                case 3:
                    db = ids[0];
                    owner = ids[1];
                    name = ids[2];
                    break;
                case 2:
                    owner = ids[0];
                    name = ids[1];
                    break;
                case 1:
                    name = ids[0];
                    break;
                case 0:
                    break;
                default:
                    db = ids[0];
                    owner = ids[1];
                    name = string.Join(".", ids, 2, ids.Length - 2);
                    break;
            }
        }
        
        /// <summary>
        /// One split piece together with the delimiter character that ended it; the final piece,
        /// which has no delimiter, keeps the default '\0'.
        /// </summary>
        private class IdentifierSplitResult
        {
            public string token = string.Empty;
            public char delimiter;
        }

        /// <summary>
        /// Like the public split, but it accepts several delimiter characters, records which one
        /// ended each piece and stops after maxTokensToRead pieces. Text left after the last
        /// delimiter is added as a final piece only while the limit is positive and not yet
        /// reached.
        /// </summary>
        private static List<IdentifierSplitResult> SplitQuotedString(string s, char[] delimiters, int maxTokensToRead)
        {
            List<IdentifierSplitResult> sl = new List<IdentifierSplitResult>();
            if (!string.IsNullOrEmpty(s))
            {
                StringBuilder sb = new StringBuilder();
                int quotes = 0;
                int i;
                for (i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    switch (c)
                    {
                        case '"':
                            sb.Append(c);
                            quotes++;
                            break;
                        default:
                            {
                                string ch = c.ToString();
                                // A one-character string is used so that IndexOfAny can test
                                // membership in the delimiter array.
                                if (ch.IndexOfAny(delimiters) == 0)
                                {
                                    if (quotes % 2 == 0)
                                    {
                                        IdentifierSplitResult isr = new IdentifierSplitResult();
                                        isr.token = UnQuoteIdentifier(sb.ToString().Trim());
                                        isr.delimiter = c;
                                        sl.Add(isr);
                                        sb.Remove(0, sb.Length);
                                        break;
                                    }
                                }

                                sb.Append(c);
                                break;
                            }
                    }

                    // Stops scanning as soon as the requested number of pieces has been collected,
                    // leaving the rest of the input unread.
                    if (maxTokensToRead > 0 && sl.Count >= maxTokensToRead)
                    {
                        break;
                    }
                }

                if (sb.Length > 0 && maxTokensToRead > 0 && sl.Count < maxTokensToRead)
                {
                    IdentifierSplitResult isr = new IdentifierSplitResult();
                    isr.token = UnQuoteIdentifier(sb.ToString().Trim());
                    sl.Add(isr);
                }
            }

            return sl;
        }

        /// <summary>
        /// Convenience form that always validates names and discards the remainder.
        /// </summary>
        public static bool ReadIdentifierFromString(string s, out string db, out string owner, out string name, bool invertTokenPositions, bool invertResultNames)
        {
            string r = string.Empty;
            return ReadIdentifierFromString(s, out db, out owner, out name, invertTokenPositions, invertResultNames, true, out r);
        }

        /// <summary>
        /// Reads a dotted name of up to three parts from the start of s and returns true when any
        /// part is non-empty. For "dbo.t1 where", the pieces are "dbo" (ended by '.'), "t1" (ended
        /// by a space) and "where", so owner is "dbo" and name is "t1". The invert flags serve the
        /// reversed reading done by ReadIdentifierFromStringReverse.
        /// </summary>
        public static bool ReadIdentifierFromString(string s, out string db, out string owner, out string name, bool invertTokenPositions, bool invertResultNames, bool validateNames, out string remainder)
        {
            bool ret = false;
            db = owner = name = remainder = string.Empty;
            if (!string.IsNullOrEmpty(s))
            {
                List<string> idents = new List<string>();
                // Splits at dots, spaces and tabs outside double quotes, reading at most three
                // pieces.
                List<IdentifierSplitResult> r = SplitQuotedString(s, ". \t".ToCharArray(), 3);
                if (r.Count > 0)
                {
                    for (int i = 0; i < Math.Min(3, r.Count); i++)
                    {
                        idents.Add(r[i].token);
                        // A piece ended by a space or tab finishes the identifier, so words after
                        // the name are not taken as further parts.
                        if (r[i].delimiter == ' ' || r[i].delimiter == '\t') { break; }
                    }

                    // A second split with a limit of four fills remainder only when a fourth piece
                    // exists.
                    if (r.Count == 3)
                    {
                        r = SplitQuotedString(s, ". \t".ToCharArray(), 4);
                        if (r.Count > 3)
                        {
                            remainder = r[invertResultNames ? 3 : 0].token;
                        }
                    }
                }

                // When the input was character-reversed, the parts come out last-first; reversing
                // the list restores db, owner, name order before assignment.
                if (invertTokenPositions) { idents.Reverse(); }
                switch (idents.Count)
                {
                    case 3:
                        db = idents[0];
                        owner = idents[1];
                        name = idents[2];
                        break;
                    case 2:
                        owner = idents[0];
                        name = idents[1];
                        break;
                    case 1:
                        name = idents[0];
                        break;
                }

                // invertTokenPositions is passed on so that reversed bracket names like "]x[" are
                // also unquoted.
                db = UnQuoteIdentifier(db, invertTokenPositions);
                owner = UnQuoteIdentifier(owner, invertTokenPositions);
                name = UnQuoteIdentifier(name, invertTokenPositions);

                // Each part was read from reversed text, so its characters are reversed back into
                // normal reading order.
                if (invertResultNames)
                {
                    name = StringUtils.ReverseString(name);
                    owner = StringUtils.ReverseString(owner);
                    db = StringUtils.ReverseString(db);

                    if (!string.IsNullOrEmpty(remainder))
                    {
                        remainder = StringUtils.ReverseString(remainder);
                    }
                }

                // Each part that fails IsValidIdentifier is cleared on its own, so a bad owner
                // does not clear a good name.
                if (validateNames)
                {
                    if (db.Length > 0 && !IsValidIdentifier(db))
                    {
                        db = string.Empty;
                    }

                    if (owner.Length > 0 && !IsValidIdentifier(owner))
                    {
                        owner = string.Empty;
                    }

                    if (name.Length > 0 && !IsValidIdentifier(name))
                    {
                        name = string.Empty;
                    }
                }

                ret = name.Length > 0 || owner.Length > 0 || db.Length > 0;
            }

            return ret;
        }

        public static bool ReadIdentifierFromString(string s, out string db, out string owner, out string name)
        {
            return ReadIdentifierFromString(s, out db, out owner, out name, false, false);
        }

        /// <summary>
        /// Reads the identifier that ends s by reversing the whole string. For example, "select *
        /// from dbo.t1" reversed starts with "1t.obd", which yields the parts "obd" and "1t"; these
        /// are reordered and reversed back to owner "dbo" and name "t1".
        /// </summary>
        public static bool ReadIdentifierFromStringReverse(string s, out string db, out string owner, out string name)
        {
            string r = string.Empty;
            return ReadIdentifierFromStringReverse(s, out db, out owner, out name, true, out r);
        }

        public static bool ReadIdentifierFromStringReverse(string s, out string db, out string owner, out string name, bool validateNames, out string remainder)
        {
            return ReadIdentifierFromString(StringUtils.ReverseString(s), out db, out owner, out name, true, true, validateNames, out remainder);
        }

        /// <summary>
        /// Drops everything up to and including the last '(', so "count(max(x" gives "x"; text
        /// without '(' is returned unchanged.
        /// </summary>
        public static string RemoveFunctionStart(string s)
        {
            int lastParenthisis = s.LastIndexOf('(');
            if (lastParenthisis > -1)
            {
                return s.Remove(0, lastParenthisis + 1);
            }
            else
            {
                return s;
            }
        }

        #endregion

        #region Comments and Literals

        public enum SqlTokenKind
        {
            Comment,
            Literal
        }

        /// <summary>
        /// Span of one comment or literal. StartIndex is at its opening token, and EndIndex is
        /// exclusive and lies just past the closing token, so Length includes both delimiters; the
        /// ExcludeToken values bound the inner content.
        /// </summary>
        public class TokenPositions
        {
            public string StartToken { get; private set; }
            public string EndToken { get; private set; }
            public int StartIndex { get; private set; }
            public int EndIndex { get; private set; }
            public int Length { get { return EndIndex - StartIndex; } }
            public int LengthExcludeTokens { get { return EndIndexExcludeToken - StartIndexExcludeToken; } }
            public SqlTokenKind Kind { get; private set; }

            public TokenPositions(int startIndex, int endIndex, SqlTokenKind kind, 
                string startToken, string endToken)
            {
                StartToken = startToken;
                EndToken = endToken;
                StartIndex = startIndex;
                EndIndex = endIndex;
                Kind = kind;
            }

            public int StartIndexExcludeToken { get { return StartIndex + StartToken.Length; } }
            public int EndIndexExcludeToken { get { return EndIndex - EndToken.Length; } }
        }

        /// <summary>
        /// Scans the whole text; see the ranged overload.
        /// </summary>
        public static List<TokenPositions> GetTokenPositions(string sql, bool addCommentPositions, bool addLiteralPositions)
        {
            return GetTokenPositions(sql, 0, sql.Length, addCommentPositions, addLiteralPositions);
        }

        public static List<TokenPositions> GetTokenPositions(string sql, int startPosition,
            int endPosition, bool addCommentPositions, bool addLiteralPositions)
        {
            // Keyed by start index, so each token appears once; the result list is built from the
            // dictionary values.
            Dictionary<int, TokenPositions> positions = new Dictionary<int,TokenPositions>();
            bool inLiteral = false;
            bool inComment = false;
            string startToken = string.Empty;
            string endToken = string.Empty;
            int startPos = -1;

            for (int i = startPosition; i < endPosition; i++)
            {
                char c = sql[i];
                if (inLiteral)
                {
                    // A doubled end character is an escape and does not close the literal, as in
                    // 'it''s' or "[a]]b]".
                    if (c == endToken[0])
                    {
                        if (i < endPosition - 1 && sql[i + 1] == c)
                        {
                            i++;
                        }
                        else
                        {
                            if (addLiteralPositions)
                            {
                                positions[startPos] = new TokenPositions(startPos, i + 1,
                                    SqlTokenKind.Literal, startToken, endToken);
                            }
                            inLiteral = inComment = false;
                        }
                    }
                }
                else if (inComment)
                {
                    // two-chars comment can have a single-char end token
                    if (c == endToken[0] && (endToken.Length == 1 || endToken.Length > 1 && i < endPosition - 1 && sql[i + 1] == endToken[1]))
                    {
                        if (endToken.Length > 1)
                        {
                            i += endToken.Length - 1;
                        }
                        if (addCommentPositions)
                        {
                            positions[startPos] = new TokenPositions(startPos, i + 1,
                                SqlTokenKind.Comment, startToken, endToken);
                        }
                        inLiteral = inComment = false;
                    }
                }
                else if (c == '\'' || c == '\"' || c == '[')
                {
                    // A single quote, a double quote or '[' opens a literal, so double-quoted and
                    // bracketed names are treated like strings and semicolons inside them do not
                    // split statements.
                    inLiteral = true;
                    startPos = i;
                    startToken = c.ToString();
                    endToken = c == '[' ? "]" : c.ToString();
                }
                else if (i < endPosition - 1)
                {
                    // Comment openers are two characters long, hence the guard that a next
                    // character exists.
                    if (c == '-' && sql[i + 1] == '-' || c == '/' && sql[i + 1] == '*')
                    {
                        inComment = true;
                        startPos = i;
                        startToken = c == '-' ? "--" : "/*";
                        endToken = c == '-' ? "\n" : "*/";
                        i++;
                    }
                }
            }

            // A token still open at endPosition is recorded as running to endPosition, even though
            // it has no closing token.
            if (inLiteral || inComment)
            {
                if (startPos > -1 && !positions.ContainsKey(startPos))
                {
                    SqlTokenKind kind = inLiteral ? SqlTokenKind.Literal : SqlTokenKind.Comment;
                    if (kind == SqlTokenKind.Comment && addCommentPositions || kind == SqlTokenKind.Literal && addLiteralPositions)
                    {
                        positions[startPos] = new TokenPositions(startPos, endPosition, kind, startToken, endToken);
                    }
                }
            }

            List<TokenPositions> ret = new List<TokenPositions>(positions.Values);
            return ret;
        }

        /// <summary>
        /// Strict comparisons mean the opening character itself is not inside: for a literal
        /// spanning 5 to 9, only 6, 7 and 8 count.
        /// </summary>
        private static bool IsIndexInRange(int i, List<TokenPositions> list)
        {
            foreach(TokenPositions tp in list)
            {
                if(i > tp.StartIndex && i < tp.EndIndex)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces each comment with one space, working from the last token back to the first so
        /// that earlier start indices stay valid; this assumes the tokens are in ascending order.
        /// </summary>
        private static string RemoveComments(string sql, List<TokenPositions> tokens)
        {
            string sRet = sql;
            if (tokens != null)
            {
                for (int i = tokens.Count - 1; i >= 0; i--)
                {
                    TokenPositions tp = tokens[i];
                    if (tp.Kind == SqlTokenKind.Comment)
                    {
                        sRet = sRet.Remove(tp.StartIndex, tp.Length).Insert(tp.StartIndex, " ");
                    }
                }
            }

            return sRet;
        }

        /// <summary>
        /// Overwrites the inner content of every comment and literal with the replacement character
        /// and keeps the delimiters, so the result has the original length and positions still line
        /// up: "a 'x;y' b" with '_' gives "a '___' b".
        /// </summary>
        public static string ReplaceCommentsAndLiterals(string sql, int startPosition, int endPosition,
            List<TokenPositions> tokens,  char replacement)
        {
            string sRet = sql;
            if (tokens != null && tokens.Count > 0)
            {
                for (int i = tokens.Count - 1; i >= 0; i--)
                {
                    TokenPositions tp = tokens[i];
                    if (tp.Kind == SqlTokenKind.Comment || tp.Kind == SqlTokenKind.Literal)
                    {
                        int start = tp.StartIndex + tp.StartToken.Length;
                        int end = tp.EndIndex;
                        // An unterminated token runs to the end of the text without its end token.
                        if (end - tp.EndToken.Length >= start &&
                            string.CompareOrdinal(sql, end - tp.EndToken.Length, tp.EndToken, 0, tp.EndToken.Length) == 0)
                        {
                            end -= tp.EndToken.Length;
                        }
                        sRet = sRet.Remove(start, end - start).Insert(start, string.Empty.PadRight(end - start, replacement));
                    }
                }
            }

            return sRet;
        }

        #endregion

        #region Script parameters

        /// <summary>
        /// Strips comments and extracts both reserved and user parameters.
        /// </summary>
        public static string PrepareStatement(string sql, out List<ParameterInfo> parameters)
        {
            return PrepareStatement(sql, out parameters, true, true);
        }

        public static List<ParameterInfo> ExtractParams(string text)
        {
            return ExtractParams(text, ParamsDefaultRegex, false, true, true);
        }

        public static List<ParameterInfo> ExtractParams(string text, string regex, bool caseSensitive)
        {
            return ExtractParams(text, regex, caseSensitive, true, true);
        }

        /// <summary>
        /// Rebuilds sql with every recorded parameter position replaced by that parameter's
        /// SQLValue. Example: for "select $a, $a" with positions 7 and 11 and value 5, the result
        /// is "select " + "5" + ", " + "5". Each copy resumes past the name length, so positions
        /// must index into this same sql, as PrepareStatement provides.
        /// </summary>
        public static string MergeParameters(string sql, List<ParameterInfo> parameters, bool addToHistory)
        {
            Dictionary<int, ParameterInfo> positionsMap = new Dictionary<int, ParameterInfo>();
            foreach(ParameterInfo p in parameters)
            {
                foreach(int pos in p.Positions)
                {
                    // If two parameters claim the same position, the later one in the list wins.
                    positionsMap[pos] = p;
                }
            }

            var positions = from k in positionsMap.Keys.OrderBy(k => k)
                            select new { Position = k, Parameter = positionsMap[k] };

            StringBuilder sb = new StringBuilder();
            int start = -1;
            foreach (var p in positions)
            {
                Utilities.Log.trace("{0}:\t{1}", p.Position, p.Parameter.Name);

                if (start < p.Position)
                {
                    int index = start < 0 ? 0 : start;
                    sb.Append(sql.Substring(index, p.Position - index));
                    // The next copy resumes right after the parameter text, whose length is taken
                    // from Name.
                    start = p.Position + p.Parameter.Name.Length;
                }

                sb.Append(p.Parameter.SQLValue);
            }

            // Copies the text after the last parameter, or the whole sql when there are no
            // positions, since start is then still -1.
            if (start < sql.Length)
            {
                int index = start < 0 ? 0 : start;
                sb.Append(sql.Substring(index));
            }

            // Optionally moves each parameter's current value to the front of its history after
            // substitution.
            if (addToHistory)
            {
                foreach (ParameterInfo p in parameters)
                {
                    p.SaveHisoricValue();
                }
            }

            return sb.ToString();
        }

        #endregion

        #region Extract and manipulate SQL

        public static string RemoveComments(string sql, bool trim)
        {
            List<TokenPositions> ts = GetTokenPositions(sql, true, false);
            string args = RemoveComments(sql, ts);
            if (trim)
            {
                args = args.Trim();
            }

            return args;
        }

        /// <summary>
        /// Splits a script at semicolons outside comments and literals. Segments that are blank
        /// after trimming are dropped, so "a;;b" gives "a" and "b", and the text after the last
        /// semicolon becomes a final statement.
        /// </summary>
        public static string[] SplitSQLStatement(string sql)
        {
            List<string> statements = new List<string>();
            string args = sql;
            List<TokenPositions> tokens = GetTokenPositions(sql, true, true);

            StringBuilder sb = new StringBuilder();
            int foundPos = -1;
            int searchPos = 0;
            while (searchPos < args.Length && (foundPos = args.IndexOf(';', searchPos)) > -1)
            {
                sb.Append(args.Substring(searchPos, foundPos - searchPos));
                // A semicolon inside a comment or literal is part of the statement and is kept.
                if (IsIndexInRange(foundPos, tokens))
                {
                    sb.Append(';');
                }
                else
                {
                    string sStat = sb.ToString().Trim();
                    if (sStat.Length > 0)
                    {
                        // The untrimmed text is stored, so the statement keeps its original
                        // spacing and line breaks; the trimmed copy only decides whether it is
                        // empty.
                        statements.Add(sb.ToString());
                    }
                    sb.Remove(0, sb.Length);
                }

                searchPos = foundPos + 1;
            }

            if (searchPos < args.Length)
            {
                sb.Append(args.Substring(searchPos));
            }

            if (sb.Length > 0)
            {
                string remaining = sb.ToString().Trim();
                if (remaining.Length > 0)
                {
                    statements.Add(sb.ToString());
                }
            }

            return statements.ToArray();
        }

        /// <summary>
        /// Finds the statement around a cursor position: it scans forward to the next unquoted ';'
        /// or the end, scans back to the previous unquoted ';', then skips whitespace, semicolons
        /// and leading comments. For "select 1; select 2" at position 12, the end is 18 and the
        /// back scan stops at the ';' at 8, so start is 10 and length is 8.
        /// </summary>
        public static void GetQueryBoundsAt(string sql, int position, out int start, out int length)
        {
            // A position past the end is pulled back to the last character; a position equal to
            // the length is left as is.
            if (position > sql.Length)
            {
                position = sql.Length - 1;
            }

            List<TokenPositions> positions = GetTokenPositions(sql, true, true);
            start = position;
            length = 0;
            int i = position;
            for (; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == ';' && !IsIndexInRange(i, positions))
                {
                    break;
                }
            }

            int end = i;

            // When end is 0, start stays at position and length stays 0.
            if (end > 0)
            {
                // Begins one character before position so that a cursor placed right after a ';'
                // still belongs to the statement that ends there; with no earlier ';', the scan
                // stops at index 0.
                for (i = position > 0 ? position - 1 : position; i > 0; i--)
                {
                    char c = sql[i];
                    if (c == ';' && !IsIndexInRange(i, positions))
                    {
                        break;
                    }
                }

                int hit = i;
                // Skips the previous statement's ';' and any whitespace that follows it.
                for (; hit < end && (IsWhitespace(sql[hit]) || sql[hit] == ';'); hit++) { }

                // Also skips comments that open exactly at the current start, with the whitespace
                // after each; the break relies on the tokens being in ascending order.
                foreach (TokenPositions tp in positions)
                {
                    if (tp.Kind == SqlTokenKind.Comment)
                    {
                        if (tp.StartIndex == hit)
                        {
                            hit += tp.Length;
                            for (; hit < end && (IsWhitespace(sql[hit]) || sql[hit] == ';'); hit++) { }
                        }
                        else if (tp.StartIndex > hit)
                        {
                            break;
                        }
                    }
                }

                start = hit;
                length = end - hit;
            }
        }

        /// <summary>
        /// Keeps ASCII letters and '_' everywhere and digits only after some character has been
        /// kept; every other character becomes replaceWith. Example: "1a-2" with '_' gives "_a_2".
        /// </summary>
        public static string RemoveNonIdentifierChars(string name, char replaceWith)
        {
            StringBuilder sb = new StringBuilder();
            bool firstChar = false;
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                char lower = char.ToLower(c);
                bool append = (lower >= 'a' && lower <= 'z') || c == '_';
                if (!append)
                {
                    if (firstChar)
                    {
                        append = append || char.IsDigit(c);
                    }
                }

                sb.Append(append ? c : replaceWith);
                if (append)
                {
                    firstChar = true;
                }
            }

            return sb.ToString();
        }

        public static string RemoveNonIdentifierChars(string name)
        {
            return RemoveNonIdentifierChars(name, '_');
        }

        /// <summary>
        /// Requires a first character that is a letter or '_' and later characters that are
        /// letters, digits, '_' or spaces. Null, empty and all-whitespace names are rejected.
        /// char.IsLetter accepts non-ASCII letters, unlike RemoveNonIdentifierChars.
        /// </summary>
        public static bool IsValidIdentifier(string name)
        {
            bool bRet = !string.IsNullOrEmpty(name);
            if (bRet)
            {
                bRet = name.TrimEnd().Length > 0;
                if (bRet)
                {
                    char ch = name[0];
                    bRet = char.IsLetter(ch) || ch == '_';
                    for (int i = 1; i < name.Length && bRet; i++)
                    {
                        ch = name[i];
                        bRet = char.IsLetter(ch) || char.IsDigit(ch) || ch == '_' || ch == ' ';
                    }
                }
            }

            return bRet;
        }

        #endregion

        #region Stored Procedures

        /// <summary>
        /// Strips one pair of outer parentheses, splits at commas and re-attaches any piece
        /// starting with a digit to the previous one, so a type precision survives: "(numeric(10,
        /// 2), int)" gives "numeric(10,2)" and "int".
        /// </summary>
        public static List<string> SplitSPArguments(string arguments)
        {
            List<string> sl = new List<string>();
            if (!string.IsNullOrEmpty(arguments))
            {
                string value = arguments;
                if (value.StartsWith("(") && value.EndsWith(")"))
                {
                    value = value.Substring(1, value.Length - 2);
                }

                string[] tokens = value.Split(SPArgumentsDelimiter, StringSplitOptions.RemoveEmptyEntries);

                foreach (string token in tokens)
                {
                    string sToken = token.Trim();
                    if (sToken.Length > 0 && char.IsDigit(sToken[0]))
                    {
                        sl[sl.Count - 1] += string.Format(",{0}", sToken);
                        continue;
                    }

                    sl.Add(sToken);
                }
            }

            return sl;
        }

        #endregion

        #region Miscelaneous

        /// <summary>
        /// Appends column names separated by ", ", optionally quoted. colLen starts at 80, so the
        /// first non-empty column always begins a new tab-indented line; afterwards a new line
        /// starts once the summed name lengths would exceed 80. Separators are not counted in that
        /// width.
        /// </summary>
        public static void JoinColumnsForSQL(this StringBuilder sb, string[] columns, bool encodeNames,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            int colLen = 80;
            if (columns != null && columns.Length > 0)
            {
                for (int i = 0; i < columns.Length; i++)
                {
                    string c = columns[i];
                    if (!string.IsNullOrEmpty(c) && c.TrimEnd().Length > 0)
                    {
                        c = encodeNames ? GetQuotedIdentifier(c, false, isLowerCaseSystem, isCaseSensitiveSystem) : c;
                        if (colLen + c.Length > 80)
                        {
                            sb.AppendLine().Append('\t');
                            colLen = 0;
                        }
                        else
                        {
                            colLen += c.Length;
                        }

                        if (i > 0)
                        {
                            sb.Append(", ");
                        }

                        sb.Append(c);
                    }
                }
            }
        }

        /// <summary>
        /// Builds matching comma-separated lists from the key's two field lists, pairing entries by
        /// index. pkFields is built from fk.PkFields and fkFields from fk.FkFields, each name
        /// quoted on its own.
        /// </summary>
        public static void GetFKColumnListStrings(SchemaEntities.FKInfo fk, out string pkFields, out string fkFields, 
            bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sfkFields = new StringBuilder();
            StringBuilder spkFields = new StringBuilder();
            for (int i = 0; i < fk.PkFields.Count; i++)
            {
                if (sfkFields.Length > 0)
                {
                    sfkFields.Append(", ");
                    spkFields.Append(", ");
                }
                sfkFields.Append(GetQuotedIdentifier(fk.PkFields[i], false, isLowerCaseSystem, isCaseSensitiveSystem));
                spkFields.Append(GetQuotedIdentifier(fk.FkFields[i], false, isLowerCaseSystem, isCaseSensitiveSystem));
            }

            pkFields = sfkFields.ToString();
            fkFields = spkFields.ToString();
        }

        /// <summary>
        /// Builds a possibly database-qualified name. db "d" with scriptOwner gives d.owner.entity,
        /// and without it gives d..entity (empty middle part). An empty db gives owner.entity or
        /// just entity.
        /// </summary>
        public static string GetDBAndEntityName(string db, string owner, string entity,
            bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            string pfx = string.IsNullOrEmpty(db) ? string.Empty : GetQuotedIdentifier(db, useQuotedIdentifiers, isLowerCaseServer, isCaseSensitiveServer);
            return string.Format("{0}{1}{2}{3}", pfx, pfx.Length == 0 ? string.Empty : ".",
                pfx.Length == 0 || scriptOwner ? string.Empty : ".", scriptOwner ? GetQuotedIdentifier(owner, useQuotedIdentifiers, isLowerCaseServer, isCaseSensitiveServer) + "." + GetQuotedIdentifier(entity, useQuotedIdentifiers, isLowerCaseServer, isCaseSensitiveServer) :
                GetQuotedIdentifier(entity, useQuotedIdentifiers, isLowerCaseServer, isCaseSensitiveServer));
        }

        /// <summary>
        /// True when the keys differ. A null list and an empty list count as the same. Otherwise
        /// columns are compared by position, case-insensitively, on name, Deferrable and Deferred,
        /// so the same columns in a different order count as different.
        /// </summary>
        public static bool PKsDiffer(List<SchemaEntities.PKColumnInfo> pk1, List<SchemaEntities.PKColumnInfo> pk2)
        {
            if ((pk1 == null || pk1.Count == 0) && pk2 != null && pk2.Count > 0)
            {
                return true;
            }

            if (pk1 !=null && pk1.Count > 0 && (pk2 == null || pk2.Count == 0))
            {
                return true;
            }

            if (pk1 != null && pk2 != null)
            {
                if (pk1.Count != pk2.Count)
                {
                    return true;
                }

                for (int i = 0; i < pk1.Count; i++)
                {
                    if (string.Compare(pk1[i].ColumnName, pk2[i].ColumnName, true) != 0)
                    {
                        return true;
                    }

                    if (string.Compare(pk1[i].Deferrable, pk2[i].Deferrable, true) != 0)
                    {
                        return true;
                    }

                    if (string.Compare(pk1[i].Deferred, pk2[i].Deferred, true) != 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when exactly one key is null or any compared property differs case-insensitively.
        /// The compared properties are the name, the field pairs by position, the referenced owner
        /// and table, the update and delete actions, the match type and the deferral settings.
        /// </summary>
        public static bool FKsDiffer(SchemaEntities.FKInfo fk1, SchemaEntities.FKInfo fk2)
        {
            if (fk1 == null && fk2 != null)
            {
                return true;
            }

            if (fk1 != null && fk2 == null)
            {
                return true;
            }

            if (fk1 != null && fk2 != null)
            {
                if (string.Compare(fk1.FkName, fk2.FkName, true) != 0)
                {
                    return true;
                }

                if (fk1.PkFields.Count != fk2.PkFields.Count)
                {
                    return true;
                }

                for (int i = 0; i < fk1.PkFields.Count; i++)
                {
                    if (string.Compare(fk1.FkFields[i], fk2.FkFields[i], true) != 0)
                    {
                        return true;
                    }

                    if (string.Compare(fk1.PkFields[i], fk2.PkFields[i], true) != 0)
                    {
                        return true;
                    }

                }

                if (string.Compare(fk1.PkOwner, fk2.PkOwner, true) != 0)
                {
                    return true;
                }

                if (string.Compare(fk1.PkTable, fk2.PkTable, true) != 0)
                {
                    return true;
                }

                if (string.Compare(fk1.OnUpdate, fk2.OnUpdate, true) != 0)
                {
                    return true;
                }

                if (string.Compare(fk1.OnDelete, fk2.OnDelete, true) != 0)
                {
                    return true;
                }

                if (string.Compare(fk1.MatchType, fk2.MatchType, true) != 0)
                {
                    return true;
                }

                if (string.Compare(fk1.Deferrable, fk2.Deferrable, true) != 0)
                {
                    return true;
                }

                if (string.Compare(fk1.Deferred, fk2.Deferred, true) != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when exactly one constraint is null or the name, column count, or any column's
        /// name, Deferrable or Deferred differs case-insensitively by position.
        /// </summary>
        public static bool UKsDiffer(SchemaEntities.UKColumnsInfo uk1, SchemaEntities.UKColumnsInfo uk2)
        {
            if (uk1 == null && uk2 != null)
            {
                return true;
            }

            if (uk1 != null && uk2 == null)
            {
                return true;
            }

            if (uk1 != null && uk2 != null)
            {
                if (string.Compare(uk1.Name, uk2.Name, true) != 0)
                {
                    return true;
                }

                if (uk1.Columns.Count != uk2.Columns.Count)
                {
                    return true;
                }

                for (int i = 0; i < uk1.Columns.Count; i++)
                {
                    SchemaEntities.PKColumnInfo c1 = uk1.Columns[i];
                    SchemaEntities.PKColumnInfo c2 = uk2.Columns[i];
                    if (string.Compare(c1.ColumnName, c2.ColumnName, true) != 0)
                    {
                        return true;
                    }

                    if (string.Compare(c1.Deferrable, c2.Deferrable, true) != 0)
                    {
                        return true;
                    }

                    if (string.Compare(c1.Deferred, c2.Deferred, true) != 0)
                    {
                        return true;
                    }

                }
            }

            return false;
        }

        /// <summary>
        /// Scans whitespace-separated words and stops at the first recognized join keyword, so that
        /// keyword alone decides: "LEFT OUTER JOIN" gives Left, a leading "OUTER" gives Left, and a
        /// plain "JOIN" gives Inner. Unknown words such as "NATURAL" are skipped, and no keyword at
        /// all leaves None.
        /// </summary>
        public static JoinType ParseJoinType(string joinStatement)
        {
            JoinType jt = JoinType.None;

            // split by characters with several tokens for reading
            if (!string.IsNullOrEmpty(joinStatement))
            {
                string[] tokens = joinStatement.Split(" \t\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (tokens != null)
                {
                    foreach (string s in tokens)
                    {
                        bool found = true;
                        switch (s.ToUpper())
                        {
                            case "LEFT":
                                jt = JoinType.Left;
                                break;
                            case "RIGHT":
                                jt = JoinType.Right;
                                break;
                            case "FULL":
                                jt = JoinType.Full;
                                break;
                            case "INNER":
                                jt = JoinType.Inner;
                                break;
                            case "CROSS":
                                jt = JoinType.Cross;
                                break;
                            case "OUTER":
                                // outer join can follow left, right or full
                                switch (jt)
                                {
                                    case JoinType.None:
                                    case JoinType.Inner:
                                    case JoinType.Cross:
                                        jt = JoinType.Left;
                                        break;
                                }
                                break;
                            case "JOIN":
                                if (jt == JoinType.None)
                                {
                                    jt = JoinType.Inner;
                                }
                                break;
                            default:
                                found = false;
                                break;
                        }

                        if (found)
                        {
                            break;
                        }
                    }
                }
            }

            return jt;
        }

        #endregion

        #region Functions and Procedures parameters expressions

        /// <summary>
        /// Starting just after an opening quote, advances i to the matching closing quote, stepping
        /// over doubled quotes; i is left on the closer, or at s.Length when the string is
        /// unterminated.
        /// </summary>
        private static void SkipString(string s, char quote, ref int i)
        {
            while (i < s.Length)
            {
                if (s[i] == quote)
                {
                    if (i < s.Length - 1 && s[i + 1] == quote)
                    {
                        i++;
                    }
                    else
                    {
                        break;
                    }
                }

                i++;
            }
            if (i > s.Length)
            {
                i = s.Length;
            }
        }

        /// <summary>
        /// Starting on an opening bracket, counts nesting until the matching closer and leaves i on
        /// it, so "(a(b)c)" ends on the final ')'; an unbalanced input leaves i at s.Length.
        /// </summary>
        private static void SkipToBracket(string s, char endBracket, ref int i)
        {
            char startBracket = s[i];
            int brackets = 0;
            while (i < s.Length)
            {
                if (s[i] == startBracket)
                {
                    brackets++;
                }
                else if (s[i] == endBracket)
                {
                    brackets--;
                    if (brackets == 0)
                    {
                        break;
                    }
                }

                i++;
            }

            if (i > s.Length)
            {
                i = s.Length;
            }
        }

        /// <summary>
        /// Splits at top-level commas, treating quoted strings and parenthesized or bracketed
        /// groups as single units. "f(a, b), 'x,y', c" gives "f(a, b)", "'x,y'" and "c". A trailing
        /// comma adds no empty entry, but a leading one yields an empty first entry.
        /// </summary>
        public static List<string> SplitExpressions(this string expressions)
        {
            List<string> sl = new List<string>();
            int idx = 0;
            int start = 0;
            string s = string.Empty;
            for (; idx < expressions.Length; idx++)
            {
                bool addToken = false;
                char ch = expressions[idx];
                switch (ch)
                {
                    case '"':
                    case '\'':
                        // Moves past the opening quote so that SkipString does not mistake it for
                        // the closer.
                        idx++;
                        SkipString(expressions, ch, ref idx);
                        break;
                    case '(':
                        SkipToBracket(expressions, ')', ref idx);
                        break;
                    case '[':
                        SkipToBracket(expressions, ']', ref idx);
                        break;
                    case ',':
                        addToken = true;
                        break;
                }

                if (addToken)
                {
                    s = expressions.Substring(start, idx - start);
                    start = idx + 1;
                    sl.Add(s.Trim());
                }
            }

            // The text after the last comma becomes the final expression.
            if (idx > start)
            {
                s = expressions.Substring(start, idx - start);
                sl.Add(s.Trim());
            }

            return sl;
        }

        #endregion

        #region Identifier conversion options

        /// <summary>
        /// Applies the options in a fixed order: spaces become '_', then the Pascal-to-underscore
        /// conversion, then case. generateUpper takes precedence over generateLower; null or empty
        /// input is returned as is.
        /// </summary>
        public static string ApplyOptionsToIdentifier(string s, bool replaceWhitespaces, bool pascalToUnderscores,
            bool generateUpper, bool generateLower)
        {
            string sRet = s;
            if (!string.IsNullOrEmpty(s))
            {
                if (replaceWhitespaces)
                {
                    sRet = sRet.Replace(' ', '_');
                }

                if (pascalToUnderscores)
                {
                    sRet = StringUtils.PascalToUnderscoreNotation(sRet);
                }

                sRet = generateUpper ? sRet.ToUpper() : generateLower ? sRet.ToLower() : sRet;
            }

            return sRet;
        }
        #endregion

        #region Conversion

        /// <summary>
        /// Doubles single quotes for use inside an SQL string literal, e.g. O'Neil becomes O''Neil;
        /// null becomes an empty string.
        /// </summary>
        public static string DoubleStringQuotes(this string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                return s.Replace("'", "''");
            }

            return string.Empty;
        }

        #endregion

        #region Query Parameters

        /// <summary>
        /// A named script parameter. It holds its current value and type, up to 21 earlier values,
        /// and every position where it occurs in the prepared text.
        /// </summary>
        public class ParameterInfo
        {
            public string Name { get; private set; }
            public object Value { get; set; }
            public string StringValue { get; set; }
            public DbType Type { get; set; }
            public List<object> ValuesHistory { get; private set; }
            public List<int> Positions { get; private set; }
            public object Tag { get; set; }

            /// <summary>
            /// Defaults to an empty string value and then guesses type and value from the name. A
            /// name containing "date" becomes a Date set to today, and otherwise one containing
            /// "time" becomes a DateTime set to now. The second test can override the first:
            /// "$start_date_id" ends in "_id", so it becomes Int64 with value 0.
            /// </summary>
            public ParameterInfo(string name)
            {
                Name = name;
                Value = string.Empty;
                Type = DbType.String;
                ValuesHistory = new List<object>();
                Positions = new List<int>();

                if (!string.IsNullOrEmpty(name))
                {
                    // guess type and set current value
                    string lower = name.ToLower();
                    if (lower.Contains("date"))
                    {
                        Type = DbType.Date;
                        Value = DateTime.Today;
                    }
                    else if (lower.Contains("time"))
                    {
                        Type = DbType.DateTime;
                        Value = DateTime.Now;
                    }

                    // This test runs after the one above and overrides its result for "today",
                    // exact "$now"/"${now}" and names ending in "_id".
                    if (lower.Contains("today"))
                    {
                        Type = DbType.Date;
                        Value = DateTime.Today;
                    }
                    else if (lower == "$now" || lower == "${now}")
                    {
                        Type = DbType.DateTime;
                        Value = DateTime.Now;
                    }
                    else if (lower.EndsWith("_id") || lower.EndsWith("_id}"))
                    {
                        Type = DbType.Int64;
                        Value = 0;
                    }
                }
            }

            /// <summary>
            /// Formats Value as an SQL literal according to Type. Numbers are written bare,
            /// booleans become 0 or 1, and temporal values become quoted ISO-style text. Anything
            /// else is single-quoted with embedded quotes doubled. The casts expect Value to hold a
            /// bool or DateTime for those types.
            /// </summary>
            public string SQLValue
            {
                get
                {
                    switch (Type)
                    {
                        case DbType.Byte:
                        case DbType.Int16:
                        case DbType.Int32:
                        case DbType.Int64:
                        case DbType.Object:
                        case DbType.SByte:
                        case DbType.UInt16:
                        case DbType.UInt32:
                        case DbType.UInt64:
                            return string.Format("{0}", Value);

                        case DbType.Decimal:
                        case DbType.Double:
                        case DbType.Single:
                            // Swaps the current culture's decimal separator for '.', so 1,5
                            // formatted under a comma culture becomes 1.5.
                            return string.Format("{0}", Value).Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");

                        case DbType.Boolean:
                            return (bool)Value == false ? "0" : "1";

                        case DbType.Date:
                            return string.Format("'{0}'", ((DateTime)Value).ToString("yyyy-MM-dd"));

                        case DbType.DateTime:
                            return string.Format("'{0}'", ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss"));

                        case DbType.Time:
                            return string.Format("'{0}'", ((DateTime)Value).ToString("HH:mm:ss"));

                        default:
                            // String Types & others
                            return string.Format("'{0}'", SqlUtils.DoubleStringQuotes(Value.ToString()));
                    }
                }
            }

            /// <summary>
            /// Moves the current value to the front of the history and removes an equal earlier
            /// entry. If the value is new and the history already has more than 20 entries, the
            /// oldest is dropped first, so the list holds at most 21 values.
            /// </summary>
            public void SaveHisoricValue()
            {
                int iIndex = ValuesHistory.IndexOf(Value);
                if (iIndex > -1)
                {
                    ValuesHistory.RemoveAt(iIndex);
                }
                else if (ValuesHistory.Count > 20)
                {
                    ValuesHistory.RemoveAt(ValuesHistory.Count - 1);
                }

                ValuesHistory.Insert(0, Value);
            }

            /// <summary>
            /// Maps a DbType to the display name used in parameter editing; several types share a
            /// name, e.g. Currency, Decimal, Double and Single all give "Numeric/Double".
            /// </summary>
            public static string GetParameterType(DbType type)
            {
                switch (type)
                {
                    case DbType.Byte:
                        return "Byte";
                    case DbType.Boolean:
                        return "Boolean";
                    case DbType.Date:
                        return "Date";
                    case DbType.DateTime:
                    case DbType.DateTime2:
                        return "Date and time";
                    case DbType.Currency:
                    case DbType.Decimal:
                    case DbType.Double:
                    case DbType.Single:
                        return "Numeric/Double";
                    case DbType.Int16:
                        return "Int 16";
                    case DbType.Int32:
                        return "Int 32";
                    case DbType.Int64:
                        return "Int 64";
                    case DbType.SByte:
                        return "Signed byte";
                    case DbType.AnsiString:
                    case DbType.Binary:
                    case DbType.String:
                    case DbType.VarNumeric:
                    case DbType.AnsiStringFixedLength:
                    case DbType.StringFixedLength:
                    case DbType.Xml:
                    case DbType.DateTimeOffset:
                        return "String";
                    case DbType.Guid:
                        return "GUID";
                    case DbType.Time:
                        return "Time";
                    case DbType.UInt16:
                        return "Unsigned int 16";
                    case DbType.UInt32:
                        return "Unsigned int 32";
                    case DbType.UInt64:
                        return "Unsigned int 64";
                    case DbType.Object:
                        return "Inserted 'As-Is'";
                    default:
                        return "Unknown";
                }
            }

            /// <summary>
            /// Maps a display name back to a DbType case-insensitively. It is not an exact inverse:
            /// "Numeric/Double" gives Decimal, so Double does not survive a round trip, and unknown
            /// names fall back to String.
            /// </summary>
            public static DbType GetParameterType(string typeName)
            {
                switch (typeName.ToLower())
                {
                    case "byte":
                        return DbType.Byte;
                    case "boolean":
                        return DbType.Boolean;
                    case "date":
                        return DbType.Date;
                    case "date and time":
                        return DbType.DateTime;
                    case "numeric/double":
                        return DbType.Decimal;
                    case "numeric":
                    case "double":
                        return DbType.Double;
                    case "int 16":
                        return DbType.Int16;
                    case "int 32":
                        return DbType.Int32;
                    case "int 64":
                        return DbType.Int64;
                    case "signed byte":
                        return DbType.SByte;
                    case "string":
                        return DbType.String;
                    case "guid":
                        return DbType.Guid;
                    case "time":
                        return DbType.Time;
                    case "unsigned int 16":
                        return DbType.UInt16;
                    case "unsigned int 32":
                        return DbType.UInt32;
                    case "unsigned int 64":
                        return DbType.UInt64;
                    case "inserted 'as-is'":
                        return DbType.Object;
                    default:
                        return DbType.String;
                }
            }
        }

        public static bool IsWBParameter(string name)
        {
            return IsWBParameter(name, false);
        }

        /// <summary>
        /// True when name equals one of the fifteen reserved $WB_ names, case-insensitive unless
        /// caseSensitive is set; null or empty gives false, and the braced ${...} form is not
        /// matched.
        /// </summary>
        public static bool IsWBParameter(string name, bool caseSensitive)
        {
            bool bRet = name != null && name.Length > 0 && 
                (string.Compare(name, ParamRowsAffected, !caseSensitive) == 0 ||
                string.Compare(name, ParamErrorCode, !caseSensitive) == 0 ||
                string.Compare(name, ParamErrorMessage, !caseSensitive) == 0 ||
                string.Compare(name, ParamSqlText, !caseSensitive) == 0 ||
                string.Compare(name, ParamScriptPrologReturn, !caseSensitive) == 0 ||
                string.Compare(name, ParamStatementPrologReturn, !caseSensitive) == 0 ||
                string.Compare(name, ParamDbProvider, !caseSensitive) == 0 ||
                string.Compare(name, ParamSessonID, !caseSensitive) == 0 ||
                string.Compare(name, ParamDbHost, !caseSensitive) == 0 ||
                string.Compare(name, ParamDbPort, !caseSensitive) == 0 ||
                string.Compare(name, ParamDbUser, !caseSensitive) == 0 ||
                string.Compare(name, ParamDbName, !caseSensitive) == 0 ||
                string.Compare(name, ParamWinHost, !caseSensitive) == 0 ||
                string.Compare(name, ParamWinDomain, !caseSensitive) == 0 ||
                string.Compare(name, ParamWinUser, !caseSensitive) == 0);

            return bRet;
        }

        /// <summary>
        /// Strips and trims comments first, then extracts parameters from that stripped text, so
        /// the recorded positions index into the returned string; MergeParameters must receive this
        /// returned string, not the original sql.
        /// </summary>
        public static string PrepareStatement(string sql, out List<ParameterInfo> parameters, bool includeWBParams, bool includeUserParams)
        {
            string sRet = RemoveComments(sql, true);
            parameters = ExtractParams(sRet, includeWBParams, includeUserParams);
            return sRet;
        }

        public static List<ParameterInfo> ExtractParams(string text, bool includeWBParams, bool includeUserParams)
        {
            return ExtractParams(text, ParamsDefaultRegex, false, includeWBParams, includeUserParams);
        }

        /// <summary>
        /// Collects regex matches outside literals into one ParameterInfo per lowercased name,
        /// recording each occurrence's index. The reserved or user group is kept according to the
        /// include flags. The result is sorted by name, and null is returned, not an empty list,
        /// when nothing is found.
        /// </summary>
        public static List<ParameterInfo> ExtractParams(string text, string regex, bool caseSensitive, bool includeWBParams, bool includeUserParams)
        {
            List<ParameterInfo> r = null;
            MatchCollection matches = Regex.Matches(text, regex, caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            if (matches != null && matches.Count > 0)
            {
                List<TokenPositions> tokens = GetTokenPositions(text, false, true);
                Dictionary<string, ParameterInfo> hash = new Dictionary<string, ParameterInfo>();
                foreach (Match m in matches)
                {
                    int matchIndex = m.Index;
                    if (m.Value.EndsWith("$"))
                    {
                        continue;
                    }

                    // A match starting inside a quoted string or quoted name is text, not a
                    // parameter, and is skipped.
                    var tp = (from t in tokens where t.StartIndex < matchIndex && t.EndIndex > matchIndex select t).FirstOrDefault();
                    // skip those inside literals
                    if (tp != null)
                    {
                        continue;
                    }

                    // Lowercasing merges $Id and $ID into one parameter, while each position still
                    // points at its own occurrence.
                    string s = m.Value.ToLower();
                    bool isWBParam = IsWBParameter(s);

                    bool append = isWBParam && includeWBParams || !isWBParam && includeUserParams;
                    if (append)
                    {
                        ParameterInfo p = null;
                        hash.TryGetValue(s, out p);
                        if (p == null)
                        {
                            p = new ParameterInfo(s);
                            hash[s] = p;
                        }

                        p.Positions.Add(m.Index);
                    }
                }

                if (hash.Count > 0)
                {
                    var ps = from param in hash.Values
                             orderby param.Name
                             select param;

                    r = new List<ParameterInfo>(ps);
                }
            }

            return r;
        }

        /// <summary>
        /// Converts entered text to a value of the given type through the StringUtils parsers with
        /// zero or MinValue fallbacks. Decimal and Double both produce a decimal. Types with no
        /// branch, such as String, Guid and Object, keep the text unchanged.
        /// </summary>
        public static object ParameterValueFromString(DbType type, string stringValue)
        {
            object oRet = stringValue;
            switch (type)
            {
                case DbType.Byte:
                    oRet = (byte)StringUtils.StrToInt(stringValue, 0);
                    break;

                case DbType.Boolean:
                    oRet = StringUtils.StrToBool(stringValue, false);
                    break;

                case DbType.Date:
                case DbType.DateTime:
                case DbType.Time:
                    oRet = StringUtils.StrToDate(stringValue, DateTime.MinValue);
                    break;

                case DbType.Decimal:
                case DbType.Double:
                    oRet = StringUtils.StrToDecimal(stringValue, 0m);
                    break;

                case DbType.Int16:
                    oRet = (short)StringUtils.StrToInt(stringValue, 0);
                    break;

                case DbType.Int32:
                    oRet = StringUtils.StrToInt(stringValue, 0);
                    break;

                case DbType.Int64:
                    oRet = StringUtils.StrToLong(stringValue, 0L);
                    break;

                case DbType.SByte:
                    oRet = (sbyte)StringUtils.StrToInt(stringValue, 0);
                    break;

                case DbType.UInt16:
                    oRet = (ushort)StringUtils.StrToInt(stringValue, 0);
                    break;

                case DbType.UInt32:
                    oRet = StringUtils.StrToUInt(stringValue, 0u);
                    break;

                case DbType.UInt64:
                    oRet = StringUtils.StrToULong(stringValue, 0ul);
                    break;
            }

            return oRet;
        }

        /// <summary>
        /// Throws ApplicationException with a user-facing message when the text does not parse as
        /// the given type. Non-string types are trimmed first and must not be blank. Decimal and
        /// Double are checked with double.TryParse, which uses the current culture, and types with
        /// no branch pass once they are non-blank.
        /// </summary>
        public static void ValidateParameterValue(DbType type, string stringValue)
        {
            if(type != DbType.String)
            {
                stringValue = stringValue.Trim();
                if(string.IsNullOrEmpty(stringValue.Trim()))
                {
                    throw new ApplicationException("Parameter value is not specified");
                }
            }

            switch (type)
            {
                case DbType.Byte:
                    byte valByte = 0;
                    if(!byte.TryParse(stringValue, out valByte))
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid byte value", stringValue));
                    }
                    break;

                case DbType.Boolean:
                    // Booleans are checked against the StringUtils list of accepted words after
                    // lowercasing.
                    if (StringUtils.ValidBooleanValues.IndexOf(stringValue.ToLower()) < 0)
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid boolean value.\r\nExamples of valid values are:\r\n{1}", stringValue, StringUtils.ValidBooleansExample));
                    }
                    break;

                case DbType.Date:
                case DbType.DateTime:
                case DbType.Time:
                    DateTime valDate = DateTime.MinValue;
                    if (!DateTime.TryParse(stringValue, out valDate))
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid temporal value.\r\nExamples of valid values are:\r\n2011-03-21 16:05:34\r\n2011-03-21\r\n16:05:34", stringValue));
                    }
                    break;

                case DbType.Decimal:
                case DbType.Double:
                    double valDbl = double.MinValue;
                    if (!double.TryParse(stringValue, out valDbl))
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid double value.", stringValue));
                    }
                    break;

                case DbType.Int16:
                    short valInt16 = 0;
                    if (!Int16.TryParse(stringValue, out valInt16))
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid Int16 value", stringValue));
                    }
                    break;

                case DbType.Int32:
                    int valInt32 = 0;
                    if (!Int32.TryParse(stringValue, out valInt32))
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid Int32 value", stringValue));
                    }
                    break;

                case DbType.Int64:
                    Int64 valInt64 = 0;
                    if (!Int64.TryParse(stringValue, out valInt64))
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid Int64 value", stringValue));
                    }
                    break;

                case DbType.SByte:
                    SByte valSByte = 0;
                    if (!SByte.TryParse(stringValue, out valSByte))
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid signed byte value", stringValue));
                    }
                    break;

                case DbType.UInt16:
                    UInt16 valUInt16 = 0;
                    if (!UInt16.TryParse(stringValue, out valUInt16))
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid unsigned Int16 value", stringValue));
                    }
                    break;

                case DbType.UInt32:
                    UInt32 valUInt32 = 0;
                    if (!UInt32.TryParse(stringValue, out valUInt32))
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid unsigned Int32 value", stringValue));
                    }
                    break;

                case DbType.UInt64:
                    UInt64 valUInt64 = 0;
                    if (!UInt64.TryParse(stringValue, out valUInt64))
                    {
                        throw new ApplicationException(string.Format("`{0}` is not a valid unsigned Int64 value", stringValue));
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Pairs with GetSetParameterColumnName: a column named "set " plus a parameter name is
        /// recognized case-insensitively, so "SET $x" matches what GetSetParameterColumnName("$x")
        /// builds.
        /// </summary>
        public static bool IsSetParameterColumnName(string columnName)
        {
            return !string.IsNullOrEmpty(columnName) && columnName.StartsWith("set ", StringComparison.InvariantCultureIgnoreCase);
        }

        public static string GetSetParameterColumnName(string parameterName)
        {
            return "set " + parameterName;
        }
    }
}
