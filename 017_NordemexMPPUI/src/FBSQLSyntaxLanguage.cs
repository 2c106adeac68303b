/*
 * Supplies the keyword, function, operator and data-type lists for a small SQL-style dialect to
 * the SQLSyntaxLanguage base class, which reads them through the overridden properties below. Both
 * constructors pass their arguments straight to the base.
 */
using System;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    public class FBSQLSyntaxLanguage : SQLSyntaxLanguage
    {
        /// <summary>
        /// Each list is built once from a space-separated literal. Splitting on space, CR and LF
        /// with RemoveEmptyEntries means that extra whitespace never produces empty entries.
        /// </summary>
        public static readonly string[] FBReservedWords =
            "SELECT FROM WHERE ORDER BY LIMIT"
            .Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        public static readonly string[] FBFunctions =
            "ME NOW STRLEN SUBSTR STRPOS RAND CONCAT LOWER UPPER"
            .Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        private static readonly string[] FBOperators =
            "+ - * / = <> != > >= < <=".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        public static readonly string[] FBOperatorsMore =
            "* IN AND OR NOT".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        public static readonly string[] FBDataTypes =
            "INT DATE STRING BOOL FLOAT ARRAY"
            .Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        protected override bool HiliteSquareStrings
        {
            get { return false;}
        }

        public FBSQLSyntaxLanguage(SyntaxHiliteSettings settings)
            : base(settings)
        {
        }

        public FBSQLSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings)
            : base(key, secure, settings)
        {
        }

        /// <summary>
        /// Each override returns the same static array on every call, so any change made to a
        /// returned array is seen by every instance of this class.
        /// </summary>
        protected override string[] ReservedWords
        {
            get { return FBSQLSyntaxLanguage.FBReservedWords; }
        }

        protected override string[] Functions
        {
            get { return FBSQLSyntaxLanguage.FBFunctions; }
        }

        protected override string[] Operators
        {
            get { return FBSQLSyntaxLanguage.FBOperators; }
        }

        protected override string[] OperatorsMore
        {
            get { return FBSQLSyntaxLanguage.FBOperatorsMore; }
        }

        protected override string[] DataTypes
        {
            get { return FBSQLSyntaxLanguage.FBDataTypes; }
        }

    }
}
