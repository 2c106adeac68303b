/*
 * A plug-in for a host workbench that adds a Facebook "Get Access Token" toolbar button and an
 * About menu entry, both built lazily the first time the host asks for them with the Facebook
 * provider type. Every live plug-in is kept in a static list, so a token renewal started from any
 * one of them is broadcast to all of them through their PerformAction event. Renewal shows a logon
 * dialog on the main form's thread and returns a connection string built from the logon result.
 * Dispose removes the instance from the list and disposes its menu and toolbar items.
 */
using System;
using System.Web;
using Nordemex.MPP.Common;
using System.Windows.Forms;
using static Nordemex.MPP.Common.DatabaseUtils;
using Nordemex.MPP.Common.Extensibility;
using System.Collections.Generic;
using Nordemex.MPP.SocialMedia.Properties;
using Nordemex.MPP.SocialMedia.UI.Frm;
using static Nordemex.MPP.Common.Utilities;
using System.Text;

namespace Nordemex.MPP.SocialMedia.FB
{
    public class FBQAPlugin : IQAExtension3
    {
        /// <summary>
        /// Lets DoRenewAccessToken be passed to Control.Invoke so it runs on the main form's
        /// thread; its string result comes back as an object.
        /// </summary>
        private delegate string RenewAccessDelegate();

        public event ContextRequiredDelegate ContextRequired;
        public event ActionRequiredDelegate PerformAction;

        #region attributes

        /// <summary>
        /// Shared registry of live plug-ins, guarded by locking the list itself; each instance in
        /// it receives the connection change raised after a renewal.
        /// </summary>
        static List<FBQAPlugin> instances = new List<FBQAPlugin>();

        ToolStripMenuItem mnuAbout = new ToolStripMenuItem("&About...");

        List<ToolStripItem> mainMenus = new List<ToolStripItem>();

        /// <summary>
        /// Created with each instance, but its tooltip, style, name and click handler are set only
        /// when GetToolbarItems first fills the list.
        /// </summary>
        ToolStripButton btnGetAccessToken = new ToolStripButton("Get Access Token", Resources.FB);

        List<ToolStripItem> toolbarItems = new List<ToolStripItem>();
        #endregion

        #region constructor
        public FBQAPlugin()
        {
            lock (instances)
            {
                instances.Add(this);
            }
        }
        #endregion

        #region IQAExtension3 Members
        public bool VisibleInOptions
        {
            get
            {
                return false;
            }
        }

        public bool SaveConfigToRegistry
        {
            get { return false; }
        }

        public string TitleAbbreviation
        {
            get { return "Facebook"; }
        }

        /// <summary>
        /// Returning null here and in the next two methods adds no context menu items.
        /// </summary>
        public List<MenuItem> GetContextMenusForObject(NodeTag selectedObject, 
            ContextRequiredEventArgs context)
        {
            return null;
        }

        public List<ToolStripItem> GetContextMenusForResultSet(Control grid, 
            ContextRequiredEventArgs context)
        {
            return null;
        }

        public List<ToolStripItem> GetContextMenusForQueryEditor(Control editor, 
            ContextRequiredEventArgs context)
        {
            return null;
        }

        /// <summary>
        /// The Count == 0 check fills the list once and attaches the click handler once. A
        /// non-Facebook call made before that gets an empty list, while any call made after it gets
        /// the filled list whatever the provider.
        /// </summary>
        public List<ToolStripItem> GetToolbarItems(DataProviderType providerType)
        {
            if (providerType == DataProviderType.Facebook && toolbarItems.Count == 0)
            {
                btnGetAccessToken.ToolTipText = "Get or Modify Facebook Access Token";
                btnGetAccessToken.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                btnGetAccessToken.Name = "btnGetAccessToken";

                toolbarItems.AddRange(
                    new ToolStripItem[] {btnGetAccessToken});

                btnGetAccessToken.Click += new System.EventHandler(this.btnGetAccessToken_Click);
            }
            return toolbarItems;
        }

        /// <summary>
        /// Same build-once pattern as GetToolbarItems, holding only the About item.
        /// </summary>
        public List<ToolStripItem> GetMainMenus(DataProviderType providerType)
        {
            if (providerType == DataProviderType.Facebook && mainMenus.Count == 0)
            {
                mainMenus.AddRange(new ToolStripItem[] {mnuAbout});

                mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            }
            return mainMenus;
        }
        #endregion

        #region IQAExtension2 Members
        public void CheckControls(DataProviderType providerType, 
            DBNodeTag selectedDB, NodeTag selectedObject)
        {
        }
        #endregion

        #region IQAExtension Members
        public bool HasOptionsDialog
        {
            get { return false; }
        }

        public void ShowOptionsDialog(IWin32Window owner)
        {
            
        }

        public string Title
        {
            get { return "Facebook (FQL)"; }
        }

        public string Description
        {
            get { return "This extension provides access to the Facebook API via FQL"; }
        }

        public string Copyright
        {
            // The end year is read from today's date each time the property is used.
            get { return string.Format("(c) 2012-{0} Nordemex LLC (http://www.nordemex.example)",DateTime.Today.Year); }
        }

        public void ShowInfo(IWin32Window owner)
        {
            MessageBox.Show(owner, string.Format("{0} Nordemex Workbench Plug-in\r\n{1}", Title, Copyright), string.Format("About {0}", Title), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void Invoke(string connectionString, Form sender, 
            Form mainForm, DBNodeTag selectedDB, 
            NodeTag selectedObject)
        {

        }
        #endregion

        #region private functions

        /// <summary>
        /// Depth-first disposal: drop-down children are visited from the last index down to zero
        /// and disposed before their parent.
        /// </summary>
        private void DisposeToolItems(ToolStripItem parent)
        {
            if (parent != null && parent is ToolStripDropDownItem)
            {
                for (int i = (parent as ToolStripDropDownItem).DropDownItems.Count - 1; i >= 0; i--)
                {
                    ToolStripItem item = (parent as ToolStripDropDownItem).DropDownItems[i];
                    DisposeToolItems(item);
                }
            }
            parent.Dispose();
        }

        /// <summary>
        /// Leaving the registry first stops this instance from receiving later renewal broadcasts
        /// before its items are disposed.
        /// </summary>
        public void Dispose()
        {
            lock (instances)
            {
                try
                {
                    instances.Remove(this);
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                }
            }

            if (mainMenus != null)
            {
                foreach (ToolStripItem item in mainMenus)
                {
                    DisposeToolItems(item);
                }
            }
            if (toolbarItems != null)
            {
                foreach (ToolStripItem item in toolbarItems)
                {
                    DisposeToolItems(item);
                }
            }
        }

        #endregion

        /// <summary>
        /// Raises PerformAction only when a handler is attached; DoRenewAccessToken calls it on
        /// every registered instance.
        /// </summary>
        internal void OnActionRequired(ActionRequiredEventArgs e)
        {
            if (PerformAction != null)
                PerformAction(this, e);
        }

        #region event handlers

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            ShowInfo(BaseConfig.Cfg.MainForm);
        }

        /// <summary>
        /// The returned string is discarded here; other plug-ins learn about the new token from the
        /// broadcast that DoRenewAccessToken raises.
        /// </summary>
        private void btnGetAccessToken_Click(object sender, System.EventArgs e)
        {
            string newConnectionString = string.Empty;
            RenewAccessToken(out newConnectionString);
        }
        #endregion

        /// <summary>
        /// Control.Invoke runs the delegate synchronously on the main form's thread, so the caller
        /// blocks until the dialog closes. The boxed result is cast back to string, which is empty
        /// if the dialog was not confirmed.
        /// </summary>
        public static void RenewAccessToken(out string newConnectionString)
        {
            newConnectionString = 
                (string)BaseConfig.Cfg.MainForm.Invoke((Delegate) new RenewAccessDelegate(DoRenewAccessToken));
        }

        /// <summary>
        /// retVal stays empty unless the logon dialog returns OK.
        /// </summary>
        private static string DoRenewAccessToken()
        {
            string retVal = string.Empty;
            using (frmFBLogon logon = new frmFBLogon(/*AccessToken*/ true))
            {
                if (logon.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
                {
                    // The lock is held during the broadcast, so a constructor or Dispose on
                    // another thread waits until the loop over instances has finished.
                    lock (instances)
                    {
                        string newUserID = logon.UserID;

                        Dictionary<string, string> userData = new Dictionary<string, string>();
                        // The logon cookies are flattened into a single string, with "=" and ";"
                        // passed as separators.
                        string cookies = StringUtils.DictionaryToString(logon.Cookies, "=", ";");

                        userData["cookies"] = cookies;

                        userData["accesstoken"] = logon.AccessToken;

                        // Carries the new user ID plus the cookies and access token in userData;
                        // the first and third arguments are empty strings.
                        ChangeConnectionStringEventArgs newConnectionStringEventArgs = new ChangeConnectionStringEventArgs(string.Empty, newUserID, string.Empty, userData);

                        foreach (FBQAPlugin plugin in instances)
                        {
                            plugin.OnActionRequired(newConnectionStringEventArgs);
                        }

                        StringBuilder sb = new StringBuilder();
                        // The returned connection string is built from the same user ID and token,
                        // but it takes the cookie dictionary itself rather than the flattened
                        // string.
                        ConnectionInfo.CreateConnectionStringFacebook(sb, newUserID, logon.AccessToken, logon.Cookies);
                        retVal = sb.ToString();
                    }
                }
            }

            return retVal;
        }
    }
}
