/*
 * Parses the body of a SELECT statement into an ordered list of clauses. The constructor seeds the
 * select-list clause from the keyword that StatementBase.Parse has already read. ParseStatement
 * then hands the position to DoParseStatement, which reads the select list and walks the remaining
 * clauses; each clause is read up to a stop word, and that stop word becomes the keyword of the
 * next clause. A set operator starts a new select clause and recurses, so the selectClause field
 * points at the branch being filled. SelectClauses returns every branch in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordemex.MPP.Common;
using SqlUtils = Nordemex.MPP.Common.SqlUtils;


namespace Nordemex.MPP.Sql
{
    public class SelectStatement : StatementBase
    {
        /// <summary>
        /// When true, DoParseStatement returns on an unrecognized token instead of throwing, so the
        /// caller can continue from the stop position.
        /// </summary>
        protected bool isSubSelect;
        /// <summary>
        /// Branch currently being filled; it is replaced at each UNION, INTERSECT or EXCEPT, so
        /// later FROM and WHERE clauses attach to the latest branch.
        /// </summary>
        protected SelectClause selectClause;
        protected List<SelectStatement> SubSelects;

        /// <summary>
        /// selectEnd is the index just past the SELECT keyword, so the keyword element spans
        /// selectEnd - select.Length to selectEnd; a SELECT ending at 9 spans 3 to 9. The select
        /// clause follows the leading-whitespace clause, if there is one, in Clauses.
        /// </summary>
        internal SelectStatement(List<ElementBase> leadingStuff, string select, int selectEnd, bool isSubSelect) : 
            base(SqlUtils.SqlStatementKind.Select, leadingStuff)
        {
            this.isSubSelect = isSubSelect;
            List<ElementBase> selectStuff = new List<ElementBase>() {
                new ElementBase(ElementBase.ElementKind.Clause, select, selectEnd - select.Length, selectEnd),            
            };
            selectClause = new SelectClause(selectStuff, select);
            this.Clauses.Add(selectClause);
        }

        protected override void ParseStatement(string sql, int startIndex, int endIndex,
            List<SqlUtils.TokenPositions> tokens, out int stopPosition, out string stopWord)
        {
            // Starts at startIndex. DoParseStatement advances stopPosition by reference, so on
            // return it holds where parsing ended.
            stopPosition = startIndex;
            DoParseStatement(sql, ref stopPosition, endIndex, tokens, out stopWord);
        }

        public List<SelectClause> SelectClauses
        {
            get
            {
                // Builds a new list on each call with the SelectClause entries of Clauses in
                // statement order, one per branch; a query with one UNION yields two.
                List<SelectClause> selectClauses = new List<SelectClause>();

                var scs = from c in Clauses
                             where c is SelectClause
                             select c;
                foreach (SelectClause c in scs)
                {
                    selectClauses.Add(c);
                }
                return selectClauses;
            }
        }

        /// <summary>
        /// Specific words come first, then the keywords that begin another statement, so reading
        /// stops at either kind. A null or empty argument gives only the generic words, and each
        /// call returns a fresh list.
        /// </summary>
        public static List<string> GetGenericStopList(List<string> specificWords)
        {
            List<string> stop = new List<string>();

            if (specificWords != null && specificWords.Count > 0)
            {
                stop.AddRange(specificWords);
            }

            stop.AddRange(new List<string> { "SELECT", "INSERT", "UPDATE", "DELETE", 
                "CREATE", "DROP", "TRUNCATE","ALTER", "BEGIN", "COMMIT", "ROLLBACK", "SET", "EXECUTE" });
            return stop;
        }

        /// <summary>
        /// After each ReadExpressions call, token holds the stop word that was reached and
        /// startingElements the elements returned with it. Both are handed to the next clause, so
        /// each case builds its clause from the previous read's outputs before reading its own
        /// body.
        /// </summary>
        protected void DoParseStatement(string sql, ref int position, int endIndex,
            List<SqlUtils.TokenPositions> tokens, out string stopToken)
        {
            string token = string.Empty;
            List<ElementBase> startingElements = null;
            // The select list ends at FROM, a set operator, LIMIT or OFFSET, or any word that
            // begins another statement.
            List<ElementBase> elements = 
                Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                    GetGenericStopList(new List<string>{"FROM","UNION", "INTERSECT", "EXCEPT", "LIMIT", "OFFSET"}), out token, out startingElements);
            if (elements != null && elements.Count > 0)
            {
                selectClause.Elements.AddRange(elements);
            }
            ClauseBase clause = null;

            bool stopParsing = false;
            // The loop ends at a semicolon, at endIndex, when no stop word was returned, or on a
            // word that no case handles.
            while (!stopParsing && position < endIndex && token != null && token != ";")
            {
                switch (token.ToUpper())
                {
                    case "FROM":
                        clause = new FromClause(startingElements, token);
                        // Each stop list names only clauses that may follow this one, so the loop
                        // moves forward through the clause order: FROM, WHERE, GROUP BY, HAVING,
                        // WINDOW, ORDER BY, LIMIT, OFFSET, FOR.
                        List<ElementBase> fromElements =
                            Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                                GetGenericStopList(new List<string> { "WHERE", "GROUP BY", "HAVING", "WINDOW", "UNION", "INTERSECT", "EXCEPT", "ORDER BY", "LIMIT", "OFFSET", "FOR UPDATE", "FOR SHARE" }),
                                out token, out startingElements);
                        clause.Elements.AddRange(fromElements);
                        Clauses.Add(clause);
                        // Links the clause to the branch being filled, so after a UNION the second
                        // FROM goes to the second select clause.
                        if (selectClause != null)
                            selectClause.From = clause as FromClause;
                        break;
                    case "WHERE":
                        clause = new WhereClause(startingElements, token);
                        List<ElementBase> whereElements =
                            Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                                GetGenericStopList(new List<string> { "GROUP BY", "HAVING", "WINDOW", "UNION", "INTERSECT", "EXCEPT", "ORDER BY", "LIMIT", "OFFSET", "FOR UPDATE", "FOR SHARE" }),
                                out token, out startingElements);
                        clause.Elements.AddRange(whereElements);
                        Clauses.Add(clause);
                        if (selectClause != null)
                            selectClause.Where = clause as WhereClause;
                        break;
                    case "GROUP BY":
                        // GROUP BY, HAVING, WINDOW and the trailing clauses are kept as plain
                        // ClauseBase objects with no link on the select clause.
                        clause = new ClauseBase(startingElements, token);
                        elements =
                        Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                                GetGenericStopList(new List<string> { "HAVING", "WINDOW","UNION", "INTERSECT", "EXCEPT", "ORDER BY", "LIMIT", "OFFSET", "FOR UPDATE", "FOR SHARE" }),
                            out token, out startingElements);
                        clause.Elements.AddRange(elements);
                        Clauses.Add(clause);
                        break;
                    case "HAVING":
                        clause = new ClauseBase(startingElements, token);
                        List<ElementBase> havingElements =
                        Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                                GetGenericStopList(new List<string> { "WINDOW", "UNION", "INTERSECT", "EXCEPT", "ORDER BY", "LIMIT", "OFFSET", "FOR UPDATE", "FOR SHARE" }),
                                out token, out startingElements);
                        clause.Elements.AddRange(havingElements);
                        Clauses.Add(clause);
                        break;
                    case "WINDOW":
                        clause = new ClauseBase(startingElements, token);
                        List<ElementBase> windows =
                        Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                                GetGenericStopList(new List<string> { "UNION", "INTERSECT", "EXCEPT", "ORDER BY", "LIMIT", "OFFSET", "FOR UPDATE", "FOR SHARE" }),
                                out token, out startingElements);
                        clause.Elements.AddRange(windows);
                        Clauses.Add(clause);
                        break;
                    case "UNION":
                    case "INTERSECT":
                    case "EXCEPT":
                        // Only the generic list applies here, so for UNION ALL SELECT the read
                        // puts ALL into the set clause and stops at SELECT, which becomes the
                        // keyword of the new select clause.
                        clause = new ClauseBase(startingElements, token);
                        List<ElementBase> setOperator =
                        Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                                GetGenericStopList(new List<string>()),
                                out token, out startingElements);
                        clause.Elements.AddRange(setOperator);
                        Clauses.Add(clause);
                        // selectClause is replaced before the recursive call so that the call
                        // fills the new branch's select list and attaches its FROM and WHERE to
                        // it.
                        selectClause = new SelectClause(startingElements, token);
                        Clauses.Add(selectClause);
                        // The recursion consumes the rest of the range; its stopToken becomes
                        // this level's token and ends the loop.
                        DoParseStatement(sql, ref position, endIndex, tokens, out stopToken);
                        token = stopToken;
                        stopParsing = true;
                        break;
                    case "ORDER BY":
                        clause = new ClauseBase(startingElements, token);
                        elements =
                        Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                                GetGenericStopList(new List<string> { "LIMIT", "OFFSET", "FOR UPDATE", "FOR SHARE" }),
                            out token, out startingElements);
                        clause.Elements.AddRange(elements);
                        Clauses.Add(clause);
                        break;
                    case "LIMIT":
                        clause = new ClauseBase(startingElements, token);
                        List<ElementBase> limitElements =
                        Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                                GetGenericStopList(new List<string> { "OFFSET", "FOR UPDATE", "FOR SHARE" }),
                                out token, out startingElements);
                        clause.Elements.AddRange(limitElements);
                        Clauses.Add(clause);
                        break;
                    case "OFFSET":
                        clause = new ClauseBase(startingElements, token);
                        List<ElementBase> offsetElements =
                        Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                                GetGenericStopList(new List<string> { "FOR UPDATE", "FOR SHARE" }),
                                out token, out startingElements);
                        clause.Elements.AddRange(offsetElements);
                        Clauses.Add(clause);
                        break;
                    // These are the last clauses, so their read stops only at a statement keyword
                    // or at the end of the range.
                    case "FOR UPDATE":
                    case "FOR SHARE":
                        clause = new ClauseBase(startingElements, token);
                        List<ElementBase> forElements =
                        Parser.ReadExpressions(sql, tokens, ref position, endIndex,
                                GetGenericStopList(new List<string>()),
                                out token, out startingElements);
                        clause.Elements.AddRange(forElements);
                        Clauses.Add(clause);
                        break;
                    // An unexpected stop word, such as SELECT, ends the loop with the position
                    // left before it.
                    default:
                        stopParsing = true;
                        break;
                }
            }
            stopToken = token;
            // A top-level statement must use the whole range or stop at a semicolon. A sub-select
            // may stop early and pass its stop token back to its caller.
            if (position < endIndex && token != ";" && !isSubSelect)
                throw new ApplicationException(string.Format("Unable to parse the query. Uknown token '{0}' as position {1}", token, position));
        }
    }
}
