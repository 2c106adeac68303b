// Stand-in for the Infragistics WinForms library (Infragistics.Win): appearances, enums and UI elements
// that the grid and tree stand-ins and their callers use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dashed, Raised, Inset }
    public enum GradientStyle { Default, None, Vertical, Horizontal, ForwardDiagonal, BackwardDiagonal }
    public enum GradientAlignment { Default, Element, Client, Form, Container }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand }

    [Flags]
    public enum AppearancePropFlags { None = 0, BackColor = 1, ForeColor = 2 }

    /// <summary>Colours and text settings of a grid or tree part. Unset colours stay Color.Empty.</summary>
    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public Cursor Cursor { get; set; }
        /// <summary>An Image, or an int index into the owner's ImageList.</summary>
        public object Image { get; set; }

        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }
    }

    /// <summary>Resolved colours handed to an IValueAppearance.</summary>
    public struct AppearanceData
    {
        public Color BackColor;
        public Color ForeColor;
    }

    public interface IConditionContextProvider
    {
        object Context { get; }
    }

    /// <summary>Colours a value (set on a grid column as ValueBasedAppearance).</summary>
    public interface IValueAppearance
    {
        event EventHandler PropertyChanged;
        void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, object dataValue, IConditionContextProvider context);
    }

    /// <summary>Plain text editor of a tree column.</summary>
    public class EditorWithText
    {
    }

    public class ImageRegion
    {
        internal Image Image { get; private set; }
        internal Color TransparentColor { get; private set; }
        internal Size Size { get; private set; }

        public ImageRegion(Image image, Color transparentColor, Size size)
        {
            Image = image;
            TransparentColor = transparentColor;
            Size = size;
        }
    }

    public struct UIElementDrawParams
    {
        public Graphics Graphics;
        public UIElement Element;
    }

    [Flags]
    public enum DrawPhase { None = 0, BeforeDrawElement = 1 }

    /// <summary>Draws elements in a control's stead: a phase it asks for and answers true for is not drawn by the control.</summary>
    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    /// <summary>A part of a control's surface; the grid builds them on demand for hit tests.</summary>
    public class UIElement
    {
        internal Func<Point, UIElement> hitTest;

        public UIElement(UIElement parent)
        {
            Parent = parent;
        }

        public UIElement Parent { get; private set; }
        public Rectangle Rect { get; set; }
        public bool IsHotTracked { get; set; }

        /// <summary>The innermost element at a point in the control's client coordinates.</summary>
        public UIElement ElementFromPoint(Point point)
        {
            return hitTest != null ? hitTest(point) : (Rect.Contains(point) ? this : null);
        }

        protected virtual void DrawImage(ref UIElementDrawParams drawParams) { }
        protected virtual void DrawBorders(ref UIElementDrawParams drawParams) { }
    }

    public class TextUIElement : UIElement
    {
        public TextUIElement(UIElement parent, string text) : base(parent) { Text = text; }
        public string Text { get; private set; }
    }

    public class ButtonUIElement : UIElement
    {
        public ButtonUIElement(UIElement parent) : base(parent) { }
        public ImageRegion ImageRegion { get; set; }
        public Appearance Appearance { get; set; }
    }
}

namespace Infragistics.Win.Layout
{
    public enum GridBagLayoutAllowMoving { None, AllowAll, AllowSpanSizing }
}

// Namespaces the workbench names in using lines without taking anything from them.
namespace Infragistics.Shared { internal static class NamespaceMarker { } }
namespace Infragistics.Win.Misc { internal static class NamespaceMarker { } }
namespace Infragistics.Win.AppStyling { internal static class NamespaceMarker { } }
namespace Infragistics.Win.AppStyling.Runtime { internal static class NamespaceMarker { } }
