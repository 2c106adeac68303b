/*
 * Holds SSH login details and the colors a terminal uses for normal, bold, faint, italic and
 * underlined text. Colors come from a fixed 16-entry palette: Colors maps each palette color's
 * ARGB value to an index from 0 to 15, and ColorNames maps the same values to display names. The
 * full constructor and SetTerminalColor check colors against that palette, and off-palette input
 * falls back to the matching Default value or is ignored. The Index properties turn the stored
 * colors back into palette indexes.
 */
namespace Nordemex.MPP.Common
{
	using System.Collections.Generic;
	using System.Drawing;

	public class SSHConnectionInfo
	{
		public string UserID { get; set; }

		public string Password { get; set; }

		public bool RememberPassword { get; set; }

		public Color TerminalForeColor { get; set; }
		public Color TerminalBackColor { get; set; }
		public Color TerminalBoldColor { get; set; }
		public Color TerminalFaintColor { get; set; }
		public Color TerminalItalicColor { get; set; }
		public Color TerminalSingleUnderlineColor { get; set; }
		public Color TerminalDoubleUnderlineColor { get; set; }

		/// <summary>
		/// Empty credentials, RememberPassword off and every color at its default.
		/// </summary>
		public SSHConnectionInfo() :
			this(string.Empty, string.Empty, false, DefaultTerminalForeColor, DefaultTerminalBackColor, DefaultTerminalBoldColor, DefaultTerminalFaintColor, DefaultTerminalItalicColor, DefaultTerminalSingleUnderlineColor, DefaultTerminalDoubleUnderlineColor)
		{
		}

		public SSHConnectionInfo(string userID, string password, bool rememberPassword) :
			this(userID, password, rememberPassword, DefaultTerminalForeColor, DefaultTerminalBackColor, DefaultTerminalBoldColor, DefaultTerminalFaintColor, DefaultTerminalItalicColor, DefaultTerminalSingleUnderlineColor, DefaultTerminalDoubleUnderlineColor)
		{
		}

		public SSHConnectionInfo(string userID, string password, bool rememberPassword, Color terminalForeColor, Color terminalBackColor, Color terminalBoldColor, Color terminalFaintColor, Color terminalItalicColor, Color terminalSingleUnderlineColor, Color terminalDoubleUnderlineColor)
		{
			UserID = userID;
			Password = password;
			RememberPassword = rememberPassword;
			// GetColorIndex with -1 as fallback works as a palette membership test. A color not in
			// Colors yields -1, and the matching default is stored instead. For example,
			// FromArgb(255, 187, 0, 0) is index 1 and is kept, while FromArgb(255, 200, 0, 0) is
			// replaced.
			TerminalForeColor = GetColorIndex(terminalForeColor, -1) > -1 ? terminalForeColor : DefaultTerminalForeColor;
			TerminalBackColor = GetColorIndex(terminalBackColor, -1) > -1 ? terminalBackColor : DefaultTerminalBackColor;
			TerminalBoldColor = GetColorIndex(terminalBoldColor, -1) > -1 ? terminalBoldColor : DefaultTerminalBoldColor;
			TerminalFaintColor = GetColorIndex(terminalFaintColor, -1) > -1 ? terminalFaintColor : DefaultTerminalFaintColor;
			TerminalItalicColor = GetColorIndex(terminalItalicColor, -1) > -1 ? terminalItalicColor : DefaultTerminalItalicColor;
			TerminalSingleUnderlineColor = GetColorIndex(terminalSingleUnderlineColor, -1) > -1 ? terminalSingleUnderlineColor : DefaultTerminalSingleUnderlineColor;
			TerminalDoubleUnderlineColor = GetColorIndex(terminalDoubleUnderlineColor, -1) > -1 ? terminalDoubleUnderlineColor : DefaultTerminalDoubleUnderlineColor;
		}

		/// <summary>
		/// Built lazily on first access to Colors and shared by all instances.
		/// </summary>
		private static Dictionary<int, int> colorIndexes = null;

		public static Dictionary<int, int> Colors
		{
			get
			{
				if (colorIndexes == null)
				{
					colorIndexes = new Dictionary<int, int>();
					// Keys are ToArgb integers, so Color.Black and FromArgb(255, 0, 0, 0) find the
					// same entry, and a color with any other alpha finds none. Per ColorNames,
					// indexes 0 to 7 are the normal shades and 8 to 15 the light ones.
					colorIndexes[Color.FromArgb(255, 0, 0, 0).ToArgb()] = 0;
					colorIndexes[Color.FromArgb(255, 187, 0, 0).ToArgb()] = 1;
					colorIndexes[Color.FromArgb(255, 0, 187, 0).ToArgb()] = 2;
					colorIndexes[Color.FromArgb(255, 187, 187, 0).ToArgb()] = 3;
					colorIndexes[Color.FromArgb(255, 0, 0, 187).ToArgb()] = 4;
					colorIndexes[Color.FromArgb(255, 187, 0, 187).ToArgb()] = 5;
					colorIndexes[Color.FromArgb(255, 0, 187, 187).ToArgb()] = 6;
					colorIndexes[Color.FromArgb(255, 187, 187, 187).ToArgb()] = 7;
					colorIndexes[Color.FromArgb(255, 85, 85, 85).ToArgb()] = 8;
					colorIndexes[Color.FromArgb(255, 255, 85, 85).ToArgb()] = 9;
					colorIndexes[Color.FromArgb(255, 85, 255, 85).ToArgb()] = 10;
					colorIndexes[Color.FromArgb(255, 255, 255, 85).ToArgb()] = 11;
					colorIndexes[Color.FromArgb(255, 85, 85, 255).ToArgb()] = 12;
					colorIndexes[Color.FromArgb(255, 255, 85, 255).ToArgb()] = 13;
					colorIndexes[Color.FromArgb(255, 85, 255, 255).ToArgb()] = 14;
					colorIndexes[Color.FromArgb(255, 255, 255, 255).ToArgb()] = 15;
				}
				return colorIndexes;
			}
		}

		/// <summary>
		/// Each default is a palette color, so the defaults always pass the check in the full
		/// constructor; the fore default is index 7 and the back default index 0.
		/// </summary>
		public static readonly Color DefaultTerminalForeColor = Color.FromArgb(255, 187, 187, 187);
		public static readonly Color DefaultTerminalBackColor = Color.FromArgb(255, 0, 0, 0);
		public static readonly Color DefaultTerminalBoldColor = Color.FromArgb(255, 255, 255, 255);
		public static readonly Color DefaultTerminalFaintColor = Color.FromArgb(255, 85, 85, 85);
		public static readonly Color DefaultTerminalItalicColor = Color.FromArgb(255, 187, 187, 0);
		public static readonly Color DefaultTerminalSingleUnderlineColor = Color.FromArgb(255, 85, 255, 255);
		/// <summary>
		/// The three-argument FromArgb sets alpha to 255, so this default is palette index 10.
		/// </summary>
		public static readonly Color DefaultTerminalDoubleUnderlineColor = Color.FromArgb(85, 255, 85);

		/// <summary>
		/// Same lazy pattern and same keys as Colors, giving each palette entry a display name.
		/// </summary>
		private static Dictionary<int, string> colorNames = null;

		public static Dictionary<int, string> ColorNames
		{
			get
			{
				if (colorNames == null)
				{
					colorNames = new Dictionary<int, string>();
					colorNames[Color.FromArgb(255, 0, 0, 0).ToArgb()] = "Black";
					colorNames[Color.FromArgb(255, 187, 0, 0).ToArgb()] = "Red";
					colorNames[Color.FromArgb(255, 0, 187, 0).ToArgb()] = "Green";
					colorNames[Color.FromArgb(255, 187, 187, 0).ToArgb()] = "Yellow";
					colorNames[Color.FromArgb(255, 0, 0, 187).ToArgb()] = "Blue";
					colorNames[Color.FromArgb(255, 187, 0, 187).ToArgb()] = "Magenta";
					colorNames[Color.FromArgb(255, 0, 187, 187).ToArgb()] = "Cyan";
					colorNames[Color.FromArgb(255, 187, 187, 187).ToArgb()] = "Light Gray";
					colorNames[Color.FromArgb(255, 85, 85, 85).ToArgb()] = "Dark Gray";
					colorNames[Color.FromArgb(255, 255, 85, 85).ToArgb()] = "Light Red";
					colorNames[Color.FromArgb(255, 85, 255, 85).ToArgb()] = "Light Green";
					colorNames[Color.FromArgb(255, 255, 255, 85).ToArgb()] = "Light Yellow";
					colorNames[Color.FromArgb(255, 85, 85, 255).ToArgb()] = "Light Blue";
					colorNames[Color.FromArgb(255, 255, 85, 255).ToArgb()] = "Light Magenta";
					colorNames[Color.FromArgb(255, 85, 255, 255).ToArgb()] = "Light Cyan";
					colorNames[Color.FromArgb(255, 255, 255, 255).ToArgb()] = "White";
				}
				return colorNames;
			}
		}

		/// <summary>
		/// TryGetValue sets result to 0 on a miss, so it is reset to defaultValue. Without that
		/// reset an unknown color would read as black, index 0.
		/// </summary>
		private int GetColorIndex(Color color, int defaultValue)
		{
			int result = defaultValue;
			int typeCode = color.ToArgb();
			if (!Colors.TryGetValue(typeCode, out result))
			{
				result = defaultValue;
			}
			return result;
		}

		/// <summary>
		/// Each index property falls back to the index of its own default color, here 7. A color
		/// assigned directly through the public setter outside the palette still yields a usable
		/// index.
		/// </summary>
		public int TerminalForeColorIndex
		{
			get
			{
				return GetColorIndex(this.TerminalForeColor, 7);
			}
		}

		public int TerminalBackColorIndex
		{
			get
			{
				return GetColorIndex(this.TerminalBackColor, 0);
			}
		}

		public int TerminalBoldColorIndex
		{
			get
			{
				return GetColorIndex(this.TerminalBoldColor, 15);
			}
		}

		public int TerminalFaintColorIndex
		{
			get
			{
				return GetColorIndex(this.TerminalFaintColor, 8);
			}
		}
		
		public int TerminalItalicColorIndex
		{
			get
			{
				return GetColorIndex(this.TerminalItalicColor, 3);
			}
		}

		public int TerminalSingleColorIndex
		{
			get
			{
				return GetColorIndex(this.TerminalSingleUnderlineColor, 14);
			}
		}

		public int TerminalDoubleColorIndex
		{
			get
			{
				return GetColorIndex(this.TerminalDoubleUnderlineColor, 10);
			}
		}

		/// <summary>
		/// colorType picks the slot: 0 back, 1 fore, 2 bold, 3 faint, 4 italic, 5 single underline,
		/// 6 double underline. An off-palette color or any other colorType leaves every color
		/// unchanged.
		/// </summary>
		public void SetTerminalColor(int colorType, Color color)
		{
			int colorIndex = GetColorIndex(color, -1);
			if (colorIndex > -1)
			{
				int argb = color.ToArgb();

				switch (colorType)
				{
					case 0: TerminalBackColor = color;
						break;
					case 1: TerminalForeColor = color;
						break;
					case 2: TerminalBoldColor = color;
						break;
					case 3: TerminalFaintColor = color;
						break;
					case 4: TerminalItalicColor = color;
						break;
					case 5: TerminalSingleUnderlineColor = color;
						break;
					case 6: TerminalDoubleUnderlineColor = color;
						break;
				}
			}
		}
	}
}
