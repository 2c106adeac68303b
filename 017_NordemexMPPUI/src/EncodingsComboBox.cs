/*
 * Lists every encoding the runtime reports in a read-only, sorted drop-down and exposes the chosen
 * one by name. The list is filled once, on the first layout outside the designer, with UTF-8
 * preselected when it is available. Each entry wraps an EncodingInfo and counts as equal to
 * another entry with the same code page, so the Selected setter can find an existing entry with a
 * fresh wrapper through Items.IndexOf.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Linq;

namespace Nordemex.MPP.UI
{
    public class EncodingsComboBox : ComboBox
    {

        public EncodingsComboBox()
        {
            // Only picking from the list is allowed, not typing free text. Sorted orders entries
            // by their ToString text, which begins with the display name.
            DropDownStyle = ComboBoxStyle.DropDownList;
            Sorted = true;
        }

        private class EncodingItem
        {
            public EncodingInfo info;

            public override string ToString()
            {
                return String.Format("{0} ({1}, code page {2})", info.DisplayName, info.Name, info.CodePage);
            }

            public override int GetHashCode()
            {
                return ToString().GetHashCode();
            }

            /// <summary>
            /// Two wrappers match when both hold an info with the same code page, whatever their
            /// display text. A null info on either side never matches.
            /// </summary>
            public override bool Equals(object obj)
            {
                return
                    obj != null &&
                    (obj is EncodingItem) &&
                    (obj as EncodingItem).info != null &&
                    info != null &&
                    (obj as EncodingItem).info.CodePage == info.CodePage;

            }
        }

        protected override void InitLayout()
        {
            base.InitLayout();

            // In the designer the list stays empty; at run time the first layout fills it.
            if (DesignMode) return;

            //all it's 0 since the Items.Add is added only the first time control is shown
            if (Items.Count == 0)
            {
                var li = Encoding.GetEncodings();
                EncodingItem found = null;

                foreach (EncodingInfo info in li)
                {
                    var item = new EncodingItem {info = info};
                    Items.Add(item);
                    // The match ignores case, so "UTF-8" also counts. If nothing matches, the
                    // first entry in sorted order is selected instead.
                    if (0 == String.Compare(info.Name, "utf-8", true))
                    {
                        found = item;
                    }
                }

                if (found != null)
                {
                    SelectedItem = found;
                }
                else
                {
                    SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the style of combo box.
        /// </summary>
        /// <value>The drop down style.</value>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new ComboBoxStyle DropDownStyle
        {
            get
            {
                return ComboBoxStyle.DropDownList;
            }
            set
            {
                // Any assigned style is ignored, so the control stays a pure pick list.
                base.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        public string Selected
        {
            get
            {
                // Returns "utf-8" when nothing is selected. It also returns "utf-8" when the entry
                // is not a wrapper, because the empty catch swallows the failure from the null
                // cast.
                if (Items.Count > 0 && SelectedIndex > -1)
                {
                    try
                    {
                        var item = Items[SelectedIndex] as EncodingItem;
                        return item.info.Name;
                    }
                    catch
                    {
                    }
                }
                return "utf-8";
            }
            set
            {
                // The name is matched against the runtime's encodings, ignoring case. An unknown
                // name, or one whose code page is not in the list, leaves the current selection
                // unchanged.
                var found = Encoding.GetEncodings().FirstOrDefault(i => 0 == String.Compare(value, i.Name, true));
                if (found != null)
                {
                    var toFind = new EncodingItem { info = found };
                    var idx = Items.IndexOf(toFind);
                    if (idx < Items.Count && idx > -1)
                    {
                        SelectedIndex = idx;
                    }
                }
            }
        }
    }
}
