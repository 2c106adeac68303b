/*
 * Shows a modal dialog that lists DDL generator objects, optionally keeping only those whose
 * SupportedTargetDBs contain the target engine mapped from the given provider type. The chosen
 * generator comes back through SelectedGenerator. The list box holds the generator instances
 * themselves, so the selection is cast back rather than looked up. OK and Cancel close the dialog
 * through their DialogResult, and a double-click accepts only when something is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using VALRILIN.Generators.Base;

namespace Nordemex.MPP.Workbench.ForeignSystemsSupport
{
    /// <summary>
    /// Picks the foreign system to read from: one entry per VALRILIN generator. With onlySupported,
    /// only generators that can script for the target engine are listed.
    /// </summary>
    public class frmSelectDBType : Form
    {
        private readonly ListBox lstTypes = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        /// <summary>Every generator the program ships.</summary>
        public static List<BaseDDLGenerator> CreateGenerators()
        {
            // Each call builds new instances, and this order is the order the dialog lists them
            // in.
            return new List<BaseDDLGenerator> {
                new VALRILIN.Generators.SQLServer.SQLServerDDLGenerator(), new VALRILIN.Generators.Oracle.OracleDDLGenerator(),
                new VALRILIN.Generators.MySql.MySqlDDLGenerator(), new VALRILIN.Generators.DB2.DB2DDLGenerator(),
                new VALRILIN.Generators.Teradata.TeradataDDLGenerator() };
        }

        public frmSelectDBType(DatabaseUtils.DataProviderType targetType, bool onlySupported)
        {
            Text = "Select the source database type";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(320, 220);
            // The provider type is mapped once, before the loop. When onlySupported is false the
            // mapped value plays no part in filtering.
            TargetDBType target = GeneratorUtils.ProviderTypeToTargetDBType(targetType);
            foreach (BaseDDLGenerator g in CreateGenerators())
                if (!onlySupported || g.SupportedTargetDBs.Contains(target))
                    lstTypes.Items.Add(g);
            // The first entry is preselected so that pressing OK returns a generator. If the list
            // is empty nothing is selected, and SelectedGenerator is null even after OK.
            if (lstTypes.Items.Count > 0) lstTypes.SelectedIndex = 0;
            lstTypes.DoubleClick += (s, e) => { if (SelectedGenerator != null) DialogResult = DialogResult.OK; };
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            // With right-to-left flow, Cancel (added first) sits at the right edge and OK sits to
            // its left.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            // Docking follows reverse z-order, so the button panel (added last) takes the bottom
            // strip first and the Fill list box gets the remaining space.
            Controls.Add(lstTypes);
            Controls.Add(buttons);
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public BaseDDLGenerator SelectedGenerator
        {
            // Null when nothing is selected.
            get { return lstTypes.SelectedItem as BaseDDLGenerator; }
        }
    }
}
