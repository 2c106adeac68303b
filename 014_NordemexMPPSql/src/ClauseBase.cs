/*
 * Holds a parsed SQL clause as an ordered list of ElementBase pieces plus its source text, and
 * gives subclasses helpers that rebuild text from those pieces or reshape them. ToString and
 * NormalizedStatement turn Elements back into text. SplitDelimitedClause, reached through its
 * comma and whitespace wrappers, cuts elements into string parts at delimiter chars outside
 * brackets and before listed keyword phrases. RemoveFunctionSpaces and
 * JoinOparatorDelimitedElements each build and return a new list without changing the list passed
 * in. ContainsPosition tells whether a source offset falls inside any element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Sql
{
    public class ClauseBase
    {
        /// <summary>
        /// Gets the list of Elements contained within this clause
        /// </summary>
        public List<ElementBase> Elements { get; protected set; }

        /// <summary>
        /// Gets the statement content
        /// </summary>
        public string Content { get; protected set; }

        /// <summary>
        /// Creates a new clause object
        /// </summary>
        public ClauseBase(List<ElementBase> elements, string content)
        {
            Content = content;

            // Elements is always a new list, so later adds or removes on the caller's list do not
            // reach this clause; a null or empty argument leaves it empty.
            Elements = new List<ElementBase>();

            if (elements != null && elements.Count > 0)
            {
                Elements.AddRange(elements);
            }
        }

        /// <summary>
        /// Concatenates each element's text with no separator, whitespace and comment elements
        /// included, so the result keeps the spacing the elements carry.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (ElementBase element in Elements)
            {
                sb.Append(element.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets the normalized content of the current clause with whitespaces and comments removed and all elements separated with single space
        /// </summary>
        public virtual string NormalizedStatement
        {
            get
            {
                // Skips whitespace and comments and puts one space before each kept element,
                // except before one that starts with ',' or ')' and right after one that ends with
                // '('. The elements f( a , b ) therefore come out as f(a, b) after a single
                // leading space.
                StringBuilder sb = new StringBuilder();

                ElementBase lastElement = null;

                foreach (ElementBase element in Elements)
                {
                    if (!element.IsWhitespace && !element.IsComment)
                    {
                        string elementContent = element.Content;

                        // An empty element leaves firstChar as '\0', which counts as needing a
                        // space.
                        char firstChar = default(char);

                        if (!string.IsNullOrEmpty(elementContent))
                        {
                            firstChar = elementContent[0];
                        }

                        bool addSpace = firstChar != ',' && firstChar != ')';

                        // Check for function call
                        if (addSpace && lastElement != null && !string.IsNullOrEmpty(lastElement.Content))
                        {
                            char lastChar = lastElement.Content[lastElement.Content.Length - 1];

                            if (lastChar == '(')
                            {
                                addSpace = false;
                            }
                        }

                        sb.TrimEnd().AppendFormat("{0}{1}", addSpace ? " " : string.Empty, elementContent);

                        lastElement = element;
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Splits the given elements by commas, respecting round and square brackets.
        /// </summary>
        /// <returns>Comma-delimited element list.</returns>
        protected static List<string> SplitCommaDelimitedClause(List<ElementBase> elements, List<string> delimiters, int startElement)
        {
            // With ',' as the only delimiter char, whitespace never splits. A run of whitespace
            // and comments between words becomes one space inside the current part.
            return SplitDelimitedClause(elements, delimiters, ",", startElement);
        }

        protected static List<string> SplitSpaceDelimitedClause(List<ElementBase> elements, List<string> delimiters = null, int startElement = 0)
        {
            // Any whitespace outside brackets ends a part, so dbo.t AS x gives dbo.t, AS and x.
            // startElement defaults to 0 here, so the first element is kept.
            return SplitDelimitedClause(elements, delimiters, " \t\n\r", startElement);
        }

        /// <summary>
        /// Splits elements, starting at index startElement, into strings. It breaks at any char of
        /// delimiterChars outside round and square brackets, and before any phrase in delimiters.
        /// Literals are copied whole and never split. Empty input gives an empty list, never null.
        /// startElement is 1 by default, skipping the clause keyword (WHERE) that leads Elements.
        /// </summary>
        protected static List<string> SplitDelimitedClause(List<ElementBase> elements, List<string> delimiters, string delimiterChars, int startElement = 1)
        {
            List<string> list = new List<string>();

            StringBuilder sb = new StringBuilder();

            int bracketCount = 0;
            int squareBracket = 0;
            ElementBase lastElement = null;
            // printspaces is true only for the whitespace splitter. It makes top-level whitespace
            // a split point instead of a space kept inside the part.
            bool printspaces = delimiterChars.IndexOf(' ') > -1;

            int i = 0;

            foreach (ElementBase element in elements)
            {
                if (i >= startElement)
                {
                    if (element.IsWhitespace || element.IsComment)
                    {
                        if (element.IsWhitespace && bracketCount == 0 && squareBracket == 0)
                        {
                            if (printspaces && sb.Length > 0)
                            {
                                list.Add(sb.ToString().Trim());
                                sb.Remove(0, sb.Length);
                            }
                        }

                        // Consecutive whitespace and comment elements yield at most one space.
                        // None is added for the first processed element, so parts do not start
                        // with padding.
                        bool suppressWhitespace = lastElement != null && (lastElement.IsWhitespace || lastElement.IsComment);

                        if (!suppressWhitespace && i > startElement)
                        {
                            // In whitespace mode a space is kept only inside brackets, so (a b)
                            // stays one part.
                            if (!printspaces || bracketCount != 0 || squareBracket != 0)
                            {
                                sb.Append(' ');
                            }
                        }
                    }
                    else if (element.IsLiteral)
                    {
                        // Literal text skips bracket counting and the delimiter checks, so a comma
                        // or bracket inside a quoted string neither splits the part nor changes
                        // the depth.
                        sb.Append(element.Content);
                    }
                    else
                    {
                        string normalizedContent = element.Content;

                        //Multi-words delimiters are tokenized. All we have to do is find them if second part begins the new word. ("join", "left join", "select",...)

                        if (bracketCount == 0 && squareBracket == 0)
                        {

                            string currentContent = sb.ToString();

                            // currentFull is the part so far plus this word, so a phrase is found
                            // only when its last word arrives. Because FirstOrDefault takes the
                            // first match, a longer phrase must come before any shorter phrase it
                            // ends with in delimiters.
                            string currentFull = currentContent.TrimEnd() + " " + normalizedContent;

                            string d = (delimiters != null && delimiters.Count > 0) ? delimiters.FirstOrDefault(delegate(string s)
                            {
                                return currentFull.EndsWith(" " + s, StringComparison.InvariantCultureIgnoreCase);
                            }) : null;

                            if (d != null)
                            {
                                // Example: the builder holds t1 LEFT and the word JOIN arrives.
                                // The builder becomes t1 LEFT JOIN (12 chars) and d is LEFT JOIN
                                // (9 chars). The first 12 - 9 - 1 = 2 chars, t1, become a part,
                                // and removing the first 3 chars leaves LEFT JOIN to open the next
                                // part.
                                sb.TrimEnd().Append(" " + normalizedContent);

                                if (sb.Length > d.Length)
                                {
                                    string part = sb.ToString().Substring(0, sb.Length - d.Length - 1).Trim();

                                    // An empty lead-in, as when a part opens with JOIN itself,
                                    // adds no part.
                                    if (part.Length > 0)
                                    {
                                        list.Add(part);
                                    }

                                    sb.Remove(0, sb.Length - d.Length);
                                }

                                // Clearing the content skips the character loop, because the word
                                // is already in the builder.
                                normalizedContent = string.Empty;

                            }
                        }

                        for (int j = 0; j < normalizedContent.Length; j++)
                        {
                            char c = normalizedContent[j];

                            switch (c)
                            {

                                // Bracket chars change the depth and are copied. Because of
                                // continue they are never tested as delimiter chars.
                                case '(':
                                    bracketCount++;
                                    sb.Append(c);
                                    continue;
                                case ')':
                                    bracketCount--;
                                    sb.Append(c);
                                    continue;
                                case '[':
                                    squareBracket++;
                                    sb.Append(c);
                                    continue;
                                case ']':
                                    squareBracket--;
                                    sb.Append(c);
                                    continue;
                                case '\\':
                                    break;
                            }

                            // A delimiter char at depth zero ends the part and is itself dropped.
                            // Inside brackets it is kept, so f(a,b),c splits into f(a,b) and c.
                            if (delimiterChars.IndexOf(c) > -1)
                            {
                                if (bracketCount == 0 && squareBracket == 0)
                                {

                                    if (sb.Length > 0)
                                    {
                                        list.Add(sb.ToString().Trim());
                                        sb.Remove(0, sb.Length);
                                    }
                                }
                                else
                                {
                                    sb.Append(c);
                                }
                            }
                            else
                            {
                                sb.Append(c);
                            }
                        }
                    }
                    lastElement = element;
                }
                i++;
            }

            // Whatever is left becomes the last part. Input with no content returns the empty
            // list.
            if (sb.Length > 0)
            {
                list.Add(sb.ToString().Trim());
                sb.Remove(0, sb.Length);
            }

            return list;
        }

        /// <summary>
        /// Copies source, dropping a whitespace element when the element right after it is a clause
        /// starting with '(' or '[', so COUNT, space, (x) becomes COUNT, (x). The space stays when
        /// the last kept element is a comment, a literal, or ON, AS or END in any case, so ON (a =
        /// b) keeps its space. The first element is always kept, and null or empty input gives an
        /// empty list.
        /// </summary>
        protected List<ElementBase> RemoveFunctionSpaces(List<ElementBase> source)
        {
            List<ElementBase> elements = new List<ElementBase>();

            if (source != null && source.Count > 0)
            {
                elements.Add(source[0]);

                ElementBase previousE = source[0];

                for (int i = 1; i < source.Count; i++)
                {
                    ElementBase e = source[i];
                    // Only the immediately following element is checked, so a space followed by a
                    // comment and then '(' is kept.
                    ElementBase nextNonSpaceElement = i < source.Count - 1 ? source[i + 1] : null;

                    bool addSpace = true;

                    if (e.IsWhitespace && nextNonSpaceElement != null && (!nextNonSpaceElement.IsWhitespace && !nextNonSpaceElement.IsComment && !nextNonSpaceElement.IsLiteral))
                    {
                        if (nextNonSpaceElement.Content.StartsWith("(") || nextNonSpaceElement.Content.StartsWith("["))
                        {
                            if (!previousE.IsComment && !previousE.IsLiteral && string.Compare(previousE.Content, "ON", true) != 0 && !previousE.IsLiteral && string.Compare(previousE.Content, "AS", true) != 0 && !previousE.IsLiteral && string.Compare(previousE.Content, "END", true) != 0)
                            {
                                addSpace = false;
                            }
                        }
                    }

                    if (addSpace)
                    {
                        elements.Add(e);

                        previousE = e;
                    }
                }
            }

            return elements;
        }

        /// <summary>
        /// Returns a copy of source in which each operator element, as decided by IsOperator, is
        /// fused with the last kept element before it and the element after it, dropping the
        /// whitespace on both sides.
        /// </summary>
        protected List<ElementBase> JoinOparatorDelimitedElements(List<ElementBase> source)
        {
            List<ElementBase> elements = new List<ElementBase>();

            if (source != null && source.Count > 0)
            {
                // source[0] is copied without the operator test, so a leading operator stays a
                // separate element.
                elements.Add(source[0]);

                for (int i = 1; i < source.Count; i++)
                {
                    ElementBase e = source[i];

                    if (e.IsOperator)
                    {
                        // Whitespace already copied before the operator is removed, so the left
                        // operand is the last kept non-whitespace element.
                        while (elements.Count > 0 && elements[elements.Count - 1].IsWhitespace)
                        {
                            elements.RemoveAt(elements.Count - 1);
                        }

                        // Advances i past whitespace so that source[i + 1] is the right operand.
                        while (i < source.Count - 1 && source[i + 1].IsWhitespace)
                        {
                            i++;
                        }

                        ElementBase nextNonSpaceElement = i < source.Count - 1 ? source[i + 1] : null;
                        // With no left operand the merged element starts at the operator's Start.
                        ElementBase leftElement = elements.Count > 0 ? elements[elements.Count - 1] : null;
                        // The fused element is a Clause that runs from the left operand's Start to
                        // the right operand's End. For example, a = 1 becomes a=1.
                        ElementBase element = new ElementBase(ElementBase.ElementKind.Clause, (leftElement == null ? string.Empty : leftElement.Content) + e.Content + (nextNonSpaceElement == null ? string.Empty : nextNonSpaceElement.Content),
                            leftElement == null ? e.Start : leftElement.Start, nextNonSpaceElement == null ? e.End : nextNonSpaceElement.End);

                        if (leftElement == null)
                        {
                            elements.Add(element);
                        }
                        else
                        {
                            elements[elements.Count - 1] = element;
                        }

                        // Skips the right operand, which is now inside the fused element. With a =
                        // b = c, the second '=' then fuses with a=b to give a=b=c.
                        i++; //Skip next element

                    }
                    else
                    {
                        elements.Add(e);
                    }
                }
            }

            return elements;
        }

        /// <summary>
        /// End is compared inclusively, so a position equal to an element's End counts as inside.
        /// An empty Elements list gives false.
        /// </summary>
        public bool ContainsPosition(int position)
        {
            foreach (var e in Elements)
            {
                if (e.Start <= position && e.End >= position)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
