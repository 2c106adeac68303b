/*
 * Declares bit-flag enums for scroll-bar info fields and window-scroll options, plus plain enums
 * naming a scroll bar and a scroll request.
 */
using System;

namespace Nordemex.MPP.UI
{
    [Flags]
    public enum ScrollInfoFlags : uint
    {
        None = 0x00,
        Range = 0x01,
        Page = 0x02,
        Pos = 0x04,
        DisableNoScroll = 0x08,
        TrackPos = 0x10,
        /// <summary>
        /// All is 0x17 and leaves DisableNoScroll out, so that flag must be OR-ed in separately.
        /// </summary>
        All = Range | Pos | Page | TrackPos,
    }

    [Flags]
    public enum ScrollWindowFlags : uint
    {
        None = 0x00,
        ScrollChildren = 0x0001,
        Invalidate = 0x0002,
        Erase = 0x0004,
        SmoothScroll = 0x0010
    }

    public enum ScrollBarType
    {
        Horizontal = 0,
        Vertical = 1,
        Control = 2
    }

    public enum ScrollType
    {
        /// <summary>
        /// None (-1) sits outside the 0–8 request values, and PageUp is 2 while PageDown is 3.
        /// </summary>
        None = -1,
        LineUp = 0,
        LineDown = 1,
        PageDown = 3,
        PageUp = 2,
        ThumbPosition = 4,
        ThumbTrack = 5,
        Top = 6,
        Bottom = 7,
        EndScroll = 8
    }
}
