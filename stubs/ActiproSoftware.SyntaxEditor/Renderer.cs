// Stand-in for the ActiproSoftware SyntaxEditor library: the renderer settings the editor paints with,
// the print settings and the background fills.
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace ActiproSoftware.Drawing
{
    public abstract class BackgroundFill
    {
        internal event EventHandler Changed;

        internal abstract Color BaseColor { get; }

        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class SolidColorBackgroundFill : BackgroundFill
    {
        private Color color;

        public SolidColorBackgroundFill(Color color) { this.color = color; }

        public Color Color
        {
            get { return color; }
            set { color = value; OnChanged(); }
        }

        internal override Color BaseColor { get { return color; } }
    }
}

namespace ActiproSoftware.SyntaxEditor
{
    using ActiproSoftware.Drawing;

    /// <summary>Colours of the text area and margins; a null fill means the system window colour.</summary>
    public class VisualStudio2005SyntaxEditorRenderer
    {
        private BackgroundFill textArea, textAreaDisabled, selectionMargin;
        private Color outliningIndicatorBackColor = SystemColors.Window;

        internal event EventHandler Changed;

        /// <summary>
        /// The stub stores this flag but never reads it, so its fills and colours stay as set when
        /// system colours change; in SyntaxEditor, true makes the renderer reset its properties on
        /// such a change.
        /// </summary>
        public bool ResetAllPropertiesOnSystemColorChange { get; set; } = true;

        public BackgroundFill TextAreaBackgroundFill
        {
            get { return textArea; }
            set { Set(ref textArea, value); }
        }

        public BackgroundFill TextAreaDisabledBackgroundFill
        {
            get { return textAreaDisabled; }
            set { Set(ref textAreaDisabled, value); }
        }

        public BackgroundFill SelectionMarginBackgroundFill
        {
            get { return selectionMargin; }
            set { Set(ref selectionMargin, value); }
        }

        public Color OutliningIndicatorBackColor
        {
            get { return outliningIndicatorBackColor; }
            set { outliningIndicatorBackColor = value; OnChanged(this, EventArgs.Empty); }
        }

        private void Set(ref BackgroundFill field, BackgroundFill value)
        {
            if (field != null) field.Changed -= OnChanged;
            field = value;
            if (field != null) field.Changed += OnChanged;
            OnChanged(this, EventArgs.Empty);
        }

        private void OnChanged(object sender, EventArgs e) { Changed?.Invoke(this, EventArgs.Empty); }

        internal static Color ColorOf(BackgroundFill fill, Color fallback)
        {
            return (fill != null) ? fill.BaseColor : fallback;
        }
    }

    public class PrintSettings
    {
        public PrintSettings() { PrintDocument = new PrintDocument(); }

        public string DocumentTitle { get; set; }
        public WordWrapType WordWrap { get; set; }
        public PrintDocument PrintDocument { get; }
    }
}
