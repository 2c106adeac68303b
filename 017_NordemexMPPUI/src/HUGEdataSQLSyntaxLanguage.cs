/*
 * Supplies a SQL highlighting language variant whose reserved-word, function, operator and
 * data-type lists come from its own static arrays rather than the base class's. It also switches
 * off square-bracket string highlighting. The base SQLSyntaxLanguage reads each list through the
 * overridden properties, and each property returns one fixed array.
 */
using System;

namespace Nordemex.MPP.UI
{
    public class HUGEdataSQLSyntaxLanguage : SQLSyntaxLanguage
    {
        /// <summary>
        /// Overridden to false, so this variant opts out of the base class's square-string
        /// highlighting.
        /// </summary>
        protected override bool HiliteSquareStrings { get { return false; } }
        public HUGEdataSQLSyntaxLanguage(Nordemex.MPP.Common.SyntaxHiliteSettings settings)
            : base(settings)

        { }

        /// <summary>
        /// Forwards the key, secure flag and settings unchanged to the matching base constructor.
        /// </summary>
        public HUGEdataSQLSyntaxLanguage(string key, bool secure, Nordemex.MPP.Common.SyntaxHiliteSettings settings)
            : base(key, secure, settings)
        { }

        protected override string[] ReservedWords { get { return HDReservedWords; } }
        protected override string[] Functions { get { return HDFunctions; } }
        protected override string[] Operators { get { return HDOperators; } }
        protected override string[] OperatorsMore { get { return HDOperatorsMore; } }
        protected override string[] DataTypes { get { return HDDataTypes; } }

        #region HUGEdata


        public static readonly string[] HDReservedWords = @"".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);


        public static readonly string[] HDFunctions = @"".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Each list is split once from a literal on spaces, CR and LF, and RemoveEmptyEntries
        /// drops blanks left by repeated separators, so multi-character symbols like "&lt;&gt;" and
        /// "&lt;&lt;" stay single tokens.
        /// </summary>
        private static readonly string[] HDOperators = @"+ - * / ^ ** % ! || = <> != > >= < <= @ & | # ~ << >>".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Word-like operators such as AND, JOIN and LIMIT, kept apart from the symbol operators
        /// and exposed through OperatorsMore.
        /// </summary>
        public static readonly string[] HDOperatorsMore = @"* ALL AND ANY BETWEEN CROSS EXISTS FULL IN INNER IS JOIN LEFT LIKE LIMIT NOT OR OUTER RIGHT".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);


        public static readonly string[] HDDataTypes = @"".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);



        #endregion



    }
}
