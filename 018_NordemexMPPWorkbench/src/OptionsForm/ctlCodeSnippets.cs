/*
 * Options page for editing code snippet sets: one for the default provider type, plus SQL Server
 * and composite ODBC sets when those are available. RejectChanges loads each original set once
 * from config, falling back to the schema helper's built-in snippets when config has none. It then
 * gives each editor a Clone() of that set. AcceptChanges replaces the contents of each original
 * that differs from its editor, then copies the result into config's own set. Pages for
 * unavailable sets are removed, and when only the main set remains the tab control is hidden and
 * the editor is shown in a group box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.OptionsForm
{
	public class ctlCodeSnippets : UserControl, IOptionsControl
	{
		private TabControl tabControl;
		private TabPage pageMain;
		private TabPage pageSqlServer;
		
		/// <summary>
		/// These are loaded on the first RejectChanges and kept. Later calls only copy them into
		/// the editors again, which discards unsaved edits.
		/// </summary>
		private CodeSnippets originalMain = null;
		private CodeSnippets originalSqlServer = null;
		private CodeSnippets originalComposite = null;
        private Nordemex.MPP.UI.ctlManageCodeSnippets ctlMain;
        private Nordemex.MPP.UI.ctlManageCodeSnippets ctlSqlServer;
        private TabPage pageComposite;
        private Nordemex.MPP.UI.ctlManageCodeSnippets ctlComposite;
        private Panel panel1;
        private Label label1;
		private System.ComponentModel.IContainer components;

		public ctlCodeSnippets()
		{
			InitializeComponent();
			RejectChanges();
		}
		
		/// <summary>
		/// Each set is written only when its IsModified check reports a difference.
		/// </summary>
		public bool AcceptChanges()
		{
			if (IsModifiedMain) 
			{
				originalMain.Clear();
				originalMain.AddRange(ctlMain.Snippets);

				DatabaseUtils.DataProviderType t = DatabaseUtils.GetDefaultDataProviderType();
				CodeSnippets cs = BaseConfig.Cfg.GetCodeSnippets(t);
				// When config returned this same object, the previous lines already updated it.
				// Otherwise, for example when the original came from the schema helper's defaults,
				// its contents are copied into config's set.
				if (! Object.ReferenceEquals(cs, originalMain))
				{
					cs.Clear();
					cs.AddRange(originalMain);
				}
			}
			
			if (IsModifiedSqlServer)
			{
                originalSqlServer.Clear();
                originalSqlServer.AddRange(ctlSqlServer.Snippets);

                CodeSnippets cs = BaseConfig.Cfg.GetCodeSnippets(DatabaseUtils.DataProviderType.SqlServerNative);
				if (! Object.ReferenceEquals(cs, originalSqlServer))
				{
					cs.Clear();
					cs.AddRange(originalSqlServer);
				}
			}

            if (IsModifiedComposite)
            {
                originalComposite.Clear();
                originalComposite.AddRange(ctlComposite.Snippets);

                CodeSnippets cs = BaseConfig.Cfg.GetCodeSnippets(DatabaseUtils.DataProviderType.CompositeODBC);
                if (!Object.ReferenceEquals(cs, originalComposite))
                {
                    cs.Clear();
                    cs.AddRange(originalComposite);
                }
            }

			return true;
		}

        public void RejectChanges()
        {
            // Replaces the designer's "{0}" tab text with the target DB system name.
            this.pageMain.Text = BaseConfig.TargetDBSystem;

            DatabaseUtils.DataProviderType t = DatabaseUtils.GetDefaultDataProviderType();

            int tabsVisible = 0;
            if (originalMain == null)
            {
                originalMain = Config.Cfg.GetCodeSnippets(t);
                // An absent or empty configured set falls back to the helper's built-in snippets;
                // the helper is disposed once they are taken.
                if (originalMain == null || originalMain.Count == 0)
                {
                    using (ISchemaHelper sh = Utilities.CreateSchemaHelper(t))
                    {
                        originalMain = sh.CodeSnippets;
                    }
                }

                this.ctlMain.ProviderType = t;
            }
			// The main set is always shown, so it always counts.
			tabsVisible++;
                
			
                this.ctlMain.Snippets = originalMain.Clone() as CodeSnippets;

            if (Config.Cfg.MSSQLDiscovered)
            {
                if (originalSqlServer == null)
                {
                    originalSqlServer = Config.Cfg.GetCodeSnippets(DatabaseUtils.DataProviderType.SqlServerNative);
                    if (originalSqlServer == null || originalSqlServer.Count == 0)
                    {
						using (ISchemaHelper sh = Utilities.CreateSchemaHelper(DatabaseUtils.DataProviderType.SqlServerNative))
						{
							originalSqlServer = sh.CodeSnippets;
						}
                    }

                    this.ctlSqlServer.ProviderType = DatabaseUtils.DataProviderType.SqlServerNative;
                }
				tabsVisible++;
                this.ctlSqlServer.Snippets = originalSqlServer.Clone() as CodeSnippets;
            }
            else
            {
                // Setting the field to null makes a later RejectChanges skip this removal, because
                // SafeRemovePage ignores null.
                this.SafeRemovePage(this.pageSqlServer);
                this.pageSqlServer = null;
            }

			if (! Config.Cfg.EnableGenericConnections)
			{
				this.SafeRemovePage(this.pageComposite);
				this.pageComposite = null;
			}
			else
			{
                System.Collections.Generic.List<DriverUtils.DriverInfo> li = DriverUtils.CompositeODBCDrivers;
                // The composite page needs generic connections enabled and at least one composite
                // ODBC driver.
                bool hasData = li != null && li.Count > 0;
                if (hasData)
                {
                    if (originalComposite == null)
                    {
                        originalComposite = Config.Cfg.GetCodeSnippets(DatabaseUtils.DataProviderType.CompositeODBC);
                        if (originalComposite == null || originalComposite.Count == 0)
                        {
                            using (ISchemaHelper sh = Utilities.CreateSchemaHelper(DatabaseUtils.DataProviderType.CompositeODBC))
                            {
                                originalComposite = sh.CodeSnippets;
                            }
                        }

                        this.ctlComposite.ProviderType = DatabaseUtils.DataProviderType.CompositeODBC;
                    }
					tabsVisible++;
                    this.ctlComposite.Snippets = originalComposite.Clone() as CodeSnippets;
                }
                else
                {
                    this.SafeRemovePage(this.pageComposite);
                    this.pageComposite = null;
                }
			}

            // The Visible check stops a repeated RejectChanges from adding another group box.
            // BringToFront makes the box dock last, so it fills the space left by the bottom
            // panel.
            if (tabsVisible == 1 && this.tabControl.Visible)
            {
				GroupBox gb = new GroupBox();
				gb.Parent = this;
				gb.Dock = DockStyle.Fill;
				gb.BringToFront();
				gb.Text = " Code Snippets ";
					ctlMain.Parent = gb;

				this.tabControl.Visible = false;
            }
        }

		/// <summary>
		/// Does nothing for null or for a page that has already been removed.
		/// </summary>
		private void SafeRemovePage(TabPage page)
		{
			if (page != null && this.tabControl.TabPages.Contains(page))
			{
				this.tabControl.TabPages.Remove(page);
			}
		}

		private bool IsModifiedMain
		{
			get {
				// originalMain is always set by the RejectChanges call in the constructor.
				return 0 != originalMain.CompareTo(ctlMain.Snippets);
			}
		}

		private bool IsModifiedSqlServer
		{
			get {
				// The comparison is skipped when SQL Server was not discovered, since
				// originalSqlServer is never loaded then.
				return Config.Cfg.MSSQLDiscovered && 0 != originalSqlServer.CompareTo(ctlSqlServer.Snippets);
			}
		}

        private bool IsModifiedComposite
        {
            get {
                // ctlComposite.Snippets stays null from the designer unless the composite page was
                // loaded, so the comparison runs only when that page is in use.
                return (ctlComposite.Snippets != null) && (0 != originalComposite.CompareTo(ctlComposite.Snippets));
            }
        }

		public bool IsModified
		{
			get {
				return IsModifiedMain || IsModifiedSqlServer || IsModifiedComposite;
			}
		}

		public bool IsValid
		{
			get {
				return true;
			}
		}
		
		public void ShowValidationError()
		{
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The designer's ProviderType values are overwritten by RejectChanges when each set is
        /// first loaded.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCodeSnippets));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.pageMain = new System.Windows.Forms.TabPage();
            this.ctlMain = new Nordemex.MPP.UI.ctlManageCodeSnippets();
            this.pageSqlServer = new System.Windows.Forms.TabPage();
            this.ctlSqlServer = new Nordemex.MPP.UI.ctlManageCodeSnippets();
            this.pageComposite = new System.Windows.Forms.TabPage();
            this.ctlComposite = new Nordemex.MPP.UI.ctlManageCodeSnippets();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.pageMain.SuspendLayout();
            this.pageSqlServer.SuspendLayout();
            this.pageComposite.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.pageMain);
            this.tabControl.Controls.Add(this.pageSqlServer);
            this.tabControl.Controls.Add(this.pageComposite);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(430, 276);
            this.tabControl.TabIndex = 0;
            // 
            // pageMain
            // 
            this.pageMain.Controls.Add(this.ctlMain);
            this.pageMain.Location = new System.Drawing.Point(4, 22);
            this.pageMain.Name = "pageMain";
            this.pageMain.Padding = new System.Windows.Forms.Padding(3);
            this.pageMain.Size = new System.Drawing.Size(422, 250);
            this.pageMain.TabIndex = 0;
            this.pageMain.Text = "{0}";
            this.pageMain.UseVisualStyleBackColor = true;
            // 
            // ctlMain
            // 
            this.ctlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlMain.Location = new System.Drawing.Point(3, 3);
            this.ctlMain.Name = "ctlMain";
            this.ctlMain.ProviderType = Nordemex.MPP.Common.DatabaseUtils.DataProviderType.NetezzaODBC;
            this.ctlMain.Size = new System.Drawing.Size(416, 244);
            this.ctlMain.Snippets = null;
            this.ctlMain.TabIndex = 0;
            // 
            // pageSqlServer
            // 
            this.pageSqlServer.Controls.Add(this.ctlSqlServer);
            this.pageSqlServer.Location = new System.Drawing.Point(4, 22);
            this.pageSqlServer.Name = "pageSqlServer";
            this.pageSqlServer.Padding = new System.Windows.Forms.Padding(3);
            this.pageSqlServer.Size = new System.Drawing.Size(422, 307);
            this.pageSqlServer.TabIndex = 1;
            this.pageSqlServer.Text = "Sql Server";
            this.pageSqlServer.UseVisualStyleBackColor = true;
            // 
            // ctlSqlServer
            // 
            this.ctlSqlServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlSqlServer.Location = new System.Drawing.Point(3, 3);
            this.ctlSqlServer.Name = "ctlSqlServer";
            this.ctlSqlServer.ProviderType = Nordemex.MPP.Common.DatabaseUtils.DataProviderType.NetezzaODBC;
            this.ctlSqlServer.Size = new System.Drawing.Size(416, 301);
            this.ctlSqlServer.Snippets = null;
            this.ctlSqlServer.TabIndex = 0;
            // 
            // pageComposite
            // 
            this.pageComposite.Controls.Add(this.ctlComposite);
            this.pageComposite.Location = new System.Drawing.Point(4, 22);
            this.pageComposite.Name = "pageComposite";
            this.pageComposite.Padding = new System.Windows.Forms.Padding(3);
            this.pageComposite.Size = new System.Drawing.Size(422, 307);
            this.pageComposite.TabIndex = 2;
            this.pageComposite.Text = "Composite";
            this.pageComposite.UseVisualStyleBackColor = true;
            // 
            // ctlComposite
            // 
            this.ctlComposite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlComposite.Location = new System.Drawing.Point(3, 3);
            this.ctlComposite.Name = "ctlComposite";
            this.ctlComposite.ProviderType = Nordemex.MPP.Common.DatabaseUtils.DataProviderType.NetezzaODBC;
            this.ctlComposite.Size = new System.Drawing.Size(416, 301);
            this.ctlComposite.Snippets = null;
            this.ctlComposite.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 276);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 57);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(421, 50);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // ctlCodeSnippets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panel1);
            this.Name = "ctlCodeSnippets";
            this.Size = new System.Drawing.Size(430, 333);
            this.tabControl.ResumeLayout(false);
            this.pageMain.ResumeLayout(false);
            this.pageSqlServer.ResumeLayout(false);
            this.pageComposite.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
