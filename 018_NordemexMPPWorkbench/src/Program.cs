using System;
using System.Configuration;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Licensing;
using Nordemex.MPP.Workbench.CommandLine;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// The program's start. One program serves every engine: the target application and its
    /// registry subkey come from the program's .config file (appSettings TargetApp, AppSubkeyName).
    /// </summary>
    public static partial class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // Both are read by everything that touches the configuration or the registry, so they are
            // set before Config.Cfg (and ConnectionsConfig) is first read.
            BaseConfig.TargetApp = (TargetApplication)Enum.Parse(typeof(TargetApplication), Setting("TargetApp", "ANWB"), true);
            BaseConfig.AppSubkeyName = Setting("AppSubkeyName", "NZ");
            // The licence container reads these once, on first use; no key is made here.
            LicenseContainer.DefaultValidationKey = Setting("LicenseValidationKey", string.Empty);
            LicenseContainer.DefaultEvaluationLicense = Setting("EvaluationLicense", string.Empty);
            LicenseContainer.DefaultServiceName = Setting("LicenseServiceName", string.Empty);
            LicenseContainer.DefaultServiceURL = Setting("LicenseServiceURL", LicenseContainer.DefaultServiceURL);

            // ODBC's schema description, where the runtime lacks its own (stubs/OdbcMetaData).
            OdbcMetaData.OdbcMetaDataResource.Install();
            Engines.Register();
            Config cfg = Config.Cfg;

            if (UnattendedExecution.IsUnattendedRun(args))
            {
                // The licence check: an expired evaluation copy runs nothing unattended.
                using (var run = new UnattendedExecution())
                    return run.Execute(args, LicenseContainer.Instance.IsEvaluation && LicenseContainer.Instance.IsEvaluationExpired
                        ? string.Format("This evaluation copy of the {0} has expired; it runs nothing unattended until it is registered.", BaseConfig.FullAppName)
                        : null);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The licence check: an evaluation copy goes on only through the registration wizard; Cancel ends the program.
            if (!frmRegistration.CheckLicense()) return 0;
            RunMainWindow(args);
            return 0;
        }

        /// <summary>What the start runs after the licence check: the main window, until it closes.</summary>
        internal static void RunMainWindow(string[] args)
        {
            Config cfg = Config.Cfg;
            UsageReporting.Initialize();
            Application.ThreadException += (sender, e) =>
            {
                Log.error(e.Exception);
                RecordFatalException(e.Exception);
                MessageBox.Show(Config.Cfg.MainForm, e.Exception.Message, BaseConfig.FullAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            };

            frmMain main = new frmMain(args);
            cfg.MainForm = main;
            // Polls its queue on a thread of its own and stops when the main window closes.
            Scheduler = Nordemex.MPP.Scheduler.WBScheduler.WorkbenchScheduler.GetInstance(new System.Collections.Generic.Dictionary<string, object>());
            StartRecovery(main);
            Application.Run(main);

            cfg.Save();
            cfg.CloseHistory();
            FinishRecovery();
        }

        /// <summary>Runs queued tasks as jobs in the job monitor: made at the start, or on first use by a main window opened without it.</summary>
        internal static Nordemex.MPP.Scheduler.IScheduler Scheduler
        {
            get { return scheduler ?? (scheduler = Nordemex.MPP.Scheduler.WBScheduler.WorkbenchScheduler.GetInstance(new System.Collections.Generic.Dictionary<string, object>())); }
            private set { scheduler = value; }
        }
        private static Nordemex.MPP.Scheduler.IScheduler scheduler;

        private static string Setting(string name, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[name];
            return value ?? defaultValue;
        }

        // Crash recovery (Program.Recovery.cs).
        static partial void StartRecovery(frmMain main);
        static partial void RecordFatalException(Exception ex);
        static partial void FinishRecovery();
    }
}
