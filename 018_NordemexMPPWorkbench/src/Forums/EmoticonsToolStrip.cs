/*
 * Hosts a three-column TableLayoutPanel of flat image buttons inside a menu or context menu strip.
 * Assigning Images rebuilds the buttons, one for each non-null image, and resizes the host to fit
 * the grid. Each button paints its image over its face, raises ButtonClicked with itself as sender
 * and then closes the drop-down that holds this item. ButtonCreated fires for each button as it is
 * added, so subscribers must attach before Images is set.
 */
namespace Nordemex.MPP.Workbench.Forums
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Drawing;

    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.MenuStrip | ToolStripItemDesignerAvailability.ContextMenuStrip)]
    public class EmoticonsToolStrip : ToolStripControlHost
    {
        /// <summary>
        /// Backing delegates for the public events below; the Images setter and the button handlers
        /// invoke them directly.
        /// </summary>
        private event EventHandler onButtonCreated;
        private event EventHandler onButtonClicked;

        /// <summary>
        /// Subscribing and unsubscribing take this instance's lock, so these changes never run at
        /// the same time.
        /// </summary>
        public event EventHandler ButtonCreated
        {
            add
            {
                lock (this)
                {
                    this.onButtonCreated += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.onButtonCreated -= value;
                }
            }
        }

        public event EventHandler ButtonClicked
        {
            add
            {
                lock (this)
                {
                    this.onButtonClicked += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this.onButtonClicked -= value;
                }
            }
        }

        private TableLayoutPanel panel;

        public EmoticonsToolStrip()
            : base(new TableLayoutPanel())
        {
            // The hosted control is cached for the layout code. With ColumnCount at 3, the panel's
            // default growth adds rows, so buttons flow three to a row.
            panel = this.Control as TableLayoutPanel;
            panel.ColumnCount = 3;
        }

        /// <summary>
        /// Reports the panel's size plus a 5-pixel margin, and falls back to 16x16 while panel is
        /// still null.
        /// </summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            if (panel == null)
                return new Size(16, 16);
            else
                return new Size(panel.Width + 5, panel.Height + 5);
        }

        public Dictionary<string, Image> Images
        {
            set
            {
                int index;

                // Old buttons are disposed, not just removed, because each assignment creates a
                // fresh set. A null or empty value leaves the panel empty and the item's size as
                // it was.
                for (index = panel.Controls.Count - 1; index >= 0; index--)
                {
                    panel.Controls[index].Dispose();
                }
                panel.Controls.Clear();

                if (value != null && value.Count > 0)
                {
                    int maxWidth = 0, maxHeight = 0;
                    foreach (string s in value.Keys)
                    {
                        Image img = value[s];
                        if (img != null)
                        {
                            Button btn = new Button();
                            // The key is kept as the button text, but the Paint handler then draws
                            // the image over the face from the top-left corner. Drawing errors are
                            // swallowed so that a bad image does not break painting.
                            btn.Text = s;
                            btn.FlatStyle = FlatStyle.Flat;
                            btn.FlatAppearance.BorderSize = 0;
                            maxWidth = img.Width;
                            maxHeight = img.Height;
                            btn.Size = new Size(img.Width, img.Height);
                            btn.Tag = img;
                            btn.Paint += (sender, e) =>
                            {
                                if (sender is Button && (sender as Button).Tag != null && (sender as Button).Tag is Image)
                                    try
                                    {
                                        e.Graphics.DrawImageUnscaled((sender as Button).Tag as Image, 0, 0);
                                    }
                                    catch
                                    { }
                            };
                            btn.Click += (sender, e) =>
                            {
                                if (onButtonClicked != null)
                                    onButtonClicked(sender, e);
                                // Closing with ItemClicked dismisses the hosting drop-down after a
                                // pick; outside a drop-down nothing is closed.
                                if (this.Parent is ToolStripDropDown)
                                    (this.Parent as ToolStripDropDown).Close(ToolStripDropDownCloseReason.ItemClicked);
                            };
                            panel.Controls.Add(btn);
                            // Raised with the new button as sender, after the button is already in
                            // the panel.
                            if (onButtonCreated != null)
                                onButtonCreated(btn, EventArgs.Empty);
                        }
                    }
                    this.AutoSize = false;
                    // Each cell gets 6 extra pixels and the row count rounds up. For example,
                    // seven 16x16 images give width (16+6)*3 = 66 and height (16+6)*(7/3 + 1) =
                    // 22*3 = 66.
                    this.Width = (maxWidth + 6) * panel.ColumnCount;
                    this.Height = (maxHeight + 6) * (panel.Controls.Count / panel.ColumnCount + (panel.Controls.Count % panel.ColumnCount > 0 ? 1 : 0));
                }
            }
        }
    }
}
