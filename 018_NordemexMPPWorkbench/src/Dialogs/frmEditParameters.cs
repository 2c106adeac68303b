/*
 * Shows one editable drop-down per query parameter, in the list's order, each prefilled with the
 * current text and offering the parameter's distinct non-null past values. When the dialog closes
 * with OK, the typed texts are written back into the same ParameterInfo objects, so the caller
 * reads the results from its own list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static Nordemex.MPP.Common.SqlUtils;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Asks the values of a query's parameters; each value box offers the parameter's earlier values.
    /// On OK every parameter's StringValue and Value hold the text typed.
    /// </summary>
    public class frmEditParameters : Form
    {
        private readonly List<ParameterInfo> parameters;
        private readonly List<ComboBox> boxes = new List<ComboBox>();

        public frmEditParameters(List<ParameterInfo> parameters)
        {
            this.parameters = parameters;
            List<object> fields = new List<object>();
            foreach (ParameterInfo p in parameters)
            {
                ComboBox box = new ComboBox { Text = p.StringValue ?? string.Empty };
                if (p.ValuesHistory != null)
                    box.Items.AddRange(p.ValuesHistory.Where(v => v != null).Distinct().ToArray());
                boxes.Add(box);
                fields.Add(p.Name);
                fields.Add(box);
            }
            // The height grows 30 pixels per parameter: three parameters give 60 + 90 = 150.
            DialogLayout.Setup(this, "Query Parameters", 420, 60 + 30 * parameters.Count, DialogLayout.Fields(fields.ToArray()));
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK)
                    return;
                // boxes was filled in the same order as parameters, so index i pairs each box with
                // its parameter; Value also receives the text as a string.
                for (int i = 0; i < parameters.Count; i++)
                {
                    parameters[i].StringValue = boxes[i].Text;
                    parameters[i].Value = boxes[i].Text;
                }
            };
        }
    }
}
