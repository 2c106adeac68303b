/*
 * Adds per-tab close and pin buttons to a tab control, lets the user reorder tabs by dragging
 * them, and can hide the tab strip. Each button is created when a TabPage is added and is kept in
 * one of two button-to-page dictionaries. Layout, selection, header and visibility changes all
 * call RePositionCloseButtons and RePositionPinButtons, which place each button inside its tab
 * rectangle and set its colours and visibility. A close click raises a cancelable
 * CloseButtonClick, then PageClosing, disposes the page and raises PageClosed. Pin state is held
 * only in each pin button's ImageIndex.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Common;
using System.Linq;

namespace Nordemex.MPP.UI
{
    public class MyTabControl : TabControl
    {
        /// <summary>
        /// Tab control message that asks for the page display rectangle; WndProc intercepts it
        /// while the header is hidden.
        /// </summary>
        private const int TCM_ADJUSTRECT = 0x1328;

        /// <summary>
        /// Passed to CloseButtonClick; setting Cancel stops the page from being closed.
        /// </summary>
        public class CloseButtonClickEventArgs : CancelEventArgs
        {
            public TabPage Page { get; internal set; }
            public int PageIndex { get; internal set; }
        }

        /// <summary>
        /// Shared by PageClosing and PageClosed; it has no Cancel, so PageClosing handlers cannot
        /// stop the close.
        /// </summary>
        public class PageCloseEventArgs : EventArgs
        {
            public TabPage Page { get; internal set; }
            public int PageIndex { get; internal set; }
        }

        /// <summary>
        /// Page1 is the page that moved into the first page's old slot, and Page2 the page that
        /// moved into the second page's old slot.
        /// </summary>
        public class PageIndexesExchangedEventArgs : EventArgs
        {
            public TabPage Page1 { get; internal set; }

            public TabPage Page2 { get; internal set; }
        }

        public delegate void CloseButtonClickDelegate(object sender, CloseButtonClickEventArgs e);

        public event CloseButtonClickDelegate CloseButtonClick;

        public delegate void PageCloseDelegate(object sender, PageCloseEventArgs e);

        public event PageCloseDelegate PageClosing;

        public event PageCloseDelegate PageClosed;

        public delegate void PageIndexesExchangedDelegate(object sender, PageIndexesExchangedEventArgs e);

        public event PageIndexesExchangedDelegate PageIndexesExchanged;

        public MyTabControl()
        {
        }

        /// <summary>
        /// Keyed by button so a click handler can find its page directly; the reverse lookup in
        /// CloseButtonOfTabPage is a linear scan over the values.
        /// </summary>
        protected Dictionary<Button, TabPage> closeButtonPages = new Dictionary<Button, TabPage>();
        protected Dictionary<Button, TabPage> pinButtonPages = new Dictionary<Button, TabPage>();


        /// <summary>
        /// Starts true, while showPinButtons starts false, so new tabs show a close button but no
        /// pin button until ShowPinButtons is set.
        /// </summary>
        private bool showCloseButtons = true;


        /// <summary>
        /// Shared by both button kinds; the three image indexes below select images from it.
        /// </summary>
        public ImageList ButtonsImageList
        { get; set; }

        public int CloseButtonImageIndex
        { get; set; }

        public int PinButtonImageIndex
        { get; set; }

        /// <summary>
        /// A pin button counts as pinned exactly when its ImageIndex equals this value; see
        /// TabPinned.
        /// </summary>
        public int PinButtonPinnedImageIndex
        { get; set; }

        /// <summary>
        /// When null, buttons are created without tooltips; it is read only when a button is added.
        /// </summary>
        public ToolTip ToolTipControl
        { get; set; }

        /*Property for Display/Hide Close Button*/
        public bool ShowCloseButtons
        {
            get
            {
                return showCloseButtons;
            }
            set
            {
                showCloseButtons = value;
                // Repositioning also sets Visible from ShowCloseButtons and HeaderHidden, so
                // hidden headers keep buttons hidden even when this is set to true.
                foreach (Button button in closeButtonPages.Keys)
                {
                    button.Visible = showCloseButtons;
                    RePositionCloseButtons();
                    RePositionPinButtons();
                }
            }
        }

        /*Property for Display/Hide Pin Button*/
        private bool showPinButtons;

        public bool ShowPinButtons
        {
            get
            {
                return showPinButtons;
            }
            set
            {
                showPinButtons = value;
                // Pin positions do not depend on this flag, only visibility; the close-button flag
                // is what shifts pin buttons left.
                foreach (Button button in pinButtonPages.Keys)
                {
                    button.Visible = showPinButtons;
                    RePositionPinButtons();
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Skipped in design mode so the designer still shows tabs; when the header is hidden,
            // the message is answered with 1 and never reaches the native control, so the
            // rectangle is not shrunk for the tab strip.
            if (m.Msg == TCM_ADJUSTRECT && !DesignMode && HeaderHidden)
            {
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }

        private bool headerHidden;

        public bool HeaderHidden
        {
            get
            {
                return headerHidden;
            }
            set
            {
                // Only a real change restyles and repositions, so setting the same value again
                // does no work.
                if (headerHidden != value)
                {
                    headerHidden = value;
                    UpdateStyles();
                    RePositionCloseButtons();
                    RePositionPinButtons();
                }
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                // With the header hidden, pages take the whole control, matching the unadjusted
                // rectangle left by WndProc.
                return HeaderHidden && !DesignMode
                           ? new Rectangle(0, 0, Width, Height)
                           : base.DisplayRectangle;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            RePositionCloseButtons();
            RePositionPinButtons();

            // Needed for OnDragOver to receive the TabPage dragged by OnMouseDown.
            AllowDrop = true;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            RePositionCloseButtons();
            RePositionPinButtons();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            // Only TabPage children get buttons; both buttons are added whatever the Show flags
            // say, and visibility is settled at the next reposition.
            var page = e.Control as TabPage;
            if (page != null)
            {
                AddCloseButton(page);
                AddPinButton(page);
            }
        }

        private Button AddCloseButton(TabPage page)
        {
            if (page != null)
            {
                try
                {
                    // Initial position of an unselected close button: one header height in from
                    // the tab's right edge, less one pixel.
                    Rectangle lastTabRect = GetTabRect(TabPages.IndexOf(page));

                    var button = CreateCloseButton(page);
                    button.Location = new Point(lastTabRect.X + lastTabRect.Width - lastTabRect.Height - 1,
                                                lastTabRect.Y + 1);

                    // Reparented to the tab control's handle rather than added to Controls, so
                    // OnControlAdded is not re-entered for the button.
                    Win32.SetParent(button.Handle, Handle); //Add custom close button to tabcontrol

                    button.Click += OnCloseButtonClick;
                    closeButtonPages.Add(button, page);

                    if (ToolTipControl != null)
                    {
                        ToolTipControl.SetToolTip(button, "Close this tab");
                    }

                    return button;
                }
                catch (Exception e)
                {
                    Log.error(e);
                }
            }
            return null;
        }

        private Button AddPinButton(TabPage page)
        {
            if (page != null)
            {
                Rectangle lastTabRect = GetTabRect(TabPages.IndexOf(page));

                var button = CreatePinButton(page);
                // The extra 17 pixels leave room for the 17-pixel close button to its right; later
                // repositions use button width plus 2 instead.
                button.Location = new Point(lastTabRect.X + lastTabRect.Width - lastTabRect.Height - 18,
                                            lastTabRect.Y + 1);

                Win32.SetParent(button.Handle, Handle); //Add custom pin button to tabcontrol

                button.Click += OnPinButtonClick;
                pinButtonPages.Add(button, page);

                if (ToolTipControl != null)
                {
                    ToolTipControl.SetToolTip(button, "Pin this tab");
                }

                return button;
            }
            return null;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            // Both buttons are detached, taken out of the dictionaries and disposed before
            // repositioning, so the loops never touch a disposed button.
            Button closeButton = CloseButtonOfTabPage(e.Control as TabPage);
            if (closeButton != null)
            {
                closeButton.Click -= OnCloseButtonClick;
                closeButtonPages.Remove(closeButton);
                Win32.SetParent(closeButton.Handle, IntPtr.Zero);
                closeButton.Dispose();
            };
            
            Button pinButton = PinButtonOfTabPage(e.Control as TabPage);
            if (pinButton != null)
            {
                pinButton.Click -= OnPinButtonClick;
                pinButtonPages.Remove(pinButton);
                Win32.SetParent(pinButton.Handle, IntPtr.Zero);
                pinButton.Dispose();
            };


            RePositionCloseButtons();
            RePositionPinButtons();

            // Base is called last, after the buttons of the removed page are gone.
            base.OnControlRemoved(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            RePositionCloseButtons();
            RePositionPinButtons();
        }

        protected virtual void OnCloseButtonClick(object sender, EventArgs e)
        {
            var closeButton = sender as Button;
            // The sender must be a registered close button; an unknown one makes the dictionary
            // indexer throw.
            var page = closeButtonPages[closeButton];

            var evtArgs = new CloseButtonClickEventArgs { Page = page, PageIndex = FindIndex(page), };
            if (CloseButtonClick != null)
                CloseButtonClick(this, evtArgs);

            // Any handler setting Cancel stops here, before PageClosing is raised and before the
            // page is disposed.
            if (evtArgs.Cancel) 
                return;

            var evtArgs2 = new PageCloseEventArgs { Page = evtArgs.Page, PageIndex = evtArgs.PageIndex, };
            if (PageClosing != null)
                PageClosing(this, evtArgs2);

            // Disposing a child control takes it out of its parent, so OnControlRemoved runs and
            // removes this page's buttons.
            page.Dispose();

            RePositionCloseButtons();
            RePositionPinButtons();

            if (PageClosed != null)
            {
                // Set to -1 because the page is no longer in TabPages by the time PageClosed is
                // raised.
                evtArgs2.PageIndex = -1;
                PageClosed(this, evtArgs2);
            };
        }

        public bool TabPinned(TabPage page)
        {
            // When pin buttons are hidden, no page counts as pinned, whatever its button's image
            // shows.
            if (ShowPinButtons)
            {
                Button pinButton = PinButtonOfTabPage(page);
                return pinButton != null && pinButton.ImageIndex == PinButtonPinnedImageIndex;
            }

            return false;
        }

        public int PinnedCount
        {
            get
            {
                // Recounted on every read by scanning all pages; there is no cached count.
                int result = 0;
                foreach (TabPage page in TabPages)
                    if (TabPinned(page))
                        result++;
                return result;
            }
        }

        protected virtual void OnPinButtonClick(object sender, EventArgs e)
        {
            var pinButton = sender as Button;
            // Toggles between the two image indexes; this image change is the only pin state kept.
            if (pinButton.ImageIndex == PinButtonPinnedImageIndex)
                pinButton.ImageIndex = PinButtonImageIndex;
            else
                pinButton.ImageIndex = PinButtonPinnedImageIndex;
        }

        /*Remove Close Button from TabPage*/

        public void RemoveCloseButton(TabPage page)
        {
            var closeButton = CloseButtonOfTabPage(page);
            if (closeButton != null)
            {
                closeButton.Click -= OnCloseButtonClick;
                closeButtonPages.Remove(closeButton);
                Win32.SetParent(closeButton.Handle, IntPtr.Zero);
                closeButton.Dispose();
                // Pin buttons move right because RePositionPinButtons drops the close-button
                // offset for a page without one.
                RePositionPinButtons();
            }; 
        }

        public void RemovePinButton(TabPage page)
        {
            var pinButton = PinButtonOfTabPage(page);
            if (pinButton != null)
            {
                pinButton.Click -= OnPinButtonClick;
                pinButtonPages.Remove(pinButton);
                Win32.SetParent(pinButton.Handle, IntPtr.Zero);
                pinButton.Dispose();
            }
        }

        public void EnableCloseButton(TabPage page, bool enable)
        {
            var closeButton = CloseButtonOfTabPage(page);
            if (closeButton != null)
            {
                closeButton.Enabled = enable;
                // While the tab is unselected, the next reposition sets the colour back to
                // transparent.
                closeButton.BackColor = closeButton.Enabled ? Color.MistyRose : SystemColors.ButtonHighlight;
            }
        }

        public void PerformCloseClick(TabPage page)
        {
            var closeButton = CloseButtonOfTabPage(page);
            // Goes through OnCloseButtonClick, so the close can still be cancelled; a hidden
            // button does nothing.
            if (closeButton != null && closeButton.Visible)
                closeButton.PerformClick();
        }

        /// <summary>
        /// Virtual so a subclass can restyle the button; the 17 by 17 size feeds the pin offset in
        /// RePositionPinButtons.
        /// </summary>
        protected virtual Button CreateCloseButton(TabPage tp)
        {
            var button = new Button
                             {
                                 BackColor = SystemColors.ButtonHighlight,
                                 FlatAppearance = {MouseOverBackColor = Color.FromArgb(255, 192, 192)},
                                 FlatStyle = FlatStyle.Flat,
                                 ForeColor = SystemColors.ControlDark,
                                 ImageIndex = CloseButtonImageIndex,
                                 ImageList = ButtonsImageList,
                                 Size = new Size(17, 17),
                                 UseVisualStyleBackColor = false,
                             };
            return button;
        }

        protected virtual Button CreatePinButton(TabPage tp)
        {
            var button = new Button
                             {
                                 BackColor = SystemColors.ButtonFace,
                                 FlatAppearance = { MouseOverBackColor = Color.FromArgb(192, 255, 192) },
                                 FlatStyle = FlatStyle.Flat,
                                 ForeColor = SystemColors.ControlDark,
                                 ImageIndex = PinButtonImageIndex,
                                 ImageList = ButtonsImageList,
                                 Size = new Size(17, 17),
                                 UseVisualStyleBackColor = false,
                             };
            return button;
        }

        public void RePositionCloseButtons()
        {
            // Each close button is placed from its own page's current tab rectangle.
            foreach (Button button in closeButtonPages.Keys)
            {
                RePositionCloseButtons(closeButtonPages[button]);
            }
        }

        public void RePositionPinButtons()
        {
            foreach (Button button in pinButtonPages.Keys)
            {
                RePositionPinButtons(pinButtonPages[button]);
            }
        }

        public void RePositionCloseButtons(TabPage page)
        {
            var button = CloseButtonOfTabPage(page);
            if (button != null)
            {
                /* Find the press button rectangle and move the buttons to there. */
                int index = TabPages.IndexOf(page);

                // A page not yet or no longer in TabPages gives -1 and is left where it is.
                if (index >= 0)
                {
                    Rectangle lastTabRect = GetTabRect(index);

                    // The selected tab's button sits one pixel further right and is tinted; other
                    // tabs get a transparent button with a Control border so it blends in.
                    if (SelectedIndex == index)
                    {
                        button.BackColor = button.Enabled ? Color.MistyRose : SystemColors.ButtonHighlight;
                        button.FlatAppearance.BorderColor = SystemColors.ControlDark;

                        // Example: tab rectangle X=100, Width=120, Height=20 puts the button at
                        // X=200 when selected and X=199 otherwise, at Y = rectangle top + 1.
                        button.Location = new Point(lastTabRect.X + lastTabRect.Width - lastTabRect.Height,
                                                   lastTabRect.Y + 1);
                    }
                    else
                    {
                        button.BackColor = Color.Transparent;
                        button.FlatAppearance.BorderColor = SystemColors.Control;

                        button.Location = new Point(lastTabRect.X + lastTabRect.Width - lastTabRect.Height - 1,
                                                   lastTabRect.Y + 1);
                    }

                    button.Visible = ShowCloseButtons && !HeaderHidden;

                    // Brought to front so the button is drawn over the tab strip that it shares a
                    // parent with.
                    if (!HeaderHidden)
                        button.BringToFront();
                }
            }
        }


        public void RePositionPinButtons(TabPage page)
        {
            var button = PinButtonOfTabPage(page);
            if (button != null)
            {
                /* Find the press button rectangle and move the buttons to there. */
                int index = TabPages.IndexOf(page);

                if (index >= 0)
                {
                    Rectangle lastTabRect = GetTabRect(index);

                    // Shifts the pin button left by the close button's width plus 2 only when
                    // close buttons are shown and this page has one.
                    int extraWidth = ShowCloseButtons ? button.Width + 2 : 0;
                    if (CloseButtonOfTabPage(page) == null)
                        extraWidth = 0;

                    if (SelectedIndex == index)
                    {
                        button.BackColor = button.Enabled ? Color.FromArgb(225, 255, 225) : SystemColors.ButtonHighlight;
                        button.FlatAppearance.BorderColor = SystemColors.ControlDark;

                        // With the earlier example and a 17-pixel close button, extraWidth is 19,
                        // so the pin button goes to X=181 when selected or X=180 otherwise.
                        button.Location = new Point(lastTabRect.X + lastTabRect.Width - lastTabRect.Height - extraWidth,
                                                   lastTabRect.Y + 1);
                    }
                    else
                    {
                        button.BackColor = Color.Transparent;
                        button.FlatAppearance.BorderColor = SystemColors.Control;

                        button.Location = new Point(lastTabRect.X + lastTabRect.Width - lastTabRect.Height - 1 - extraWidth,
                                                   lastTabRect.Y + 1);
                    }

                    button.Visible = ShowPinButtons && !HeaderHidden;

                    if (!HeaderHidden)
                        button.BringToFront();
                }
            }
        }

        protected Button CloseButtonOfTabPage(TabPage page)
        {
            // Returns the first button mapped to the page, or null when there is none, including
            // when page is null.
            return closeButtonPages.Where(item => item.Value == page).Select(item => item.Key).FirstOrDefault();
        }

        protected Button PinButtonOfTabPage(TabPage page)
        {
            return pinButtonPages.Where(item => item.Value == page).Select(item => item.Key).FirstOrDefault();
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);

            // Drag event coordinates are in screen space and GetTabRect is in client space, so the
            // point is converted first.
            var pt = new Point(e.X, e.Y);
            pt = PointToClient(pt);
            var tab1 = GetTabPageAtPoint(pt);
            // Pages are swapped live while the dragged TabPage passes over another tab, so no drop
            // handler is needed; hovering over its own tab does nothing because ExchangePages
            // ignores equal indexes.
            if ((tab1 != null) && (e.Data.GetDataPresent(typeof (TabPage))))
            {
                e.Effect = DragDropEffects.Move;
                var tab2 = (TabPage)e.Data.GetData(typeof(TabPage));
                ExchangePages(tab1, tab2);
            }
        }

        public void ExchangePages(TabPage tab1, TabPage tab2)
        {
            int pageIndex1 = FindIndex(tab1);
            int pageIndex2 = FindIndex(tab2);

            // Does nothing if either page is not in TabPages or both are the same page.
            if ((pageIndex2 > -1) && (pageIndex1 > -1) && (pageIndex2 != pageIndex1))
            {
                SuspendLayout();
                try
                {
                    // Keeps the selection when one of the swapped pages was selected; otherwise
                    // the second page becomes selected afterwards.
                    TabPage selectedTab = SelectedTab == tab1 || SelectedTab == tab2
                                               ? SelectedTab
                                               : null;

                    // Writing both slots puts tab2 at tab1's old index and tab1 at tab2's old
                    // index.
                    TabPages[pageIndex1] = tab2;
                    TabPages[pageIndex2] = tab1;

                    SelectedTab = selectedTab ?? tab2;
                    if (PageIndexesExchanged != null)
                    {
                        var evtArgs = new PageIndexesExchangedEventArgs
                                          {
                                              Page1 = tab2,
                                              Page2 = tab1,
                                          };
                        PageIndexesExchanged(this, evtArgs);
                    }
                }
                finally
                {
                    // In finally so buttons follow the new tab rectangles and layout resumes even
                    // if a PageIndexesExchanged handler throws.
                    RePositionCloseButtons();
                    RePositionPinButtons();
                    ResumeLayout();
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Every single left click on a tab starts a drag with the TabPage itself as data,
            // which OnDragOver reads back by type.
            if ((e.Button == MouseButtons.Left) && (e.Clicks == 1))
            {
                var pt = new Point(e.X, e.Y);
                TabPage tab = GetTabPageAtPoint(pt);
                if (tab != null)
                    DoDragDrop(tab, DragDropEffects.All);
            }
        }

        public TabPage GetTabPageAtPoint(Point pt)
        {
            TabPage result = null;

            // Returns the first tab whose rectangle contains the client-space point, or null if no
            // tab does.
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(pt))
                {
                    result = TabPages[i];
                    break;
                }
            }

            return result;
        }

        public int FindIndex(TabPage page)
        {
            // Compares by reference and returns -1 when the page is absent or null.
            for (int i = 0; i < TabPages.Count; i++)
                if (TabPages[i] == page)
                    return i;
            return -1;
        }
    }
}
