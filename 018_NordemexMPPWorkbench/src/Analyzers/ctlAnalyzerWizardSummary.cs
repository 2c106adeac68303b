/*
 * Builds the read-only summary page of the analyzer wizard, listing the target host and database,
 * the chosen checks and the tables to analyze. WizardControl_OnVisibilityChanging replaces the
 * constructor's options whenever the page is about to be shown, and each time the control becomes
 * visible the text is rebuilt from whatever options then holds. ControlOptions hands that same
 * object back to the wizard, since this page changes nothing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench.Analyzers
{
    public partial class ctlAnalyzerWizardSummary : UserControl, IAnalyzerWizardPage
    {
        private string connectionString = string.Empty;
        private AnalyzerOptions options;
        /// <summary>
        /// Picks which block of check lines is rendered: only Data shows the column checks, and
        /// every other value, None included, shows the key, skew and reclaim block.
        /// </summary>
        private AnalyzerCheckKind checkKind = AnalyzerCheckKind.None;
        private bool isLowerCaseSystem;
        private bool isCaseSensitiveSystem = true;
        
        public ctlAnalyzerWizardSummary(string connectionString, AnalyzerOptions options, AnalyzerCheckKind checkKind, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            InitializeComponent();
            
            this.isLowerCaseSystem = isLowerCaseSystem;
            this.isCaseSensitiveSystem = isCaseSensitiveSystem;
            this.connectionString = connectionString;
            this.options = options;
            this.checkKind = checkKind;
        }

        public bool IsValid
        {
            // The page has no input, so it is always valid and ShowValidationError has nothing to
            // report.
            get { return true; }
        }

        public void ShowValidationError()
        {
            
        }      

        public string Caption
        {
            get { return " Summary "; }
        }

        /// <summary>
        /// Write-only property: each assignment discards the old text and rebuilds the whole
        /// summary, so value and its TablesToCheck must not be null.
        /// </summary>
        private AnalyzerOptions Options
        {
            set
            {
                StringBuilder txt = new StringBuilder();
                // Host and database are parsed from the connection string given to the
                // constructor, not from the options.
                string host = DatabaseUtils.GetConnectionStringHost(connectionString);
                string database = DatabaseUtils.GetConnectionStringDBName(connectionString);
                txt.AppendFormat("Host:     {0}", host).AppendLine();
                txt.AppendFormat("Database: {0}", database).AppendLine().AppendLine();

                if (checkKind == AnalyzerCheckKind.Data)
                {
                    txt.AppendFormat("Analyze columns nullability: {0}", (value.ColumnCheckNullability ? "Yes" : "No")).AppendLine();
                    txt.AppendFormat("Analyze varchar lengths:     {0}", (value.ColumnCheckVarcharLength ? "Yes" : "No")).AppendLine();
                    txt.AppendFormat("Analyze integral columns:    {0}", (value.ColumnCheckIntegerData ? "Yes" : "No")).AppendLine();
                    txt.AppendFormat("Analyze numeric columns:     {0}", (value.ColumnCheckNumericData ? "Yes" : "No")).AppendLine();
                }
                else
                {
                    txt.AppendFormat("Analyze PK uniquiness: {0}", (value.CheckPKs ? "Yes" : "No")).AppendLine();
                    txt.AppendFormat("Analyze UK uniquiness: {0}", (value.CheckUKs ? "Yes" : "No")).AppendLine();
                    txt.AppendFormat("Analyze FK integrity:  {0}", (value.CheckFKs ? "Yes" : "No")).AppendLine();
                    txt.AppendFormat("Analyze bad skew:      {0}", (value.CheckSkew ? "Yes" : "No")).AppendLine();
                    txt.AppendFormat("Analyze FK data type:  {0}", (value.CheckFKTypes ? "Yes" : "No")).AppendLine();
                    txt.AppendFormat("Need to reclaim:       {0}", (value.CheckReclaim ? "Yes" : "No")).AppendLine();
                    // Skew thresholds are indented under the skew line only when that check is on.
                    if (value.CheckSkew)
                    {
                      txt.AppendFormat("\t\tMin skew {0}", value.SkewMinValue).AppendLine();
                      // The size is divided by 1024 twice to print megabytes, e.g. 52428800 shows
                      // as 50.
                      txt.AppendFormat("\t\tIgnore tables smaller than {0} megabytes", value.SkewMinTableSize / 1024 / 1024).AppendLine();
                    }
                }

                txt.AppendLine();
                txt.AppendFormat("The {0} table(s) to be analyzed are:", value.TablesToCheck.Count).AppendLine();
                foreach (DBObjectInfo item in value.TablesToCheck)
                {
                    // The lower-case and case-sensitivity flags from the constructor control how
                    // each table name is qualified.
                    txt.AppendFormat("\t\t{0}", item.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
                }

                txt.AppendLine("------------------------------------------------------");
                txt.Append("Click Finish button to start the process now.").AppendLine();
                edtSummary.Text = txt.ToString();
            }
        }

        private void ctlAnalyzerWizardSummary_VisibleChanged(object sender, EventArgs e)
        {
            // Rebuilding only on becoming visible lets choices made on earlier pages show up each
            // time the user returns here.
            if (Visible)
            {
                Options = options;
            }
        }

        public void WizardControl_OnVisibilityChanging(object sender, VisibilityChangingEventArgs args)
        {
            // Options are taken only when the page is about to appear; hiding it leaves the
            // current options in place.
            if (args.IsVisible)
            {
                options = args.Options;
            }
        }

        public AnalyzerOptions ControlOptions
        {
            get { return options; }
        }
    }
}
