/*
 * Raises OnVScroll whenever the top visible node changes. It checks after the base control handles
 * a vertical-scroll or mouse-wheel message, and after any expand or collapse. The old and new
 * positions are counted as visible nodes above the previous and the current top node.
 */
using System.Windows.Forms;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Tree view that reports its vertical scrolling (OnVScroll), so that two trees can be kept
    /// side by side at the same position.
    /// </summary>
    public class NHTreeView : TreeView
    {
        public delegate void ScrollingEventHandler(object sender, ScrollEventArgs e);

        public event ScrollingEventHandler OnVScroll;

        private const int WM_VSCROLL = 0x115;
        private const int WM_MOUSEWHEEL = 0x20A;
        private TreeNode lastTop;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
                RaiseIfScrolled(m.Msg == WM_VSCROLL ? (ScrollEventType)((int)(long)m.WParam & 0xFFFF) : ScrollEventType.ThumbPosition);
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            RaiseIfScrolled(ScrollEventType.ThumbPosition);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            RaiseIfScrolled(ScrollEventType.ThumbPosition);
        }

        private void RaiseIfScrolled(ScrollEventType type)
        {
            TreeNode top = TopNode;
            // The event fires only when the top node changed and a handler is attached. lastTop is
            // updated anyway, so the next comparison starts from the current top.
            if (top != lastTop && OnVScroll != null)
            {
                int oldPos = lastTop == null ? 0 : VisibleIndex(lastTop);
                lastTop = top;
                OnVScroll(this, new ScrollEventArgs(type, oldPos, top == null ? 0 : VisibleIndex(top), ScrollOrientation.VerticalScroll));
            }
            lastTop = top;
        }

        private static int VisibleIndex(TreeNode n)
        {
            int i = 0;
            // Counts the visible nodes above n, walking back one node at a time; the third visible
            // node gives 2.
            for (TreeNode p = n.PrevVisibleNode; p != null; p = p.PrevVisibleNode) i++;
            return i;
        }
    }
}
