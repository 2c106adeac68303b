/*
 * Represents one slice of SQL text: its content, its Start and End offsets in the source, and a
 * kind that separates whitespace, comments, literals and ordinary clause text. The Is checks are
 * all derived from that kind and the content.
 */
using System;

namespace Nordemex.MPP.Sql
{
    public class ElementBase
    {
        public enum ElementKind : long
        {
            None = 0,
            Whitespace = 1,
            Comment = 2,
            Literal = 3,
            Clause = 4,
            Unknown = long.MaxValue,
        }

        public string Content { get; private set; }
        public int Start { get; private set; }
        public int End { get; private set; }
        public ElementKind Kind { get; private set; }

        private const string OperatorChars = "+-*/^%!|=<>@&#~&?";

        public ElementBase(ElementKind kind, string content, int start, int end)
        {
            Content = content;
            Start = start;
            End = end;
            Kind = kind;
        }

        public bool IsWhitespace { get { return Kind == ElementKind.Whitespace; } }

        public bool IsComment { get { return Kind == ElementKind.Comment; } }

        public bool IsLiteral { get { return Kind == ElementKind.Literal; } }

        public bool IsClause { get { return Kind == ElementKind.Clause; } }

        public bool IsOperator
        {
            get
            {
                //Only clause elements can be operators because we need to join them together
                bool v = IsClause && !string.IsNullOrEmpty(Content);

                if (v)
                {
                    for (int j = 0; j < Content.Length; j++)
                    {
                        char c = Content[j];

                        if (OperatorChars.IndexOf(c) < 0)
                        {
                            v = false;
                            break;
                        }
                    }

                }
                return v;
            }
        }

        public override string ToString()
        {
            return Content;
        }
    }
}
