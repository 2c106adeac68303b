/*
 * Holds the colors and font used to highlight query text, with defaults set in the constructor.
 * Category and Description attributes group and describe the properties for component-model
 * designers. Write saves each color to a registry key as an ARGB DWORD and the font as name, size
 * times 100 and style. Read loads them back and keeps current values for absent color entries.
 * Each instance owns its Font: CopyTo gives the target a clone, and Read, CopyTo and Dispose
 * release fonts before replacing or dropping them.
 */
namespace Nordemex.MPP.Common
{
	using System;
	using System.Drawing;

	public class SyntaxHiliteSettings : IDisposable
	{
		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("Background color")]
		public Color Background { get; set; }

		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("Normal text color")]
		public Color Text { get; set; }

		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("Keyword text color")]
		public Color Keyword { get; set; }

		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("Function text color")]
		public Color Function { get; set; }

		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("Operator text color")]
		public Color Operator { get; set; }

		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("Data type text color")]
		public Color DataType { get; set; }

		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("Number text color")]
		public Color Number { get; set; }

		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("String text color")]
		public Color String { get; set; }

		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("Comment text color")]
		public Color Comment { get; set; }

		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("Query parameter text color")]
		public Color Parameter { get; set; }

		[System.ComponentModel.Category("Colors")]
		[System.ComponentModel.Description("Workbench parameter text color")]
		public Color WorkbenchParameter { get; set; }

		[System.ComponentModel.Category("Fonts")]
		[System.ComponentModel.Description("Font")]
		public Font Font { get; set; }

		public SyntaxHiliteSettings()
		{
			Background = SystemColors.Window;
			Text = Color.Black;
			Keyword = Color.Blue;
			Function = Color.Magenta;
			Operator = Color.Gray;
			DataType = Color.Blue;
			Number = Color.Maroon;
			String = Color.Red;
			Comment = Color.Teal;
			Parameter = Color.Green;
			WorkbenchParameter = Color.DarkRed;

			// A 9-point font; the registry keeps size in hundredths of a point, so this is stored
			// as 900.
			Font = new Font("Courier New", 9);
		}

		#region Registry

		public void CopyTo(SyntaxHiliteSettings dst)
		{
			dst.Background = Background;
			dst.Text = Text;
			dst.Keyword = Keyword;
			dst.Function = Function;
			dst.Operator = Operator;
			dst.DataType = DataType;
			dst.Number = Number;
			dst.String = String;
			dst.Comment = Comment;
			dst.Parameter = Parameter;
			dst.WorkbenchParameter = WorkbenchParameter;
			// The target's old font is disposed before replacement, so the target must not share
			// that font with another owner.
			if (dst.Font != null) 
			{ 
				dst.Font.Dispose();
				dst.Font = null;
			}
			// The clone keeps the two instances independent, so disposing either one leaves the
			// other's font intact.
			if (Font != null) dst.Font = Font.Clone() as Font;
		}

		public void Read(Microsoft.Win32.RegistryKey parentKey)
		{
			// GetValue returns the current color's ARGB when the entry is missing, so an empty key
			// leaves the constructor defaults in place. The int cast needs the stored value to be
			// a DWORD.
			Background = Color.FromArgb((int)parentKey.GetValue("Background", Background.ToArgb()));
			Text = Color.FromArgb((int)parentKey.GetValue("Text", Text.ToArgb()));
			Keyword = Color.FromArgb((int)parentKey.GetValue("Keyword", Keyword.ToArgb()));
			Function = Color.FromArgb((int)parentKey.GetValue("Function", Function.ToArgb()));
			Operator = Color.FromArgb((int)parentKey.GetValue("Operator", Operator.ToArgb()));
			DataType = Color.FromArgb((int)parentKey.GetValue("DataType", DataType.ToArgb()));
			Number = Color.FromArgb((int)parentKey.GetValue("Number", Number.ToArgb()));
			String = Color.FromArgb((int)parentKey.GetValue("String", String.ToArgb()));
			Comment = Color.FromArgb((int)parentKey.GetValue("Comment", Comment.ToArgb()));
			Parameter = Color.FromArgb((int)parentKey.GetValue("Parameter", Parameter.ToArgb()));
			WorkbenchParameter = Color.FromArgb((int)parentKey.GetValue("WBParameter", WorkbenchParameter.ToArgb()));
			string fontName = parentKey.GetValue("FontName", "Courier New").ToString();
			// Size is stored in hundredths of a point: a stored 1050 becomes 10.5 points, and a
			// missing entry gives 900, which is 9 points.
			int fontSize = StringUtils.StrToInt(parentKey.GetValue("FontSize", 900).ToString(), 900);
			System.Drawing.FontStyle fontStyle = (System.Drawing.FontStyle)(int)parentKey.GetValue("FontStyle", 0);
			// The old font is disposed before being replaced so its resources are freed.
			if (Font != null) Font.Dispose();
			Font = new Font(fontName, (float)fontSize / 100f, fontStyle);
		}

		public void Write(Microsoft.Win32.RegistryKey parentKey)
		{
			parentKey.SetValue("Background", Background.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("Text", Text.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("Keyword", Keyword.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("Function", Function.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("Operator", Operator.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("DataType", DataType.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("Number", Number.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("String", String.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("Comment", Comment.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("Parameter", Parameter.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("WBParameter", WorkbenchParameter.ToArgb(), Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("FontName", Font.Name, Microsoft.Win32.RegistryValueKind.String);
			// Multiplying by 100 matches the division by 100 in Read: 10.5 points is written as
			// 1050.
			parentKey.SetValue("FontSize", Font.Size * 100f, Microsoft.Win32.RegistryValueKind.DWord);
			parentKey.SetValue("FontStyle", (int)Font.Style, Microsoft.Win32.RegistryValueKind.DWord);
		}
		#endregion Registry

		#region Equals, hashcode, disposable

		/// <summary>
		/// Compares every color by value, plus font size, style and name, with the name compared
		/// without regard to case. Other font properties are ignored, and both fonts must be
		/// non-null for the comparison to complete.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is SyntaxHiliteSettings
				&& (obj as SyntaxHiliteSettings).Background == this.Background
				&& (obj as SyntaxHiliteSettings).Text == this.Text
				&& (obj as SyntaxHiliteSettings).Keyword == this.Keyword
				&& (obj as SyntaxHiliteSettings).Function == this.Function
				&& (obj as SyntaxHiliteSettings).Operator == this.Operator
				&& (obj as SyntaxHiliteSettings).DataType == this.DataType
				&& (obj as SyntaxHiliteSettings).Number == this.Number
				&& (obj as SyntaxHiliteSettings).String == this.String
				&& (obj as SyntaxHiliteSettings).Comment == this.Comment
				&& (obj as SyntaxHiliteSettings).Parameter == this.Parameter
				&& (obj as SyntaxHiliteSettings).WorkbenchParameter == this.WorkbenchParameter
				&& (obj as SyntaxHiliteSettings).Font.Size == this.Font.Size
				&& (obj as SyntaxHiliteSettings).Font.Style == this.Font.Style
				&& string.Compare((obj as SyntaxHiliteSettings).Font.Name, this.Font.Name, true) == 0;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Setting Font to null makes a second Dispose do nothing. Afterwards Write and Equals,
		/// which read Font, can no longer be used.
		/// </summary>
		public void Dispose()
		{
			if (Font != null)
			{
				Font.Dispose();
				Font = null;
			}
		}

		#endregion Equals, hashcode, disposable
	}
}
