/*
 * Low-level readers that turn a span of SQL text into ElementBase lists, using token positions
 * from SqlUtils to recognise comments and literals. ReadWhitespaces consumes whitespace and any
 * comment or literal tokens at the read point. ReadToBracket and ReadExpressions call it on each
 * step, so chars inside those tokens are never scanned as code. ReadExpressions cuts text into
 * clause elements at whitespace, hands bracket groups to ReadToBracket, and stops on ';' or a stop
 * word; ReadWord reads a single word. Each reader takes the read offset by ref and moves it past
 * what it consumed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Sql
{
    class Parser
    {
        /// <summary>
        /// A word seen by ReadExpressions and its start offset, kept so the start of a multi-word
        /// stop phrase can be found.
        /// </summary>
        private class WordToken
        {
            public int startIndex;
            public string token = string.Empty;
        }

        /// <summary>
        /// Reads from position through the bracket that closes the one at position, counting only
        /// the given pair. Whitespace, comments and literals become their own elements, and the
        /// code text between them becomes Clause elements. If the tokens mark 'x)' as a literal, (a
        /// 'x)' b) gives (a, a space, the literal, a space and b), and the ')' inside the literal
        /// is not counted. With no closing bracket, reading runs to endIndex.
        /// </summary>
        public static List<ElementBase> ReadToBracket(string sql, char startBracket, char endBracket, List<SqlUtils.TokenPositions> tokens, ref int position, int endIndex)
        {
            List<ElementBase> elements = new List<ElementBase>();

            int brackets = 0;
            int i = position;

            StringBuilder sb = new StringBuilder();

            for (; i < endIndex; i++)
            {
                // Called on every step, so a token that starts anywhere in the run is split out
                // before its chars can change the bracket count.
                List<ElementBase> whitespaceElements = ReadWhitespaces(sql, tokens, ref i, endIndex, false);

                if (whitespaceElements != null && whitespaceElements.Count > 0)
                {
                    if (sb.Length > 0)
                    {
                        elements.Add(new ElementBase(ElementBase.ElementKind.Clause, sb.ToString(), position, i));
                        sb.Remove(0, sb.Length);
                    }

                    elements.AddRange(whitespaceElements);
                    position = i;
                }

                if (i < endIndex)
                {
                    char currentChar = sql[i];

                    sb.Append(currentChar);

                    if (currentChar == startBracket)
                    {
                        brackets++;
                    }
                    else if (currentChar == endBracket)
                    {
                        brackets--;
                        if (brackets == 0)
                        {
                            // i is moved past the closing bracket before leaving, so position ends
                            // right after it.
                            i++;
                            break;
                        }
                    }
                }
            }

            if (sb.Length > 0)
            {
                elements.Add(new ElementBase(ElementBase.ElementKind.Clause, sb.ToString(), position, i));

                position = i;
            }

            return elements;
        }

        /// <summary>
        /// Joins the words with single spaces and returns their start offsets in the same order, so
        /// positions[k] is where word k begins.
        /// </summary>
        private static string JoinWordTokens(List<WordToken> list, out List<int> positionList)
        {
            StringBuilder sb = new StringBuilder();

            positionList = new List<int>();

            foreach (var i in list)
            {
                positionList.Add(i.startIndex);
                sb.AppendFormat("{0} ", i.token);
            }

            return sb.TrimEnd().ToString();
        }

        /// <summary>
        /// Read expressions until stop on is found
        /// </summary>
        public static List<ElementBase> ReadExpressions(string sql, List<SqlUtils.TokenPositions> tokens, ref int position, int end, List<string> stopOn, out string stoppedOn, out List<ElementBase> nextElements)
        {
            List<ElementBase> elements = new List<ElementBase>();
            nextElements = null;

            stoppedOn = string.Empty;
            int i = position;
            StringBuilder sb = new StringBuilder();

            StringBuilder currentWord = new StringBuilder();

            int startOfWord = 0;

            // Only stop strings that contain a space need word history. multiWords stays null when
            // there are none, which turns that tracking off.
            var multiWordStopOns = stopOn == null ? null : stopOn.Where(ss => ss.Contains(' '));
            List<WordToken> multiWords = multiWordStopOns != null && multiWordStopOns.Count() > 0? new List<WordToken>() :null;

            while (i < end)
            {
                List<ElementBase> whitespaceElements = ReadWhitespaces(sql, tokens, ref i, end, false);

                if (whitespaceElements != null && whitespaceElements.Count > 0)
                {
                    if (sb.Length > 0)
                    {
                        elements.Add(new ElementBase(ElementBase.ElementKind.Clause, sb.ToString().Trim(), position, i));
                        sb.Remove(0, sb.Length);

                        // A word is recorded only when its run is flushed at whitespace or a
                        // bracket, so the current unfinished word is never in multiWords.
                        if (multiWords != null && currentWord.Length > 0)
                        {
                            multiWords.Add(new WordToken { startIndex = startOfWord, token = currentWord.ToString() });
                        }
                    }

                    elements.AddRange(whitespaceElements);
                    position = i;

                    currentWord.Remove(0, currentWord.Length);
                }

                if (i < end)
                {
                    char currentChar = sql[i];
                    if (currentChar == '(' || currentChar == '[')
                    {
                        if (sb.Length > 0)
                        {
                            elements.Add(new ElementBase(ElementBase.ElementKind.Clause, sb.ToString().Trim(), position, i));
                            sb.Remove(0, sb.Length);

                            if (multiWords != null && currentWord.Length > 0)
                            {
                                multiWords.Add(new WordToken { startIndex = startOfWord, token = currentWord.ToString() });
                            }
                        }

                        // A bracket group is read whole, so a ';' or stop word inside it does not
                        // end the expression.
                        List<ElementBase> bracketElements = ReadToBracket(sql, currentChar, (currentChar == '(') ? ')' : ']', tokens, ref i, end);

                        if (bracketElements != null && bracketElements.Count > 0)
                        {
                            elements.AddRange(bracketElements);
                        }

                        position = i;

                        currentWord.Remove(0, currentWord.Length);
                    }
                    else
                    {
                        if (currentWord.Length == 0)
                        {
                            startOfWord = i;
                        }

                        sb.Append(currentChar);

                        i++;
                        currentWord.Append(currentChar);

                        string stop = null;

                        if (currentChar == ';')
                        {
                            stop = ";";
                        }
                        else
                        {
                            // The stop check runs after every char, comparing the word read so far
                            // with each stop string while ignoring case.
                            stop = stopOn != null ? stopOn.FirstOrDefault(stop1 => string.Compare(stop1, currentWord.ToString(), true) == 0) : null;
                        }

                        if (stop != null)
                        {
                            // For a word stop, the stop word goes into nextElements as a Clause
                            // element and is cut from the builder, so elements end before it. A
                            // ';' is cut as well but is not returned. For example, a FROM gives
                            // elements a and a space, with FROM in nextElements and in stoppedOn.
                            stoppedOn = currentChar == ';' ? stop : currentWord.ToString();
                            if (currentChar != ';')
                            {
                                nextElements = new List<ElementBase>(); // For now just insert stop on
                                nextElements.Add(new ElementBase(ElementBase.ElementKind.Clause, stoppedOn, position, i));
                            }

                            sb.Remove(sb.Length - stop.Length, stop.Length);

                            if (sb.Length > 0)
                            {
                                elements.Add(new ElementBase(ElementBase.ElementKind.Clause, sb.ToString().Trim(), position, i));
                                sb.Remove(0, sb.Length);
                            }
                            break;
                        }
                        else if (stop == null && multiWords != null && multiWords.Count > 0)
                        {
                            List<int> positions = null;
                            string c = JoinWordTokens(multiWords, out positions) + " " + currentWord.ToString();

                            // The recorded words plus the current word are upper-cased before the
                            // EndsWith test, so multi-word stop strings match only when they are
                            // written in upper case. stop keeps the text's own case.
                            string uc = c.ToUpper();

                            foreach (string stopString in multiWordStopOns)
                            {
                                if (uc.EndsWith(stopString))
                                {
                                    stop = c.Substring(c.Length - stopString.Length);
                                    break;
                                }
                            }

                            if (stop != null)
                            {
                                stoppedOn = stop;
                                nextElements = new List<ElementBase>();
                                int modifyIndex = 0;
                                // The number of spaces in the phrase equals the number of recorded
                                // words it spans, which selects the offset of its first word.
                                for (int n = 0; n < stop.Length; n++)
                                {
                                    if (stoppedOn[n] == ' ')
                                    {
                                        modifyIndex++;
                                    }
                                }

                                int multiStartIndex = positions[positions.Count - modifyIndex];

                                //now find the element where it starts
                                ElementBase r = elements.FirstOrDefault(e => e.Start == multiStartIndex);

                                // If no element starts at that offset, nothing is moved and
                                // nextElements holds only the current word.
                                if (r != null)
                                {
                                    // Every element from the phrase's first word on moves, in
                                    // order, to the front of nextElements, and the current word is
                                    // added after them. With GROUP BY as a stop, x GROUP BY y
                                    // returns x and a space, nextElements holds GROUP, a space and
                                    // BY, and position ends right after BY.
                                    var index = elements.IndexOf(r);
                                    for (int p = elements.Count - 1; p >= index; p--)
                                    {
                                        var e = elements[p];
                                        elements.RemoveAt(p);

                                        nextElements.Insert(0, e);
                                    }
                                }

                                nextElements.Add(new ElementBase(ElementBase.ElementKind.Clause, currentWord.ToString(), position, i));
                                currentWord.Remove(0, currentWord.Length);

                                sb.Remove(0, sb.Length);

                                break;
                            }
                        }
                    }
                }
            }

            // Text still pending at the end of the range becomes the last element.
            if (sb.Length > 0)
            {
                elements.Add(new ElementBase(ElementBase.ElementKind.Clause, sb.ToString().Trim(), position, i));
                sb.Remove(0, sb.Length);
            }

            position = i;

            return elements;
        }

        /// <summary>
        /// Returns the text from position up to the first whitespace char or, when tokens are
        /// given, the first token start, and moves position there. When the text at position starts
        /// with whitespace or a token, or position is already at end, it returns an empty string
        /// and leaves position unchanged.
        /// </summary>
        public static string ReadWord(string sql, List<SqlUtils.TokenPositions> tokens, ref int position, int end)
        {
            string word = string.Empty;

            int i = position;
            for (i = position; i < end; i++)
            {
                if (SqlUtils.IsWhitespace(sql[i]))
                {
                    break;
                }
                else
                {
                    if (tokens != null)
                    {
                        var found = tokens.FirstOrDefault(t => t.StartIndex == i);

                        if (found != null)
                        {
                            break;
                        }
                    }
                }
            }

            if (i > position)
            {
                word = sql.Substring(position, i - position);

                position = i;
            }

            return word;
        }

        /// <summary>
        /// Consumes whitespace and, when tokens are given, each token that starts right after it,
        /// stopping at the first char that is neither. Whitespace runs become Whitespace elements,
        /// comment tokens become Comment elements, and every other token kind becomes Literal. With
        /// ignoreLiterals set, non-comment tokens are stepped over without producing an element.
        /// The list is empty when position already points at ordinary text.
        /// </summary>
        public static List<ElementBase> ReadWhitespaces(string sql, List<SqlUtils.TokenPositions> tokens, ref int position, int end, bool ignoreLiterals)
        {
            List<ElementBase> elements = new List<ElementBase>();

            int i;
            for (i = position; i < end; i++)
            {
                if (!SqlUtils.IsWhitespace(sql[i]))
                {
                    if (i > position)
                    {
                        elements.Add(new ElementBase(ElementBase.ElementKind.Whitespace, sql.Substring(position, i - position), position, i));
                        position = i;
                    }

                    SqlUtils.TokenPositions found = null;
                    if (tokens != null)
                    {
                        found = tokens.FirstOrDefault(t => t.StartIndex == i);
                    }

                    if (found == null)
                    {
                        break;
                    }

                    if (found.Kind == SqlUtils.SqlTokenKind.Comment || !ignoreLiterals)
                    {
                        elements.Add(new ElementBase(found.Kind == SqlUtils.SqlTokenKind.Comment ? ElementBase.ElementKind.Comment : ElementBase.ElementKind.Literal, sql.Substring(found.StartIndex, found.Length), found.StartIndex, found.EndIndex));

                    }
                    // Jumping to the token's end keeps its inner chars, including whitespace, from
                    // being read again; the loop's i++ then lands on EndIndex.
                    i = found.EndIndex - 1;
                    position = found.EndIndex;
                }
            }
            // Whitespace that runs up to end is flushed here, because inside the loop a run is
            // emitted only when a non-whitespace char follows it.
            if (i > position)
            {
                elements.Add(new ElementBase(ElementBase.ElementKind.Whitespace, sql.Substring(position, i - position), position, i));

                position = i;
            }

            return elements;
        }
    }
}
