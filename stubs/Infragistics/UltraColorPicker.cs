// Stand-in for the Infragistics WinForms editors library (Infragistics.Win.UltraWinEditors.UltraColorPicker):
// a colour swatch with the colour's name and a button that opens the standard colour dialog.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraColorPicker : Control, ISupportInitialize
    {
        readonly Button button;
        Color color = Color.Empty;

        public UltraColorPicker()
        {
            button = new Button { Text = "...", Dock = DockStyle.Right, Width = 24 };
            button.Click += (s, e) => PickColor();
            Controls.Add(button);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public event EventHandler ColorChanged;

        /// <summary>The chosen colour (a Color).</summary>
        public object Value
        {
            get { return color; }
            set
            {
                Color c = value is Color ? (Color)value : Color.Empty;
                if (c == color)
                    return;
                color = c;
                base.Text = c.IsEmpty ? string.Empty : (c.IsNamedColor ? c.Name : ColorTranslator.ToHtml(c));
                Invalidate();
                ColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The colour's name; setting a known name or #RRGGBB picks that colour.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                Color c = Color.Empty;
                try { c = string.IsNullOrEmpty(value) ? Color.Empty : ColorTranslator.FromHtml(value); } catch (Exception) { }
                Value = c;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Opens the standard Windows colour dialog, where UltraColorPicker drops down its own
        /// colour palette.
        /// </summary>
        void PickColor()
        {
            using (var dlg = new ColorDialog { Color = color, FullOpen = true })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                    Value = dlg.Color;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Enabled)
                PickColor();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = new Rectangle(0, 0, Width - button.Width - 1, Height - 1);
            e.Graphics.FillRectangle(Enabled ? SystemBrushes.Window : SystemBrushes.Control, r);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            var swatch = new Rectangle(3, 3, Height - 7, Height - 7);
            if (!color.IsEmpty)
                using (var b = new SolidBrush(color))
                    e.Graphics.FillRectangle(b, swatch);
            e.Graphics.DrawRectangle(Pens.Black, swatch);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(swatch.Right + 4, 0, r.Width - swatch.Right - 4, Height),
                Enabled ? SystemColors.WindowText : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
