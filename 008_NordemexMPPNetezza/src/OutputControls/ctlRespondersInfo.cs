/*
 * Shows, per plan id, a copy of the collected snippet rows in a grid, with that plan's SQL in a
 * text box below, picked from a list of plan ids on the left. The Timings setter copies each
 * plan's Snippets table into one DataSet under the plan id's name, and SQLs must be set before it
 * for the SQL text to be attached. The list mirrors the DataSet's tables, and selecting an entry
 * binds that table to the grid. SaveToStream writes the DataSet with its schema, and
 * LoadFromStream replaces the page's contents from such a stream.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Nordemex.MPP.Netezza.Monitoring;

namespace Nordemex.MPP.Netezza.OutputControls
{
    /// <summary>
    /// The SPU utilization page of a running query: per plan (with its SQL) the latest snippet
    /// rows that NzSqa collected from "nzsqa responders". SaveToStream / LoadFromStream carry the
    /// shown data to a separate window (frmResponders).
    /// </summary>
    public class ctlRespondersInfo : UserControl
    {
        private readonly ListBox lstPlans = new ListBox { Dock = DockStyle.Left, Width = 220 };
        private readonly DataGridView grdSnippets = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
        private readonly TextBox edtSQL = new TextBox { Dock = DockStyle.Bottom, Height = 60, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly DataSet data = new DataSet("Responders");
        private NzSqa timings;

        public ctlRespondersInfo()
        {
            // The Fill grid is added first so it is docked last and gets only the space left over;
            // the list, added last, is docked first and spans the full height on the left.
            Controls.Add(grdSnippets);
            Controls.Add(edtSQL);
            Controls.Add(lstPlans);
            lstPlans.SelectedIndexChanged += (s, e) => ShowPlan();
        }

        public string FileName { get; set; }
        public bool IsExecuting { get; set; }
        public Dictionary<long, string> SQLs { get; set; }

        /// <summary>Setting it (again) copies the collected rows into the page.</summary>
        public NzSqa Timings
        {
            get { return timings; }
            set
            {
                timings = value;
                if (value == null)
                    return;
                foreach (NzSqa.PlanResponders plan in value.Plans.Values)
                {
                    string name = plan.PlanID.ToString();
                    if (data.Tables.Contains(name))
                        data.Tables.Remove(name);
                    // A table with the same plan id is removed first and the copy is added at the
                    // end, so setting Timings again refreshes each plan and moves it to the end of
                    // the list.
                    DataTable table = plan.Snippets.Copy();
                    table.TableName = name;
                    string sql;
                    // The SQL is looked up by plan id in SQLs, and a plan with no entry gets an
                    // empty string; it is kept on the table itself, so ShowPlan reads it from
                    // whichever table is selected.
                    table.ExtendedProperties["SQL"] = SQLs != null && SQLs.TryGetValue(plan.PlanID, out sql) ? sql : string.Empty;
                    table.ExtendedProperties["Plan"] = plan.PlanBody ?? string.Empty;
                    data.Tables.Add(table);
                }
                RefreshPlans();
            }
        }

        public DataSet Data { get { return data; } }

        private void RefreshPlans()
        {
            object selected = lstPlans.SelectedItem;
            lstPlans.Items.Clear();
            foreach (DataTable t in data.Tables)
                lstPlans.Items.Add(t.TableName);
            // Keeps the previous selection; with none, it picks the last table, which after a
            // Timings update is the plan added last.
            lstPlans.SelectedItem = selected ?? (lstPlans.Items.Count > 0 ? lstPlans.Items[lstPlans.Items.Count - 1] : null);
        }

        private void ShowPlan()
        {
            DataTable table = lstPlans.SelectedItem == null ? null : data.Tables[(string)lstPlans.SelectedItem];
            grdSnippets.DataSource = table;
            edtSQL.Text = table == null ? string.Empty : Convert.ToString(table.ExtendedProperties["SQL"]);
        }

        public void SaveToStream(Stream stream)
        {
            data.WriteXml(stream, XmlWriteMode.WriteSchema);
        }

        public void LoadFromStream(Stream stream)
        {
            // Rows and tables are both removed, so ReadSchema rebuilds the tables from the
            // stream's schema and no plan from before remains.
            data.Clear();
            data.Tables.Clear();
            data.ReadXml(stream, XmlReadMode.ReadSchema);
            RefreshPlans();
        }
    }
}
