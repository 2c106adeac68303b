/*
 * A SQL language for the editor whose token colours are all the system window-text colour on the
 * window background, so any token the base class classifies looks like plain text. Its word lists
 * are also empty, leaving the base class no reserved words, functions, operators or data types to
 * match.
 */
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    public class NoHighlightSQLLanguage: SQLSyntaxLanguage
    {
        public NoHighlightSQLLanguage(string key, bool secure)
            : base(key, secure, HiliteSettings)
        {
        }

        /// <summary>
        /// Each read builds a new settings object from the current system colours, so no caller can
        /// change the settings another caller holds.
        /// </summary>
        internal static SyntaxHiliteSettings HiliteSettings
        {
            get
            {
                return new SyntaxHiliteSettings
                {
                    Background = System.Drawing.SystemColors.Window,
                    Text = System.Drawing.SystemColors.WindowText,
                    Keyword = System.Drawing.SystemColors.WindowText,
                    Function = System.Drawing.SystemColors.WindowText,
                    Operator = System.Drawing.SystemColors.WindowText,
                    DataType = System.Drawing.SystemColors.WindowText,
                    Number = System.Drawing.SystemColors.WindowText,
                    String = System.Drawing.SystemColors.WindowText,
                    Comment = System.Drawing.SystemColors.WindowText,
                    Parameter = System.Drawing.SystemColors.WindowText,
                    WorkbenchParameter = System.Drawing.SystemColors.WindowText
                };
            }
        }

        /// <summary>
        /// One zero-length array, shared by all five overrides and every instance.
        /// </summary>
        private static string[] EmptyArray = new string[] {};

        protected override string[] ReservedWords
        {
            get { return EmptyArray; }
        }

        protected override string[] Functions
        {
            get { return EmptyArray; }
        }

        protected override string[] Operators
        {
            get { return EmptyArray; }
        }

        protected override string[] OperatorsMore
        {
            get { return EmptyArray; }
        }

        protected override string[] DataTypes
        {
            get { return EmptyArray; }
        }

    }

}
