/*
 * Shows the messages the generator produced while scripting the database objects the user
 * selected, as a wizard page. Regenerate is the entry point: it clears the message editor, gets
 * the matching scriptable entities from GetSelectedEntities, and appends every generator message
 * for them. It also appends one warning each for views and materialized views unless DataLoadMode
 * is set. GetScriptableEntities keeps the generator's ScriptObjects output in scriptableEntities
 * across calls, so repeated Regenerate calls reuse earlier scripting results. The page reports
 * itself as always valid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using VALRILIN.Generators.Base;

namespace Nordemex.MPP.Workbench.ForeignSystemsSupport
{
    public class ctlDDLReadyToGo : UserControl, IDDLGeneratorWizardPage
    {
        private Label label1;
        /// <summary>
        /// Generator supplied by the constructor; ScriptObjects is called on it to do the
        /// scripting.
        /// </summary>
        private BaseDDLGenerator generator;
        /// <summary>
        /// Cache of ScriptObjects results keyed by object type. It stays null until the first call
        /// that scripts something, and entries are replaced per type but never removed.
        /// </summary>
        private System.Collections.Generic.Dictionary<TargetObjectType, ScriptableEntityList> scriptableEntities;
        /// <summary>
        /// Message editor built by SQLEditor in the constructor rather than by the designer, so all
        /// text output goes through SQLEditor calls on this control.
        /// </summary>
        private Control edtMessages;
        /// <summary>
        /// Designer-created image list that is handed to the editor factory in the constructor.
        /// </summary>
        private ImageList imlExplainImages;
        private IContainer components = null;
        /// <summary>
        /// When true, Regenerate leaves out the view and materialized view warnings.
        /// </summary>
        internal bool DataLoadMode = false;

        public ctlDDLReadyToGo(BaseDDLGenerator generator)
        {
            // Must run first, because imlExplainImages is created here and is passed to the editor
            // factory below.
            InitializeComponent();
            this.generator = generator;

            this.edtMessages = (Control)SQLEditor.CreateQueryPlanExplainControl("edtMessages", null, null, this.imlExplainImages, null, DatabaseUtils.GetDefaultDataProviderType());
            // The editor is parented here and docked to fill; BringToFront makes it dock last, so
            // it takes the space left below label1, which is docked to the top.
            this.edtMessages.Parent = this;
            this.edtMessages.Dock = DockStyle.Fill;
            this.edtMessages.BringToFront();
        }
        #region IDDLGeneratorWizardPage Members

        public bool IsValid
        {
            // Nothing on this page can be invalid, so ShowValidationError below has nothing to do.
            get { return true; }
        }

        public void ShowValidationError()
        {
        }

        public string Caption
        {
            get { return " Reverse Engineering Completed "; }
        }

        #endregion

        /// <summary>
        /// On the first call every requested type is scripted. Later calls script only Table, View
        /// and MaterializedView types that are requested and not yet cached. For example, [Table,
        /// Sequence] scripts both, and a later [Table, View] scripts only View. The cached
        /// dictionary itself is returned and can hold types that were not requested.
        /// </summary>
        private System.Collections.Generic.Dictionary<TargetObjectType, ScriptableEntityList> GetScriptableEntities(System.Collections.Generic.List<TargetObjectType> objectTypesToScript, System.Collections.Generic.Dictionary<TargetObjectType, ObjectListEntityList> allEntityList)
        {
            // Reverse engineer selected entities
            System.Collections.Generic.List<TargetObjectType> selectedObjectTypesToScript = new System.Collections.Generic.List<TargetObjectType>();
            if (this.scriptableEntities == null)
            {
                selectedObjectTypesToScript.AddRange(objectTypesToScript);
            }
            else
            {
                if (objectTypesToScript.Contains(TargetObjectType.Table) && !this.scriptableEntities.ContainsKey(TargetObjectType.Table))
                {
                    selectedObjectTypesToScript.Add(TargetObjectType.Table);
                }
                if (objectTypesToScript.Contains(TargetObjectType.View) && !this.scriptableEntities.ContainsKey(TargetObjectType.View))
                {
                    selectedObjectTypesToScript.Add(TargetObjectType.View);
                }
                if (objectTypesToScript.Contains(TargetObjectType.MaterializedView) && !this.scriptableEntities.ContainsKey(TargetObjectType.MaterializedView))
                {
                    selectedObjectTypesToScript.Add(TargetObjectType.MaterializedView);
                }
            }

            // Skips the generator call entirely when the cache already covers everything that
            // qualifies.
            if (selectedObjectTypesToScript.Count > 0)
            {
                System.Collections.Generic.Dictionary<TargetObjectType, ScriptableEntityList> newScriptableEntities
                    = this.generator.ScriptObjects(allEntityList, selectedObjectTypesToScript);

                if (this.scriptableEntities == null)
                {
                    this.scriptableEntities = new System.Collections.Generic.Dictionary<TargetObjectType, ScriptableEntityList>();
                }
                foreach (TargetObjectType type in newScriptableEntities.Keys)
                {
                    // The indexer overwrites an existing entry for the same type instead of
                    // throwing on a duplicate key.
                    this.scriptableEntities[type] = newScriptableEntities[type];
                }
            }
            return this.scriptableEntities;
        }

        /// <summary>
        /// Check the generator if it has scripted DDL
        /// for any of the selected entities.
        /// </summary>
        public System.Collections.Generic.Dictionary<TargetObjectType, ScriptableEntityList> GetSelectedEntities(System.Collections.Generic.List<TargetObjectType> objectTypesToScript, System.Collections.Generic.Dictionary<TargetObjectType, ObjectListEntityList> allEntityList, System.Collections.Generic.Dictionary<TargetObjectType, ObjectListEntityList> selectedEntityList)
        {
            // Only types with at least one matching entity get a key here, so callers may find
            // some requested types missing.
            System.Collections.Generic.Dictionary<TargetObjectType, ScriptableEntityList> ddlScripts = new System.Collections.Generic.Dictionary<TargetObjectType, ScriptableEntityList>();
            System.Collections.Generic.Dictionary<TargetObjectType, ScriptableEntityList> allScriptableEntityList = this.GetScriptableEntities(objectTypesToScript, allEntityList);

            // A requested type is skipped when either the scripted cache or the user's selection
            // has no list for it.
            foreach (TargetObjectType type in objectTypesToScript)
            {
                ScriptableEntityList allScriptableEntities = null;
                allScriptableEntityList.TryGetValue(type, out allScriptableEntities);
                if (allScriptableEntities != null)
                {
                    ObjectListEntityList selectedEntities = null;
                    selectedEntityList.TryGetValue(type, out selectedEntities);
                    if (selectedEntities != null)
                    {
                        foreach (ScriptableEntity entity in allScriptableEntities)
                        {
                            // Entities are matched by ID against the checked list. For example,
                            // scripted tables A, B, C with A and C checked give ddlScripts[Table]
                            // = [A, C] in scripted order.
                            if (selectedEntities.FindById(entity.ID) != null)
                            {
                                ScriptableEntityList ddlScriptEntityList = null;
                                ddlScripts.TryGetValue(type, out ddlScriptEntityList);
                                if (ddlScriptEntityList == null)
                                {
                                    ddlScriptEntityList = new ScriptableEntityList();
                                    ddlScripts[type] = ddlScriptEntityList;
                                }
                                ddlScriptEntityList.Add(entity);
                            }
                        }
                    }
                }
            }
            return ddlScripts;
        }

        public void Regenerate(System.Collections.Generic.List<TargetObjectType> objectTypesToScript, System.Collections.Generic.Dictionary<TargetObjectType, ObjectListEntityList> allEntityList, System.Collections.Generic.Dictionary<TargetObjectType, ObjectListEntityList> selectedEntityList)
        {
            // Clears the editor first so output from an earlier run does not accumulate.
            SQLEditor.SetText(edtMessages, String.Empty);

            // Counts every line appended; zero at the end means nothing was reported.
            int count = 0;
            // Repainting is suspended while text is appended, and the finally block turns it back
            // on even if scripting throws.
            SQLEditor.EnableUpdating(edtMessages, false);
            try
            {
                System.Collections.Generic.Dictionary<TargetObjectType, ScriptableEntityList> selectedScriptableEntities=this.GetSelectedEntities(objectTypesToScript, allEntityList, selectedEntityList);
                if (selectedScriptableEntities != null)
                {
                    foreach (TargetObjectType type in selectedScriptableEntities.Keys)
                    {
                        ScriptableEntityList entities = selectedScriptableEntities[type];
                        if (entities != null)
                        {
                            foreach (ScriptableEntity entity in entities)
                            {
                                if (entity.Messages != null && entity.Messages.Count > 0)
                                {
                                    foreach (GeneratorMessage message in entity.Messages)
                                    {
                                        count++;
                                        // Each line reads as the severity name, a colon, then the
                                        // message, ending with a newline.
                                        string msg = String.Format("{0}: {1}\n", message.Severity.ToString(), message.Message);
                                        // The two flags ask the editor to mark error lines and
                                        // warning lines.
                                        SQLEditor.AppendText(edtMessages, msg, message.Severity == GeneratorMessage.MessageSeverity.Error, message.Severity == GeneratorMessage.MessageSeverity.Warning);
                                    }
                                }
                            }
                        }
                    }
                    // At most one view warning is added, however many views are selected.
                    if (selectedScriptableEntities.ContainsKey(TargetObjectType.View) && selectedScriptableEntities[TargetObjectType.View] != null && selectedScriptableEntities[TargetObjectType.View].Count > 0 && !this.DataLoadMode)
                    {
                        count++;
                        string msg = "Warning: you have chosen to script one or more view. The Workbench does not parse the source view definition and the view is scripted as is. Please review the script before executing it.\n";
                        SQLEditor.AppendText(edtMessages, msg, false, true);
                    }
                    if (selectedScriptableEntities.ContainsKey(TargetObjectType.MaterializedView) && selectedScriptableEntities[TargetObjectType.MaterializedView] != null && selectedScriptableEntities[TargetObjectType.MaterializedView].Count > 0 && !this.DataLoadMode)
                    {
                        count++;
                        string msg = "Warning: you have chosen to script one or more materialized view. The Workbench does not parse the source view definition and the view is scripted as is. Please review the script before executing it.\n";
                        SQLEditor.AppendText(edtMessages, msg, false, true);
                    }
                }

                // With no messages, SetText replaces the editor contents with a single notice.
                if (count == 0)
                {
                    SQLEditor.SetText(edtMessages, "There were no issues found during the process.");
                }
            }
            finally
            {
                SQLEditor.EnableUpdating(edtMessages, true);
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-owned components, which include the image list.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlDDLReadyToGo));
            this.label1 = new System.Windows.Forms.Label();
            this.imlExplainImages = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(588, 50);
            this.label1.TabIndex = 0;
            this.label1.Text = "The Workbench has reverse engineered target database. Please review messages gener" +
                "ated during this process below (if any.) Click Finish button to begin generating" +
                " the DDL.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imlExplainImages
            // 
            this.imlExplainImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlExplainImages.ImageStream")));
            this.imlExplainImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imlExplainImages.Images.SetKeyName(0, "Info.png");
            this.imlExplainImages.Images.SetKeyName(1, "Warning.PNG");
            // 
            // ctlDDLReadyToGo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Name = "ctlDDLReadyToGo";
            this.Size = new System.Drawing.Size(588, 342);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
