/*
 * Splits a leading AND or OR off a condition's text. The constructor reads the first word up to
 * whitespace. When that word matches either keyword in any case, it sets Operand and removes the
 * word and the space after it from Content, so or x > 1 gives Or and x > 1. Any other first word,
 * or text that starts with whitespace, leaves Operand Unknown and Content unchanged.
 */
using System;
using System.Collections.Generic;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Sql
{
    public class LogicalConditionClause : ClauseBase
    {
        public enum LogicalOperand { Unknown = 0, And, Or }

        internal static readonly List<string> WhereLiterals = new List<string>
        {
            "AND",
            "OR"
        };

        public LogicalOperand Operand { get; private set; }

        public LogicalConditionClause(string content)
            : base(null, content)
        {
            Operand = LogicalOperand.Unknown;

            Parse();
        }

        private void Parse()
        {
            if (!string.IsNullOrEmpty(Content))
            {
                int position = 0;

                string firstWord = Parser.ReadWord(Content, null, ref position, Content.Length);

                switch (firstWord.ToUpper())
                {
                    case "AND":
                        Operand = LogicalOperand.And;
                        Content = Content.Remove(0, firstWord.Length).TrimStart();
                        break;
                    case "OR":
                        Operand = LogicalOperand.Or;
                        Content = Content.Remove(0, firstWord.Length).TrimStart();
                        break;
                }

            }
        }
    }
}
