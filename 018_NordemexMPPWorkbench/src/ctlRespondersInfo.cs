using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Nordemex.MPP.Netezza.Monitoring;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// The SPU responders page of the output panel: the plans whose snippet timings NzSqa collected
    /// while the query ran, each with its SQL, and the latest snippet rows of the selected plan.
    /// SaveToStream/LoadFromStream carry the view into a separate window (frmResponders).
    /// </summary>
    public class ctlRespondersInfo : UserControl
    {
        private readonly ListBox lstPlans = new ListBox { Dock = DockStyle.Left, Width = 160 };
        private readonly TextBox txtSQL = new TextBox { Dock = DockStyle.Top, Height = 60, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly DataGridView grdSnippets = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private readonly DataSet view = new DataSet("Responders");
        private NzSqa timings;

        public ctlRespondersInfo()
        {
            Controls.Add(grdSnippets);
            Controls.Add(txtSQL);
            Controls.Add(lstPlans);
            lstPlans.SelectedIndexChanged += (s, e) => ShowPlan();
        }

        public string FileName { get; set; }
        public bool IsExecuting { get; set; }
        public Dictionary<long, string> SQLs { get; set; }

        /// <summary>Setting it (again) rebuilds the view from the collected plans.</summary>
        public NzSqa Timings
        {
            get { return timings; }
            set
            {
                timings = value;
                view.Tables.Clear();
                if (timings != null)
                    foreach (NzSqa.PlanResponders plan in timings.Plans.Values)
                    {
                        DataTable t = plan.Snippets.Copy();
                        t.TableName = plan.PlanID.ToString();
                        string sql;
                        t.ExtendedProperties["SQL"] = SQLs != null && SQLs.TryGetValue(plan.PlanID, out sql) ? sql : plan.PlanBody;
                        view.Tables.Add(t);
                    }
                FillPlans();
            }
        }

        private void FillPlans()
        {
            object selected = lstPlans.SelectedItem;
            lstPlans.Items.Clear();
            foreach (DataTable t in view.Tables)
                lstPlans.Items.Add(t.TableName);
            if (lstPlans.Items.Count > 0)
                lstPlans.SelectedItem = selected != null && lstPlans.Items.Contains(selected) ? selected : lstPlans.Items[lstPlans.Items.Count - 1];
            ShowPlan();
        }

        private void ShowPlan()
        {
            DataTable t = lstPlans.SelectedItem == null ? null : view.Tables[(string)lstPlans.SelectedItem];
            grdSnippets.DataSource = t;
            txtSQL.Text = t == null ? string.Empty : Convert.ToString(t.ExtendedProperties["SQL"]);
        }

        /// <summary>Writes the plans (each table named by its plan ID, its SQL in column __SQL).</summary>
        public void SaveToStream(Stream stream)
        {
            DataSet copy = view.Copy();
            foreach (DataTable t in copy.Tables)
                t.Columns.Add("__SQL", typeof(string)).DefaultValue = Convert.ToString(view.Tables[t.TableName].ExtendedProperties["SQL"]);
            foreach (DataTable t in copy.Tables)
                foreach (DataRow r in t.Rows)
                    r["__SQL"] = t.Columns["__SQL"].DefaultValue;
            copy.WriteXml(stream, XmlWriteMode.WriteSchema);
        }

        public void LoadFromStream(Stream stream)
        {
            DataSet loaded = new DataSet();
            loaded.ReadXml(stream, XmlReadMode.ReadSchema);
            view.Tables.Clear();
            while (loaded.Tables.Count > 0)
            {
                DataTable t = loaded.Tables[0];
                loaded.Tables.Remove(t);
                if (t.Columns.Contains("__SQL"))
                {
                    t.ExtendedProperties["SQL"] = t.Columns["__SQL"].DefaultValue;
                    t.Columns.Remove("__SQL");
                }
                view.Tables.Add(t);
            }
            FillPlans();
        }
    }

    /// <summary>A window showing a copy of the responders page.</summary>
    public class frmResponders : Form
    {
        private readonly ctlRespondersInfo info = new ctlRespondersInfo { Dock = DockStyle.Fill };

        public frmResponders()
        {
            Text = "SPU Responders";
            Width = 700; Height = 450;
            Controls.Add(info);
        }

        public string ConnectionString { get; set; }

        public void LoadFromStream(Stream stream)
        {
            info.LoadFromStream(stream);
            if (!string.IsNullOrEmpty(ConnectionString))
                Text += " - " + Nordemex.MPP.Common.DatabaseUtils.GetConnectionStringDBName(ConnectionString);
        }
    }
}
