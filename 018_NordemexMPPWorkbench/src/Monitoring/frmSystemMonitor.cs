/*
 * Shows the output of several system monitors (top, df and, for some data providers, a Greenplum
 * state monitor) for a database host, fetched over SSH on a background thread. The constructor
 * reads the host from the connection string and builds one entry per monitor. When the form is
 * shown, a worker thread starts. Once a second it checks whether nextRefreshTime has passed; if
 * so, it obtains credentials and opens one SSH connection that it keeps for later refreshes,
 * refreshes every entry, and marshals all UI work through Invoke. The UI handlers steer the worker
 * only by rewriting nextRefreshTime and autoCheckInterval, and closing the form aborts the thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Greenplum.Monitoring;
using Nordemex.MPP.Net;
using Nordemex.MPP.Net.Monitoring;
using Nordemex.MPP.Workbench.Properties;


namespace Nordemex.MPP.Workbench.Monitoring
{
    public partial class frmSystemMonitor : Form
    {
        #region MonitorComboEntry

        /// <summary>
        /// Pairs a monitor with the text of its last refresh; ToString supplies the title that the
        /// sorted combo box displays.
        /// </summary>
        private class MonitorComboEntry
        {
            public ISysMonitor monitor;

            /// <summary>
            /// Holds either the monitor's output or its LastError, and IsErrorContent tells which;
            /// it starts empty, so selecting a monitor that was never refreshed clears the output
            /// box.
            /// </summary>
            public string Content { get; set; }
            public bool IsErrorContent { get; set; }

            public MonitorComboEntry( ISysMonitor monitor )
            {
                this.monitor = monitor;
                this.Content = string.Empty;
            }

            public override string ToString()
            {
                if( monitor != null )
                    return monitor.Title;
                return string.Empty;
            }
        }
        #endregion

        private bool rememberPassword = false;
        private List<MonitorComboEntry> comboItems = new List<MonitorComboEntry>();
        private string connectionString = string.Empty;
        private string server = string.Empty;
        private string userID = string.Empty;
        private string password = string.Empty;
        /// <summary>
        /// Worker running ExecuteThreadProc, started in frmSystemMonitor_Shown and aborted in
        /// frmSystemMonitor_FormClosing.
        /// </summary>
        private System.Threading.Thread thread;
        /// <summary>
        /// Lets only the first credential request skip the login dialog when a remembered password
        /// is stored for the host.
        /// </summary>
        private bool isFirstCallForCreds = true;
        private DateTime lastRefreshTime = DateTime.MinValue;
        /// <summary>
        /// Shared by the UI handlers and the worker, which refreshes once DateTime.Now reaches this
        /// value; MinValue forces a refresh on the next poll, and MaxValue means none until the
        /// Refresh button is clicked.
        /// </summary>
        private DateTime nextRefreshTime = DateTime.MinValue;
        /// <summary>
        /// Seconds between automatic refreshes; any value not above zero means manual refresh only.
        /// </summary>
        private int autoCheckInterval = -1;
        private VersionInfo version;

        public frmSystemMonitor( string connectionString, VersionInfo version )
        {
            this.InitializeComponent();
            this.version = version;

            this.connectionString = connectionString;
            server = DatabaseUtils.GetConnectionStringHost( connectionString );
            string uid = DatabaseUtils.GetConnectionStringUserID( connectionString );
            string pwd = DatabaseUtils.GetConnectionStringPassword( connectionString );

            // The designer caption contains a {0} placeholder, which is filled with the host name.
            this.Text = string.Format( this.Text, server );

            SSHConnectionInfo si = ConnectionsConfig.Cfg.GetSSHConnectionInfo( server );
            if( si != null )
            {
                userID = si.UserID;
                password = si.Password;
                rememberPassword = si.RememberPassword;
            }

            si = ConnectionsConfig.Cfg.GetSSHConnectionInfo( server );

            ISysMonitor mon = new CmdTop();
            MonitorComboEntry itm = new MonitorComboEntry( mon );
            this.cbxMonitors.Items.Add( itm );

            mon = new CmdDF();
            itm = new MonitorComboEntry( mon );
            this.cbxMonitors.Items.Add( itm );

            DatabaseUtils.DataProviderType dataType = DatabaseUtils.GetDataProviderType( connectionString );
            if( dataType == DatabaseUtils.DataProviderType.NetezzaODBC || dataType == DatabaseUtils.DataProviderType.NetezzaOleDb )
            {
                AddNZStats( uid, pwd );
            }
            else if( dataType == DatabaseUtils.DataProviderType.PostgreSQLNative ||  dataType == DatabaseUtils.DataProviderType.ParAccelODBC || dataType == DatabaseUtils.DataProviderType.ParAccelNative || dataType == DatabaseUtils.DataProviderType.GreenplumODBC || dataType == DatabaseUtils.DataProviderType.GreenplumOleDb || dataType == DatabaseUtils.DataProviderType.GreenplumNative )
            {
                mon = new CmdGpState( version );
                itm = new MonitorComboEntry( mon );
                this.cbxMonitors.Items.Add( itm );
            }

            // Setting these indexes raises both SelectedIndexChanged handlers; index 0 of the
            // auto-refresh list sets nextRefreshTime to MaxValue, so the next line resets it to
            // Now to make the worker refresh as soon as it starts.
            this.cbxMonitors.SelectedIndex = 0;
            this.cbxAutoRefresh.SelectedIndex = 0;
            this.nextRefreshTime = DateTime.Now;

            // Copies the entries in their sorted display order, so the worker iterates a plain
            // list instead of the control's Items collection.
            foreach( MonitorComboEntry entry in this.cbxMonitors.Items )
                this.comboItems.Add( entry );
        }

        // 008's CmdNZStats (frmSystemMonitor.Netezza.cs, in the build once 008's Monitoring builds).
        partial void AddNZStats( string uid, string pwd );

        #region Form Events

        /// <summary>
        /// The worker catches the abort and closes its SSH connection in its own finally block; an
        /// exception from Abort is only logged and closing goes on.
        /// </summary>
        private void frmSystemMonitor_FormClosing( object sender, FormClosingEventArgs e )
        {
            // try to close thread
            if( thread != null )
                try
                {
                    thread.Abort();
                }
                catch( Exception ex )
                {
                    Log.error( ex );
                }
        }

        /// <summary>
        /// toolStrip1 is hidden and its items are shown merged into the main window's tool strip
        /// only while this form is active.
        /// </summary>
        private void frmSystemMonitor_Activated( object sender, EventArgs e )
        {
            ToolStripManager.Merge( this.toolStrip1, "toolStripApplicationMain" );
        }

        private void frmSystemMonitor_Deactivate( object sender, EventArgs e )
        {
            ToolStripManager.RevertMerge( "toolStripApplicationMain" );
        }

        #endregion


        /// <summary>
        /// Returns the stored SSH entry for the host; when none exists, it creates one from the
        /// current fields and registers it under the lower-cased host name.
        /// </summary>
        private SSHConnectionInfo ConnectionInfo
        {
            get
            {
                SSHConnectionInfo result = ConnectionsConfig.Cfg.GetSSHConnectionInfo( server );
                if( result == null )
                {
                    result = new SSHConnectionInfo( userID, password, rememberPassword );
                    ConnectionsConfig.Cfg.SSHConnections[ server.ToLower() ] = result;
                }

                return result;
            }
        }

        /// <summary>
        /// Starting the worker only once the form is shown means the window handle already exists
        /// for the worker's Invoke calls.
        /// </summary>
        private void frmSystemMonitor_Shown( object sender, EventArgs e )
        {
            System.Threading.ThreadStart threadStart = new System.Threading.ThreadStart( ExecuteThreadProc );
            thread = new System.Threading.Thread( threadStart );
            thread.Start();
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. A stored remembered password lets the first call
        /// succeed without a dialog, using the values loaded in the constructor. Otherwise the
        /// login dialog is shown prefilled, and on OK the values go into the fields and the stored
        /// entry and the config is saved. Cancel returns false; the worker then just reschedules,
        /// so in manual mode nothing happens until Refresh is clicked.
        /// </summary>
        private bool GetCredentials()
        {
            bool result = false;
            if( isFirstCallForCreds )
            {
                isFirstCallForCreds = false;
                SSHConnectionInfo si = ConnectionsConfig.Cfg.GetSSHConnectionInfo( server );
                if( si != null && si.RememberPassword )
                    result = true;
            }
            if( !result )
            {
                using( frmSSHLogin frm = new frmSSHLogin( server, userID, password, rememberPassword ) )
                {
                    result = ( frm.ShowDialog( this ) == DialogResult.OK );
                    if( result )
                    {
                        userID = frm.UserID;
                        password = frm.Password;
                        rememberPassword = frm.RememberPassword;

                        SSHConnectionInfo si = ConnectionInfo;
                        si.UserID = userID;
                        si.Password = password;
                        si.RememberPassword = rememberPassword;
                        ConnectionsConfig.Cfg.Save();
                    }
                }
            }
            return result;
        }

        private delegate void BeginRefreshDelegate();

        /// <summary>
        /// Stops the countdown timer while a refresh runs, so its tick cannot show the hidden label
        /// again.
        /// </summary>
        private void BeginRefresh()
        {
            this.tmrUpdateLabel.Enabled = false;
            this.btnRefresh.Enabled = false;
            this.lblAutoRefresh.Enabled = false;
            this.lblNextRefreshIn.Visible = false;
        }

        private delegate void EndRefreshDelegate();

        /// <summary>
        /// The Refresh button is enabled only in manual mode (index 0); the restarted timer shows
        /// the countdown label again on its next tick.
        /// </summary>
        private void EndRefresh()
        {
            this.btnRefresh.Enabled = this.cbxAutoRefresh.SelectedIndex == 0;
            this.lblAutoRefresh.Enabled = true;
            this.tmrUpdateLabel.Enabled = true;
        }

        private delegate void SetStatusDelegate( string status );

        private void SetStatus( string status )
        {
            this.lblStatus.Text = status;
        }

        private delegate void UpdateContentDelegate( MonitorComboEntry entry );

        /// <summary>
        /// Only the selected entry is written to the output box; the others keep their text until
        /// cbxMonitors_SelectedIndexChanged shows them.
        /// </summary>
        private void UpdateContent( MonitorComboEntry entry )
        {
            if( this.cbxMonitors.SelectedItem == entry )
            {
                this.edtOutput.Text = entry.Content;
            }
        }

        private delegate void RefreshInfoDelegate( object sshConnection );

        /// <summary>
        /// Runs on the worker thread with one shared connection. A null or empty result counts as a
        /// failure, and the monitor's LastError is shown instead. Each entry is pushed to the UI as
        /// soon as it finishes, and an exception from RefreshData propagates to ExecuteThreadProc,
        /// which then drops the connection.
        /// </summary>
        private void RefreshInfo( object sshConnection )
        {
            string s;

            foreach( MonitorComboEntry entry in this.comboItems )
            {
                s = entry.monitor.RefreshData( sshConnection );
                if( !string.IsNullOrEmpty( s ) )
                {
                    entry.Content = s;
                    entry.IsErrorContent = false;
                }
                else
                {
                    entry.Content = entry.monitor.LastError;
                    entry.IsErrorContent = true;
                }

                this.Invoke( new UpdateContentDelegate( UpdateContent ), entry );
            }
        }

        private delegate bool GetCredentialsDelegate();

        #region Thread Proc

        /// <summary>
        /// Polls once a second. For example, with a 60-second interval and a refresh ending at
        /// 10:00:00, nextRefreshTime becomes 10:01:00 and the refresh starts at most about a second
        /// later.
        /// </summary>
        public void ExecuteThreadProc()
        {
            object sshConnection = null;
            try
            {
                bool postponeRefreshDelayed = false;
                while( true )
                {
                    if( DateTime.Now >= this.nextRefreshTime )
                        try
                        {
                            this.Invoke( new SetStatusDelegate( SetStatus ), "Obtaining credentials..." );
                            bool gotCredentials = false;
                            // Credentials are asked for only while no connection is open, so a
                            // kept connection refreshes without a dialog.
                            if( sshConnection == null )
                            {
                                gotCredentials = (bool)this.Invoke( new GetCredentialsDelegate( GetCredentials ) );
                            }
                            else
                                gotCredentials = true;
                            if( gotCredentials )
                            {
                                this.Invoke( new BeginRefreshDelegate( BeginRefresh ) );
                                try
                                {
                                    this.Invoke( new SetStatusDelegate( SetStatus ), "Connecting..." );
                                    if( sshConnection == null )
                                    {
                                        // Opened once and reused across refreshes; only an
                                        // exception closes and clears it, after which the next
                                        // cycle asks for credentials again, now always through the
                                        // dialog.
                                        sshConnection = NetUtils.OpenSshConnection( server, userID, password,
                                           false );
                                    }
                                    // A null connection gives no refresh and no error, and the
                                    // status just returns to Ready.
                                    if( sshConnection != null )
                                    {
                                        this.Invoke( new SetStatusDelegate( SetStatus ), "Refreshing..." );
                                        this.RefreshInfo( sshConnection );
                                        postponeRefreshDelayed = false;
                                    }
                                }
                                finally
                                {
                                    // we'll not close connection between refreshes
                                    this.Invoke( new BeginRefreshDelegate( EndRefresh ) );
                                }
                            }
                        }
                        catch( Exception ex )
                        {
                            // Dropping the connection forces a reconnect next cycle;
                            // postponeRefreshDelayed keeps the error text from being overwritten
                            // by Ready below.
                            Log.error( ex );
                            NetUtils.CloseSshConnection( sshConnection );
                            sshConnection = null;
                            try
                            {
                                this.Invoke( new SetStatusDelegate( SetStatus ), string.Format( "ERROR: {0}", ex.Message ) );
                            }
                            catch
                            {
                            }
                            postponeRefreshDelayed = true;
                        }
                        finally
                        {
                            // Schedules the next run from the end of this attempt, even after a
                            // failure or a cancelled login; in manual mode this sets MaxValue, and
                            // only btnRefresh_Click brings it back.
                            this.lastRefreshTime = DateTime.Now;
                            if( this.autoCheckInterval > 0 )
                                this.nextRefreshTime = this.lastRefreshTime.AddSeconds( this.autoCheckInterval );
                            else
                                this.nextRefreshTime = DateTime.MaxValue;

                            if( postponeRefreshDelayed == false )
                            {
                                try
                                {
                                    this.Invoke( new SetStatusDelegate( SetStatus ), "Ready" );
                                }
                                catch
                                {
                                }
                            }
                        }
                    System.Threading.Thread.Sleep( 1000 );
                }
            }
            catch( System.Threading.ThreadAbortException )
            {
                // ResetAbort lets the method finish normally, so the finally block still closes
                // the connection.
                System.Threading.Thread.ResetAbort();
                Log.trace( "System monitoring thread aborted by the user." );
            }
            finally
            {
                NetUtils.CloseSshConnection( sshConnection );
            }
        }

        #endregion

        private void cbxMonitors_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Only shows the stored text of the newly selected entry; it does not trigger a
            // refresh.
            this.edtOutput.Text = ( this.cbxMonitors.SelectedItem as MonitorComboEntry ).Content;
        }

        private void cbxAutoRefresh_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Maps list positions to seconds: 1→30, 2→60, 3→120, 4→180, 5→300, 6→600; index 0 and
            // anything else mean manual only.
            switch( this.cbxAutoRefresh.SelectedIndex )
            {
                case 1:
                    this.autoCheckInterval = 30;
                    break;
                case 2:
                    this.autoCheckInterval = 60;
                    break;
                case 3:
                    this.autoCheckInterval = 120;
                    break;
                case 4:
                    this.autoCheckInterval = 180;
                    break;
                case 5:
                    this.autoCheckInterval = 300;
                    break;
                case 6:
                    this.autoCheckInterval = 600;
                    break;
                default:
                    this.autoCheckInterval = -1;
                    break;
            }

            // Reschedules from the last refresh. For example, a refresh at 10:00:00 followed by
            // choosing "2 min" gives 10:02:00, and if that time has already passed the worker
            // refreshes on its next poll; before any refresh, lastRefreshTime is MinValue, so the
            // refresh is immediate.
            if( this.autoCheckInterval > 0 )
                this.nextRefreshTime = this.lastRefreshTime.AddSeconds( this.autoCheckInterval );
            else
                this.nextRefreshTime = DateTime.MaxValue;
        }

        private void btnRefresh_Click( object sender, EventArgs e )
        {
            // MinValue makes the worker's time check pass on its next poll, within about a second.
            this.nextRefreshTime = DateTime.MinValue;
        }

        private void tmrUpdateLabel_Tick( object sender, EventArgs e )
        {
            // Ticks every 500 ms. Remaining time is rounded and floored at zero: 95.4 s rounds to
            // 95, which is above 59, so it shows "1 m 35 s" from the TimeSpan parts; 42.6 s shows
            // "43 s".
            if( this.autoCheckInterval > 0 )
            {
                TimeSpan ts = this.nextRefreshTime - DateTime.Now;
                long seconds = Convert.ToInt64( Math.Round( ts.TotalSeconds ) );
                if( seconds < 0 )
                    seconds = 0;
                if( seconds > 59 )
                    this.lblNextRefreshIn.Text = string.Format( "Automatic refresh in {0} m {1} s.", ts.Minutes, ts.Seconds );
                else
                    this.lblNextRefreshIn.Text = string.Format( "Automatic refresh in {0} s.", seconds );
            }
            else
                this.lblNextRefreshIn.Text = "Automatic refresh is OFF";

            // Shows the label again after BeginRefresh hid it.
            if( this.lblNextRefreshIn.Visible == false )
                this.lblNextRefreshIn.Visible = true;
        }
    }
}
