/*
 * Holds one text snippet: a trigger word, the text it expands to and a caret offset inside that
 * text. A snippet can be built empty, read from the values of a registry key, or parsed from a
 * caret-separated string, and `Save` writes it back as three named registry values. Snippets can
 * be cloned and sorted: by trigger, then by text, then by caret position in descending order.
 */
using System;
using Microsoft.Win32;

namespace Nordemex.MPP.Common
{
    public class CodeSnippetInfo : ICloneable, IComparable<CodeSnippetInfo>
    {
        public string Trigger { get; set; }

        public string Text { get; set; }

        public int CaretPosition { get; set; }

        public CodeSnippetInfo()
        {
            Trigger = String.Empty;
            Text = String.Empty;
            // A caret position of -1 marks the empty default; the other constructors do not chain
            // to this one.
            CaretPosition = -1;
        }

        public CodeSnippetInfo(RegistryKey key)
        {
            Trigger = BaseConfig.SafeGetRegistryValue(key, "Trigger", String.Empty).ToString();
            Text = BaseConfig.SafeGetRegistryValue(key, "Text", false).ToString();
            // `CaretPosition` is still 0 at this point, so a missing value reads as 0, not -1.
            CaretPosition = (int)BaseConfig.SafeGetRegistryValue(key, "CaretPosition", CaretPosition);
        }

        public CodeSnippetInfo(string s)
        {
            if (!String.IsNullOrEmpty(s))
            {
                // The split is limited to three parts so the text may itself contain '^':
                // "ab^3^x^y" gives trigger "ab", caret 3 and text "x^y".
                var barr = s.Split("^".ToCharArray(), 3);
                // With fewer than three parts nothing is assigned, and `Trigger` and `Text` stay
                // null.
                if (barr != null && barr.Length == 3)
                {
                    Trigger = barr[0];
                    var pos = 0;
                    // If the middle part is not an integer, `CaretPosition` keeps its initial 0.
                    if (int.TryParse(barr[1], out pos))
                        CaretPosition = pos;
                    Text = barr[2];
                }
            }
        }

        public void Save(RegistryKey key)
        {
            // The trigger is stored in lower case; lookups by trigger in `CodeSnippets` ignore
            // case anyway.
            key.SetValue("Trigger", Trigger.ToLower(), RegistryValueKind.String);
            key.SetValue("Text", Text, RegistryValueKind.String);
            key.SetValue("CaretPosition", CaretPosition, RegistryValueKind.DWord);
        }

        public object Clone()
        {
            return new CodeSnippetInfo
                       {
                           Trigger = Trigger,
                           Text = Text,
                           CaretPosition = CaretPosition
                       };
        }

        public override string ToString()
        {
            return Trigger;
        }
	 
        #region IComparable<CodeSnippetInfo> Members
        public int CompareTo(CodeSnippetInfo other)
        {
            var n = String.Compare(Trigger, other.Trigger);
            if (n == 0)
                n = String.Compare(Text, other.Text);
            if (n == 0)
            {
                // Larger caret positions sort first, the reverse of the string comparisons above.
                if (CaretPosition > other.CaretPosition)
                    n = -1;
                else if (CaretPosition < other.CaretPosition)
                    n = 1;
            }
            return n;
        }
        #endregion
    }
}
