/*
 * Fills the list with one item for each code from 1 to 126, in order, so an item's index is always
 * its code minus one. Selected relies on this mapping in both directions.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Drop-down of the ASCII characters 1..126 (delimiters, quote characters), each shown with its
    /// name and code; Selected is the chosen character.
    /// </summary>
    public class ASCIIComboBox : ComboBox
    {
        private class AsciiItem
        {
            public char Char;
            public override string ToString()
            {
                // Common delimiters and quote characters get spelled-out names.
                switch (Char)
                {
                    case '\t': return "Tab (9)";
                    case ' ': return "Space (32)";
                    case ',': return "Comma (44)";
                    case ';': return "Semicolon (59)";
                    case '|': return "Pipe (124)";
                    case '"': return "Double quote (34)";
                    case '\'': return "Single quote (39)";
                }
                // Control codes are shown as Ctrl plus the letter 64 above them: code 1 gives
                // "Ctrl-A (1)". Other characters show themselves, such as "A (65)".
                return Char < ' ' ? string.Format("Ctrl-{0} ({1})", (char)(Char + '@'), (int)Char) : string.Format("{0} ({1})", Char, (int)Char);
            }
        }

        public ASCIIComboBox()
        {
            Items.AddRange(Enumerable.Range(1, 126).Select(i => (object)new AsciiItem { Char = (char)i }).ToArray());
        }

        /// <summary>
        /// DefaultValue is only designer metadata. The constructor selects nothing, so Selected
        /// reads '\0' until something is set.
        /// </summary>
        [DefaultValue(',')]
        public char Selected
        {
            get { return SelectedItem == null ? '\0' : ((AsciiItem)SelectedItem).Char; }
            // The index is the code minus one, so ',' (44) selects index 43. Codes outside 1..126
            // clear the selection.
            set { SelectedIndex = (value >= 1 && value <= 126) ? value - 1 : -1; }
        }
    }
}
