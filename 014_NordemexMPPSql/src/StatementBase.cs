/*
 * Base for parsed statements, and the entry point that turns a range of SQL text into one. Parse
 * tokenizes the range, keeps leading whitespace as an unnamed first clause, reads the first word
 * and builds the matching statement. That statement then parses its own clauses into the shared
 * Clauses list. ToString, NormalizedStatement and GetContainingClause all walk that list in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using SqlUtils = Nordemex.MPP.Common.SqlUtils;

namespace Nordemex.MPP.Sql
{
    /// <summary>
    /// Represents a statement in the sense that it has to end with semi-colon (;)
    /// </summary>
    public abstract class StatementBase
    {
        public List<ClauseBase> Clauses { get; private set; }

        public SqlUtils.SqlStatementKind Kind { get; private set; }

        protected StatementBase(SqlUtils.SqlStatementKind kind, List<ElementBase> leadingStuff)
        {
            Kind = kind;
            Clauses = new List<ClauseBase>();

            // Leading whitespace becomes a clause with empty content and keeps its place at the
            // front of Clauses. A null argument adds no such clause.
            if (leadingStuff != null)
            {
                var c = new ClauseBase(leadingStuff, string.Empty);
                Clauses.Add(c);
            }
        }

        protected abstract void ParseStatement(string sql, int startIndex, int endIndex, 
            List<SqlUtils.TokenPositions> tokens, out int stopPosition, out string stopWord);

        public static StatementBase Parse(string sql, int startIndex, int endIndex, out int stopPosition)
        {
            string stopWord = string.Empty;
            return Parse(sql, startIndex, endIndex, out stopPosition, out stopWord);
        }

        public static StatementBase Parse(string sql, int startIndex, int endIndex,
            out int stopPosition, out string stopWord)
        {
            stopPosition = startIndex;
            StatementBase stmt = null;
            int index = startIndex;
            // Tokens are computed once for the whole range and shared with the statement's own
            // parsing, which reads from the same list.
            List<SqlUtils.TokenPositions> tokens = 
                SqlUtils.GetTokenPositions(sql, startIndex, endIndex, true, true);
            List<ElementBase> leadingStuff = Parser.ReadWhitespaces(sql, tokens, ref index, endIndex, true);
            string w1 =  Parser.ReadWord(sql, tokens, ref index, endIndex);
            if(!string.IsNullOrEmpty(w1))
            {
                string uw1 = w1.ToUpper();
                // Only SELECT is handled; any other first word throws, and a range with no word
                // throws as empty. index now points just past the keyword, which gives both the
                // keyword's span and the start of the body.
                switch (uw1)
                {
                    case "SELECT":
                        stmt = new SelectStatement(leadingStuff, w1, index, false);
                        stmt.ParseStatement(sql, index, endIndex, tokens, out stopPosition, out stopWord);
                        
                        break;
                    default:
                        throw new ApplicationException(string.Format("'{0}' statement is not supported at the moment.", w1));
                }
            }
            else
            {
                throw new ApplicationException("The statement is empty.");
            }
            return stmt;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach(ClauseBase clause in Clauses)
            {
                sb.Append(clause.ToString());
            }
            return sb.ToString();
        }

        public string NormalizedStatement
        {
            get 
            {
                StringBuilder sb = new StringBuilder();
                foreach(ClauseBase clause in Clauses)
                {
                    // TrimEnd is applied to the text built so far before each clause's normalized
                    // form is appended, and the joined result is trimmed at both ends.
                    sb.TrimEnd().Append(clause.NormalizedStatement);
                }
                return sb.ToString().Trim();
            }
        }

        /// <summary>
        /// Returns the first clause in list order whose ContainsPosition is true, or null when no
        /// clause matches.
        /// </summary>
        public ClauseBase GetContainingClause(int position)
        {
            foreach(ClauseBase clause in Clauses)
            {
                if (clause.ContainsPosition(position))
                    return clause;
            }
            return null;
        }
    }
}
