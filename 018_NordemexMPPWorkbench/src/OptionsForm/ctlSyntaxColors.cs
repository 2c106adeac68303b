/*
 * Edits syntax highlighting fonts and colors in a property grid bound to a private copy of the
 * configured settings. A sample SQL editor repaints after each change. AcceptChanges writes the
 * copy back to Config only when it differs, and then flags the change.
 */
using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench.OptionsForm
{
    public partial class ctlSyntaxColors : UserControl, IOptionsControl
    {
        /// <summary>
        /// Copy of Config.Cfg.HiliteSettings. The property grid edits this object, not the
        /// configured one.
        /// </summary>
        private SyntaxHiliteSettings settings;
        private Control edtSample;

        public ctlSyntaxColors()
        {
            InitializeComponent();
            edtSample = SQLEditor.CreateSQLEditControl("edtSample", null, null, null);
            edtSample.Parent = gbxMain;
            edtSample.Dock = DockStyle.Fill;
            // Bringing the editor to the front makes it dock last, so Fill takes the space left
            // below the grid docked at the top.
            edtSample.BringToFront();
            SQLEditor.SetText(edtSample, "/* a sample statement */\r\n" +
                "select count(*) from customer\r\n" +
                "where cast(email as nvarchar(50)) like 'user@mail.example'\r\n" +
                "  and ref_date == $date");

            settings = new SyntaxHiliteSettings();
            Config.Cfg.HiliteSettings.CopyTo(settings);
            grdProps.SelectedObject = settings;
            grdProps.PropertyValueChanged += new PropertyValueChangedEventHandler(grdProps_PropertyValueChanged);
            Config.Cfg.TabsSettingsChanged = false;
        }

        private void UpdateAppearance()
        {
            SQLEditor.SetColors(edtSample, settings);
        }

        #region EventHandlers

        private void grdProps_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Reapplies the whole edited settings object to the sample editor after each property
            // change.
            UpdateAppearance();
        }

        #endregion

        #region IOptionsControl

        public bool AcceptChanges()
        {
            if (IsModified)
            {
                settings.CopyTo(Config.Cfg.HiliteSettings);
                Config.Cfg.HiliteSettingsChanged = true;
            }

            return true;
        }

        public void RejectChanges()
        {
        }

        public bool IsModified
        {
            // Any difference between the copy and the configured settings means there are changes
            // to accept.
            get { return !settings.Equals(Config.Cfg.HiliteSettings); }
        }

        public bool IsValid
        {
            get { return true; }
        }

        public void ShowValidationError()
        {
        }
        #endregion

        #region IDisposable
        public new void Dispose()
        {
            if (settings != null)
            {
                // Releases the working copy. Setting it to null stops a second Dispose call from
                // disposing it again.
                settings.Dispose();
                settings = null;
            }

            base.Dispose();
        }
        #endregion
    }
}
