/*
 * Drives the licence check and the registration wizard it opens. WithWizard starts a timer and
 * runs the start or menu action that shows the wizard. One callback then inspects or operates the
 * wizard once before the wizard is cancelled. The tests check the header and disabled option of an
 * expired evaluation, the refusal of a made-up code and of a community request, the Help menu
 * entry, and an unattended run in a separate process that exits with a reason and writes no
 * results.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Licensing;
using Nordemex.MPP.Workbench;
using Xunit;

namespace Nordemex.MPP.Tests.Workbench
{
    /// <summary>The licence check on this machine's evaluation copy, which the licensing stand-in never registers.</summary>
    [Collection("Registry")]
    public class RegistrationTests
    {
        static RegistrationTests()
        {
            TestSettings.Init();
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
        }

        /// <summary>
        /// Searches the whole control tree; Single throws when the name is missing or found more
        /// than once.
        /// </summary>
        static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true).Single();

        /// <summary>Runs show while a timer acts on the wizard it opens, then cancels the wizard.</summary>
        static void WithWizard(Action show, Action<frmRegistration> act)
        {
            Exception error = null;
            bool seen = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var frm = Application.OpenForms.OfType<frmRegistration>().FirstOrDefault();
                if (frm == null)
                {
                    // A start that went past the check: its main window is closed so the test ends.
                    Application.OpenForms.OfType<frmMain>().FirstOrDefault(f => f.Visible)?.Close();
                    return;
                }
                // Stopped first, so a slow callback never gets a second tick.
                timer.Stop();
                seen = true;
                // A failure is kept rather than thrown from the tick, and the wizard is still
                // cancelled; the failure is rethrown after show returns, so the test fails with
                // the callback's message.
                try { act(frm); } catch (Exception ex) { error = ex; }
                frm.CancelButton.PerformClick();
            };
            timer.Start();
            show();
            timer.Dispose();
            // seen stays false when show returned without ever opening the wizard.
            Assert.True(seen, "no registration wizard");
            if (error != null) throw new Exception(error.Message, error);
        }

        [Fact]
        public void StartShowsTheExpiredEvaluationWithContinueDisabledAndCancelEndsIt()
        {
            Form mainForm = BaseConfig.Cfg.MainForm;
            int exit = -1;
            WithWizard(() => exit = Program.Main(new string[0]), frm =>
            {
                Assert.Contains("has already expired", Find<Label>(frm, "lblHeader").Text);
                Assert.False(Find<RadioButton>(frm, "rbtnContinueEval").Enabled);
            });
            // Program.Main returns 0 after the wizard is cancelled, and the unchanged Cfg.MainForm
            // shows that no main window was set up.
            Assert.Equal(0, exit);
            Assert.Same(mainForm, BaseConfig.Cfg.MainForm);
        }

        [Fact]
        public void MadeUpCodeAndCommunityRegistrationAreRefusedAndTheStartDoesNotGoOn()
        {
            // Starts as true, so the assertion proves that CheckLicense itself returned false.
            bool goesOn = true;
            WithWizard(() => goesOn = frmRegistration.CheckLicense(), frm =>
            {
                Find<RadioButton>(frm, "rbtnEnterCode").Checked = true;
                // The first Accept moves from the choice page to the code page; the second submits
                // the code.
                frm.AcceptButton.PerformClick();
                Find<TextBox>(frm, "txtCode").Text = "MADE-UP-1234-5678";
                frm.AcceptButton.PerformClick();
                Assert.Contains("not valid", Find<Label>(frm, "lblMessage").Text);
                Assert.True(frm.Visible);
                // No licence service runs here: the setting points the client at this machine, where the call fails
                Find<Button>(frm, "btnBack").PerformClick();
                Find<RadioButton>(frm, "rbtnRequestCE").Checked = true;
                frm.AcceptButton.PerformClick();
                Find<TextBox>(frm, "txtFirstName").Text = "Eval"; Find<TextBox>(frm, "txtLastName").Text = "User"; Find<TextBox>(frm, "txtEmail").Text = "eval.user@example.com";
                Assert.StartsWith("http://127.0.0.1:", LicenseContainer.Instance.ServiceURL);
                frm.AcceptButton.PerformClick();
                Assert.Contains("licence service could not register", Find<Label>(frm, "lblMessage").Text);
                Assert.True(frm.Visible);
            });
            Assert.False(goesOn);
            // After both refusals the copy is still an evaluation.
            Assert.True(LicenseContainer.Instance.IsEvaluation);
        }

        [Fact]
        public void HelpRegisterOpensTheWizard()
        {
            using (var main = new frmMain())
            {
                var item = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "&Help")
                    .DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "mnuRegister");
                WithWizard(item.PerformClick, frm => Assert.False(Find<RadioButton>(frm, "rbtnContinueEval").Enabled));
            }
        }

        [Fact]
        public void UnattendedRunOfTheProgramIsRefusedWithTheReason()
        {
            // A fresh folder serves as the working directory, where the relative out.txt and
            // err.txt are written.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nmwb" + Guid.NewGuid().ToString("N"))).FullName;
            string exe = typeof(Program).Assembly.Location;
            // Runs the program's assembly under mono in its own process, so its real start,
            // licence check included, decides the outcome.
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" --unattended --action exec --connstr \"" + TestSettings.PgCs + "\" --sql \"select 1 as a\" --stdout out.txt --stderr err.txt")
            { UseShellExecute = false, WorkingDirectory = dir };
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
                Assert.NotEqual(0, p.ExitCode);
            }
            Assert.Contains("has expired", File.ReadAllText(Path.Combine(dir, "err.txt")));
            // out.txt exists but is empty: the refusal comes before any query result.
            Assert.Equal(string.Empty, File.ReadAllText(Path.Combine(dir, "out.txt")));
        }
    }
}
