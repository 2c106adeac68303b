using System;
using Nordemex.MPP.Common;

// The program's settings (BaseConfig.Cfg, TargetApp) are process-wide, as in the program: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Nordemex.MPP.Tests
{
    /// <summary>The program's Config in small: a BaseConfig subclass that reads the registry when built.</summary>
    public class TestConfig : BaseConfig { }

    /// <summary>Shared test settings: server connection strings and the start-up values the program sets before its config.</summary>
    public static class TestSettings
    {
        public static readonly string PgCs = Environment.GetEnvironmentVariable("PG_TEST_CS")
            ?? "Host=127.0.0.1;Port=5432;Username=nmtest;Password=nmtest;Database=nmtest";
        public static readonly string MySqlCs = Environment.GetEnvironmentVariable("MYSQL_TEST_CS")
            ?? "Address=127.0.0.1;Port=3306;User Id=nmtest;Password=nmtest;Database=nmtest";
        // The stand-in engines (tests/services/start.sh): PostgreSQL clusters of their own, each engine's catalog in every database
        public static readonly string GpCs = Environment.GetEnvironmentVariable("GP_TEST_CS")
            ?? "Host=127.0.0.1;Port=5433;Username=nmtest;Password=nmtest;Database=gpstandin";
        public static readonly string PaCs = Environment.GetEnvironmentVariable("PA_TEST_CS")
            ?? "Host=127.0.0.1;Port=5439;Username=nmtest;Password=nmtest;Database=pastandin";
        public static readonly string NzCs = Environment.GetEnvironmentVariable("NZ_TEST_CS")
            ?? "Driver={NetezzaSQL};server=127.0.0.1;port=5481;UserName=nmtest;Password=nmtest;Database=NZSYSTEM";

        static TestSettings()
        {
            // As the program's start-up does: target and registry root first, then the config (BaseConfig.Cfg).
            BaseConfig.TargetApp = TargetApplication.ANWB;
            BaseConfig.AppSubkeyName = "NMTests";
            LicenseContainer.DefaultEvaluationLicense = "EVAL-CODE";
            // As the program's .config: no licence service runs, the client's calls go to this machine
            LicenseContainer.DefaultServiceURL = "http://127.0.0.1:18732/WorkbenchLicenseService/{0}.asmx";
            // The workbench's own configuration, as the program makes it (windows of 018 read Config.Cfg)
            if (BaseConfig.Cfg == null) { var cfg = Nordemex.MPP.Workbench.Config.Cfg; }
            // The workbench as the running program (its entry assembly, which its stage checks and crash recovery's
            // store read); the start refuses this evaluation copy's unattended run, so nothing else runs
            RunProgram("--unattended");
            // Crash recovery as the start runs it (the windows register with it), finished when the process ends; what a
            // killed earlier run left is reopened where the start's recovery runs (Program.RunMainWindow)
            Nordemex.MPP.Workbench.RecoveryManager.Initialize();
            // (the test runner's domain is unloaded before the process ends, and raises no ProcessExit)
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Nordemex.MPP.Workbench.RecoveryManager.Done();
        }

        /// <summary>Runs the static set-up once; call before code that reads BaseConfig.</summary>
        public static void Init() { }

        /// <summary>The program's Main run in this process with a command line, as from a shell: the workbench is then
        /// the entry assembly, as when it runs (its ClickOnce and stage checks read it). Gives Main's exit code.</summary>
        public static int RunProgram(params string[] args)
        {
            return AppDomain.CurrentDomain.ExecuteAssemblyByName(typeof(Nordemex.MPP.Workbench.Program).Assembly.FullName, args);
        }
    }
}
