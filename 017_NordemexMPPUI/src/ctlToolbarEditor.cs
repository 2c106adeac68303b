/*
 * Lets the user choose which ToolStripItem objects are shown and in what order, using two
 * owner-drawn list boxes for hidden and visible items. The caller loads the lists with the Set
 * methods and reads them back with the Get methods. The buttons, or a double-click, move the
 * selected item between the lists. Up and Down reorder the visible list, and the combo box writes
 * the selected visible item's DisplayStyle straight onto the item object. CheckControls recomputes
 * the enabled state after every change to the selection or the contents. isManualUpdate stops
 * programmatic changes to the combo box from being written back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Nordemex.MPP.UI
{
    public partial class ctlToolbarEditor : UserControl
    {
        public ctlToolbarEditor()
        {
            InitializeComponent();
        }

        public List<ToolStripItem> GetHiddenItems()
        {
            return GetItems(lbxHidden);
        }

        public void SetHiddenItems(List<ToolStripItem> items)
        {
            FillListBox(lbxHidden, items);
        }

        public List<ToolStripItem> GetVisibleItems()
        {
            return GetItems(lbxVisible);
        }

        public void SetVisibleItems(List<ToolStripItem> items)
        {
            FillListBox(lbxVisible, items);
        }

        /// <summary>
        /// A null list leaves the box empty. ToolStripComboBox items are skipped, so they are
        /// absent from a later GetItems result. CheckControls runs last because clearing the box
        /// resets its selection.
        /// </summary>
        private void FillListBox(ListBox list, List<ToolStripItem> items)
        {
            list.Items.Clear();
            if(items != null)
            {
                for(var i = 0; i<items.Count;i++)
                {
                    var item = items[i];
                    if(!(item is ToolStripComboBox)) list.Items.Add(item);
                }
            }
            CheckControls();
        }

        /// <summary>
        /// The hidden group box gets half of the width left after the button panel, and the visible
        /// box, docked Fill, takes the rest. For example, a width of 464 with a 68-wide panel gives
        /// (464 - 68) / 2 = 198.
        /// </summary>
        private void ctlToolbarEditor_Resize(object sender, EventArgs e)
        {
            gbxHidden.Width = (this.Width - pnlButtons.Width) / 2;
        }

        /// <summary>
        /// Returns a new list in display order that holds the same item objects that sit in the
        /// box.
        /// </summary>
        private List<ToolStripItem> GetItems(ListBox list)
        {
            var result = new List<ToolStripItem>();
            
            for(var i = 0; i < list.Items.Count; i++)
            {
                result.Add(list.Items[i] as ToolStripItem);
            }

            return result;
        }

        /// <summary>
        /// Returns null when nothing is selected, which CheckControls uses to decide whether the
        /// buttons are enabled.
        /// </summary>
        private ToolStripItem GetSelectedItem(ListBox list)
        {
            if(list.SelectedIndex > -1) return list.Items[list.SelectedIndex] as ToolStripItem;
            return null;
        }

        private ToolStripItem SelectedVisible { get { return GetSelectedItem(lbxVisible); } }
        private ToolStripItem SelectedHidden { get { return GetSelectedItem(lbxHidden); } }

        /// <summary>
        /// Serves both list boxes. Separators are drawn as the text "&lt;separator&gt;". An image
        /// is drawn at x = 1 and centred vertically in the 24-pixel row, so a 16-pixel image starts
        /// 4 pixels below the row top. The text always starts 32 pixels in, whether or not there is
        /// an image. Selected rows use the Window brush so the text contrasts with the highlight.
        /// </summary>
        private void lbxVisible_DrawItem(object sender, DrawItemEventArgs e)
        {
            if(e.Index > -1)
            {
                var toolStripItem = (sender as ListBox).Items[e.Index] as ToolStripItem;
                string text = string.Empty;
                if (toolStripItem is ToolStripSeparator) text = "<separator>";
                else text = toolStripItem.Text;

                e.DrawBackground();
                var sFormat = new StringFormat(StringFormatFlags.NoWrap);
                sFormat.Alignment = StringAlignment.Near;
                sFormat.LineAlignment = StringAlignment.Center;
                RectangleF fBounds = e.Bounds;

                if(toolStripItem.Image != null)
                {
                    fBounds.X = 0;
                    fBounds.Width = 32;
                    e.Graphics.DrawImage(toolStripItem.Image, new PointF(1, fBounds.Top + ((sender as ListBox).ItemHeight - toolStripItem.Image.Height) / 2));
                }

                fBounds = e.Bounds;
                fBounds.X += 32;
                fBounds.Width -= 32;
                e.Graphics.DrawString(text, e.Font, (e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemBrushes.Window : SystemBrushes.WindowText, fBounds, sFormat);
                
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Up needs an index above 0. Down needs a selection that is not the last item; for
        /// example, with 3 items and index 2 selected, Up is enabled and Down is not. The combo box
        /// is disabled for separators.
        /// </summary>
        private void CheckControls()
        {
            btnAdd.Enabled = SelectedHidden != null;
            btnRemove.Enabled = SelectedVisible != null;
            btnUp.Enabled = lbxVisible.SelectedIndex > 0;
            btnDown.Enabled = lbxVisible.SelectedIndex > -1 && lbxVisible.SelectedIndex < (lbxVisible.Items.Count - 1);
            cbxDisplay.Enabled = SelectedVisible != null && !(SelectedVisible is ToolStripSeparator);
        }

        /// <summary>
        /// Maps DisplayStyle to a combo index, with any style other than ImageAndText or Text shown
        /// as 0. The flag is set around the change so that cbxDisplay_SelectedIndexChanged does not
        /// write the value back, and finally clears it even if an exception is thrown.
        /// </summary>
        private void lbxVisible_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckControls();

            if(cbxDisplay.Enabled)
            {
                isManualUpdate = true;
                try
                {
                    switch(SelectedVisible.DisplayStyle)
                    {
                        case ToolStripItemDisplayStyle.ImageAndText:
                            cbxDisplay.SelectedIndex = 1;
                            break;

                        case ToolStripItemDisplayStyle.Text:
                            cbxDisplay.SelectedIndex = 2;
                            break;

                        default:
                            cbxDisplay.SelectedIndex = 0;
                            break;
                    }
                }
                finally
                {
                    isManualUpdate = false;
                }
            }
        }

        private void lbxHidden_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// Appends the item to the end of the visible list and selects it there, then keeps the
        /// hidden selection at the same position, or at the new last item. For example, removing
        /// index 2 of 3 leaves 2 items, so index 1 is selected.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var index = lbxHidden.SelectedIndex;
            if(index > -1)
            {
                var newIndex = lbxVisible.Items.Add(lbxHidden.Items[index]);
                lbxVisible.SelectedIndex = newIndex;
                lbxHidden.Items.RemoveAt(index);
                if(lbxHidden.Items.Count > 0)
                {
                    if(index < lbxHidden.Items.Count)  lbxHidden.SelectedIndex = index;
                    else lbxHidden.SelectedIndex = lbxHidden.Items.Count - 1;
                }
            }
            CheckControls();
        }

        /// <summary>
        /// Mirror of btnAdd_Click, moving the selected visible item to the end of the hidden list.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            var index = lbxVisible.SelectedIndex;
            if(index > -1)
            {
                var newIndex = lbxHidden.Items.Add(lbxVisible.Items[index]);
                lbxHidden.SelectedIndex = newIndex;
                lbxVisible.Items.RemoveAt(index);
                if(lbxVisible.Items.Count > 0)
                {
                    if(index < lbxVisible.Items.Count) lbxVisible.SelectedIndex = index;
                    else lbxVisible.SelectedIndex = lbxVisible.Items.Count - 1;
                }
            }
            CheckControls();
        }

        /// <summary>
        /// Swaps the selected item with the one above it and moves the selection along so the same
        /// item stays selected. Update repaints the box at once.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if(lbxVisible.SelectedIndex > 0)
            {
                var index = lbxVisible.SelectedIndex;
                var item = lbxVisible.Items[lbxVisible.SelectedIndex];
                lbxVisible.Items[lbxVisible.SelectedIndex] = lbxVisible.Items[lbxVisible.SelectedIndex - 1];
                lbxVisible.Items[lbxVisible.SelectedIndex - 1] = item;
                lbxVisible.SelectedIndex = index - 1;
                lbxVisible.Update();
            }
            CheckControls();
        }

        /// <summary>
        /// Same swap as btnUp_Click, with the item below, allowed only when the selection is not
        /// the last item.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if(lbxVisible.SelectedIndex > -1 && lbxVisible.SelectedIndex < (lbxVisible.Items.Count - 1))
            {
                var index = lbxVisible.SelectedIndex;
                var item = lbxVisible.Items[lbxVisible.SelectedIndex];
                lbxVisible.Items[lbxVisible.SelectedIndex] = lbxVisible.Items[lbxVisible.SelectedIndex + 1];
                lbxVisible.Items[lbxVisible.SelectedIndex + 1] = item;
                lbxVisible.SelectedIndex = index + 1;
                lbxVisible.Update();
            }
            CheckControls();
        }

        /// <summary>
        /// Combo index 1 maps to ImageAndText and 2 to Text. Any other index, including 0, sets
        /// Image.
        /// </summary>
        private void cbxDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!isManualUpdate)
            {
                var item = SelectedVisible;
                if(item != null && !(item is ToolStripSeparator))
                {
                    switch(cbxDisplay.SelectedIndex)
                    {
                        case 1:
                            item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                            break;

                        case 2:
                            item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                            break;

                        default:
                            item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Routes through the button so that double-clicking and clicking follow the same move
        /// logic.
        /// </summary>
        private void lbxHidden_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnAdd.PerformClick();
        }

        private void lbxVisible_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnRemove.PerformClick();
        }

        /// <summary>
        /// True only while lbxVisible_SelectedIndexChanged is updating the combo box to match the
        /// selected item.
        /// </summary>
        private bool isManualUpdate = false;
    }
}
