/*
 * Collects a new function's settings and turns them into a single CREATE FUNCTION statement. The
 * general control supplies the name, return type, language and options, and two text boxes supply
 * the argument list and the body. Pressing OK validates the general page and commits it, then
 * stores the result of BuildSQL in SQL for the caller to read after the dialog closes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Nordemex.MPP.Greenplum.UDXProperties;

namespace Nordemex.MPP.Greenplum
{
	/// <summary>
	/// New function wizard: the general page (ctlUDFGeneral: name, language, behaviour, return type),
	/// the arguments and the body; OK builds the CREATE FUNCTION statement. A table function returns
	/// SETOF its type; a procedural-language function starts with a PL/pgSQL block.
	/// </summary>
	public class frmUDXProperties : Form
	{
		private readonly DatabaseUtils.UDXType udxType;
		private readonly string connectionString;
		private readonly bool isLowerCaseServer;
		private readonly bool isCaseSensitiveServer;

		private ctlUDFGeneral ctlGeneral;
		private TextBox edtArguments;
		private TextBox edtBody;
		private Button btnOk;
		private Button btnCancel;

		public frmUDXProperties(DatabaseUtils.UDXType udxType, string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			this.udxType = udxType;
			this.connectionString = connectionString;
			this.isLowerCaseServer = isLowerCaseServer;
			this.isCaseSensitiveServer = isCaseSensitiveServer;
			InitializeComponent();
			Text = udxType == DatabaseUtils.UDXType.Table ? "New Table Function"
				: (udxType == DatabaseUtils.UDXType.ProcessLanguage ? "New Procedural Language Function" : "New Function");
			// Procedural-language functions start from a body that returns NULL; the other kinds
			// start empty.
			edtBody.Text = udxType == DatabaseUtils.UDXType.ProcessLanguage ? "BEGIN\r\n  RETURN NULL;\r\nEND;" : string.Empty;
		}

		public string SQL { get; private set; }

		public string FunctionName { get { return ctlGeneral.FunctionName; } }

		/// <summary>The statement for the current settings; the name is quoted as the server needs it.</summary>
		public string BuildSQL()
		{
			// Precision is appended only when the type takes one and the value is positive, and
			// scale only inside it; NUMERIC with 10 and 2 gives "NUMERIC(10, 2)", while precision
			// 0 leaves just "NUMERIC".
			ColumnsDataSet.DataTypesRow type = ctlGeneral.ReturnType;
			StringBuilder returns = new StringBuilder(type.Name);
			if (type.HasPrecision && ctlGeneral.ReturnPrecision > 0)
			{
				returns.AppendFormat("({0}", ctlGeneral.ReturnPrecision);
				if (type.HasScale)
					returns.AppendFormat(", {0}", ctlGeneral.ReturnScale);
				returns.Append(")");
			}
			// Table functions always return SETOF, whatever ReturnsSet holds.
			bool setOf = ctlGeneral.ReturnsSet || udxType == DatabaseUtils.UDXType.Table;
			// The arguments are inserted as typed, and the trimmed body goes between $$
			// delimiters. Language, volatility and null handling follow in that order, with
			// SECURITY DEFINER last when ExecAsOwner is set.
			return string.Format("CREATE FUNCTION {0}({1})\r\nRETURNS {2}{3}\r\nAS $$\r\n{4}\r\n$$\r\nLANGUAGE {5} {6} {7}{8};",
				SqlUtils.GetQuotedIdentifier(ctlGeneral.FunctionName, false, isLowerCaseServer, isCaseSensitiveServer),
				edtArguments.Text.Trim(), setOf ? "SETOF " : string.Empty, returns, edtBody.Text.Trim(),
				ctlGeneral.Language, ctlGeneral.Volatility, ctlGeneral.NullHandling,
				ctlGeneral.ExecAsOwner ? " SECURITY DEFINER" : string.Empty);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (!ctlGeneral.IsValid)
			{
				ctlGeneral.ShowValidationError();
				// Resetting DialogResult keeps the OK button from closing the dialog, so the user
				// can correct the general page.
				DialogResult = DialogResult.None;
				return;
			}
			ctlGeneral.AcceptChanges();
			SQL = BuildSQL();
		}

		private void InitializeComponent()
		{
			ctlGeneral = new ctlUDFGeneral { Dock = DockStyle.Top };
			Label lblArgs = new Label { Text = "Arguments (for example: x integer, y text):", Dock = DockStyle.Top, Height = 18 };
			edtArguments = new TextBox { Dock = DockStyle.Top };
			Label lblBody = new Label { Text = "Body:", Dock = DockStyle.Top, Height = 18 };
			edtBody = new TextBox { Dock = DockStyle.Fill, Multiline = true, AcceptsReturn = true, AcceptsTab = true, ScrollBars = ScrollBars.Both, Font = new Font(FontFamily.GenericMonospace, 9f) };
			Panel pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 75, Top = 6, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 75, Top = 6, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			btnOk.Click += btnOk_Click;
			pnlButtons.Controls.AddRange(new Control[] { btnOk, btnCancel });
			Controls.Add(edtBody);
			Controls.Add(lblBody);
			Controls.Add(edtArguments);
			Controls.Add(lblArgs);
			Controls.Add(ctlGeneral);
			Controls.Add(pnlButtons);
			ClientSize = new Size(Math.Max(ctlGeneral.Width, 480), ctlGeneral.Height + 300);
			btnCancel.Left = pnlButtons.Width - 84;
			btnOk.Left = btnCancel.Left - 81;
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
		}
	}
}
