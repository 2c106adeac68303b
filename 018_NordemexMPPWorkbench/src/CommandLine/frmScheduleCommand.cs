/*
 * Lets the user build one command of the unattended command line, save it as a file and optionally
 * schedule it. Picking a command kind replaces the editor on the Command tab, and the Notification
 * tab's ctlGeneral is loaded from that editor's command. The file and password boxes drive a
 * preview built from CommandFileTask.Arguments. Saving validates the editor, then the notification
 * settings, copies those settings into the command and writes the file. Scheduling validates the
 * schedule options first, then saves, and only after a successful save adds a CommandFileTask to
 * the scheduler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Scheduler;

namespace Nordemex.MPP.Workbench.CommandLine
{
    /// <summary>
    /// Builds a command of the unattended command line: the command's editor (UnattendedExecution.CreateEditor) and
    /// its e-mail report (ctlGeneral). Save writes it as a command file, which `--action awbcmd --file F [--pwd P]`
    /// runs; Schedule saves it and queues it in the scheduler with the schedule options (the scheduler's ctlSchedule),
    /// to run at its time as a job in the job monitor.
    /// </summary>
    public class frmScheduleCommand : Form
    {
        private readonly IScheduler scheduler;
        /// <summary>
        /// Items are key/value pairs: Value is the text shown and Key selects the editor to create.
        /// </summary>
        private readonly ComboBox cbxCommand = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Value" };
        private readonly TabControl tabMain = new TabControl { Dock = DockStyle.Fill };
        private readonly TabPage pageCommand = new TabPage("Command"), pageNotification = new TabPage("Notification"), pageSchedule = new TabPage("Schedule");
        private readonly ctlGeneral ctlGeneral = new ctlGeneral { Dock = DockStyle.Fill };
        /// <summary>
        /// Supplied by the scheduler; ScheduleCommand casts it to IScheduleTaskOptions to read the
        /// schedule.
        /// </summary>
        private readonly Control ctlSchedule;
        private readonly TextBox edtFile = new TextBox(), edtPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly TextBox edtCommandLine = new TextBox { ReadOnly = true };
        private readonly Label lblStatus = new Label { AutoSize = true };
        private readonly Button btnSave = new Button { Text = "&Save" }, btnSchedule = new Button { Text = "S&chedule" }, btnClose = new Button { Text = "Close" };
        private readonly SaveFileDialog dlgSave = new SaveFileDialog { Filter = "Workbench command files (*.awbcmd)|*.awbcmd|All files (*.*)|*.*", DefaultExt = "awbcmd" };
        /// <summary>
        /// Replaced each time another command kind is picked.
        /// </summary>
        private ICmdLineEditor editor;

        public frmScheduleCommand(IScheduler scheduler)
        {
            this.scheduler = scheduler;
            Text = "Schedule Command";
            ClientSize = new Size(620, 560);
            MinimumSize = new Size(500, 450);

            Panel pnlTop = new Panel { Dock = DockStyle.Top, Size = new Size(ClientSize.Width, 32) };
            pnlTop.Controls.Add(new Label { Text = "Command:", AutoSize = true, Location = new Point(6, 9) });
            cbxCommand.Bounds = new Rectangle(110, 5, 250, 21);
            pnlTop.Controls.Add(cbxCommand);

            ctlSchedule = scheduler.GetScheduleOptionsControl();
            ctlSchedule.Location = new Point(3, 3);
            pageNotification.Controls.Add(ctlGeneral);
            pageSchedule.Controls.Add(ctlSchedule);
            tabMain.TabPages.AddRange(new[] { pageCommand, pageNotification, pageSchedule });

            // sized as the form before its anchored controls are placed
            Panel pnlBottom = new Panel { Dock = DockStyle.Bottom, Size = new Size(ClientSize.Width, 116) };
            // Label rows sit 27 pixels apart, matching the y positions of the boxes beside them.
            string[] labels = { "Command file:", "Password:", "Command line:" };
            for (int i = 0; i < labels.Length; i++)
                pnlBottom.Controls.Add(new Label { Text = labels[i], AutoSize = true, Location = new Point(6, 11 + i * 27) });
            // Positions are computed from the form's width, and the right anchor keeps them at
            // that distance from the right edge on resize.
            Button btnBrowse = new Button { Text = "...", Anchor = AnchorStyles.Top | AnchorStyles.Right, Bounds = new Rectangle(ClientSize.Width - 36, 7, 30, 22) };
            edtFile.Bounds = new Rectangle(110, 8, ClientSize.Width - 150, 20);
            edtPassword.Bounds = new Rectangle(110, 35, 200, 20);
            edtCommandLine.Bounds = new Rectangle(110, 62, ClientSize.Width - 116, 20);
            edtFile.Anchor = edtCommandLine.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblStatus.Location = new Point(6, 93);
            btnSave.Bounds = new Rectangle(ClientSize.Width - 246, 88, 75, 23);
            btnSchedule.Bounds = new Rectangle(ClientSize.Width - 166, 88, 75, 23);
            btnClose.Bounds = new Rectangle(ClientSize.Width - 86, 88, 75, 23);
            btnSave.Anchor = btnSchedule.Anchor = btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pnlBottom.Controls.AddRange(new Control[] { edtFile, btnBrowse, edtPassword, edtCommandLine, lblStatus, btnSave, btnSchedule, btnClose });

            Controls.Add(tabMain);
            Controls.Add(pnlTop);
            Controls.Add(pnlBottom);

            foreach (KeyValuePair<string, string> command in UnattendedExecution.AvailableCommands)
                cbxCommand.Items.Add(command);
            cbxCommand.SelectedIndexChanged += delegate { CreateCommand(); };
            btnBrowse.Click += delegate { BrowseFile(); };
            edtFile.TextChanged += delegate { ShowCommandLine(); };
            edtPassword.TextChanged += delegate { ShowCommandLine(); };
            btnSave.Click += delegate { SaveCommand(); };
            btnSchedule.Click += delegate { ScheduleCommand(); };
            btnClose.Click += delegate { Close(); };
            // Set after the handler is attached, so the first command's editor is created here and
            // SaveCommand always has an editor.
            cbxCommand.SelectedIndex = 0;
        }

        /// <summary>A new command of the kind picked, in its editor; the e-mail report shows its settings.</summary>
        private void CreateCommand()
        {
            // The previous editor's control is disposed before its replacement is added to the
            // Command tab.
            if (editor != null)
                Utilities.SafeDispose(editor.Editor, false);
            editor = UnattendedExecution.CreateEditor(((KeyValuePair<string, string>)cbxCommand.SelectedItem).Key);
            editor.Command = null;
            // Any change in the editor marks the command unsaved until the next save.
            editor.CommandLineChanged += delegate { lblStatus.Text = "Not saved"; };
            editor.Editor.Dock = DockStyle.Fill;
            pageCommand.Controls.Add(editor.Editor);
            ctlGeneral.AssignFrom(editor.Command);
            lblStatus.Text = "Not saved";
        }

        private string FileName
        {
            // Trimmed, so a name of only spaces counts as empty.
            get { return edtFile.Text.Trim(); }
        }

        private void BrowseFile()
        {
            if (dlgSave.ShowDialog(this) == DialogResult.OK)
                edtFile.Text = dlgSave.FileName;
        }

        /// <summary>The command line that runs the saved command file (the password hidden).</summary>
        private void ShowCommandLine()
        {
            // The preview shows "****" in place of a typed password, and no password argument at
            // all when the box is empty.
            var task = new CommandFileTask { FileName = FileName, Password = edtPassword.Text.Length > 0 ? "****" : null };
            edtCommandLine.Text = System.IO.Path.GetFileName(Application.ExecutablePath) + " " + string.Join(" ", task.Arguments);
        }

        /// <summary>Checks the command and its e-mail report, then writes the command file; false when nothing was saved.</summary>
        private bool SaveCommand()
        {
            // With no file name the save dialog opens; if it is cancelled the name stays empty and
            // nothing is saved.
            if (FileName.Length == 0)
                BrowseFile();
            if (FileName.Length == 0)
                return false;
            try
            {
                // Invalid input surfaces as an exception; its message is shown and the Command tab
                // selected.
                editor.ValidateInput();
            }
            catch (Exception ex)
            {
                tabMain.SelectedTab = pageCommand;
                Utilities.ShowErrorDefault(ex.Message);
                return false;
            }
            if (!ctlGeneral.ValidateInput())
            {
                tabMain.SelectedTab = pageNotification;
                return false;
            }
            try
            {
                // The notification settings are copied into the command first, so the file written
                // holds them.
                ctlGeneral.AssignTo(editor.Command);
                CommandFile.Save(editor.Command, FileName, edtPassword.Text);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowErrorDefault(ex.Message);
                return false;
            }
            // The editor is told the command was saved before the status changes to Saved.
            editor.CommandSaved();
            lblStatus.Text = "Saved";
            return true;
        }

        /// <summary>Saves the command and queues it with the schedule options: the scheduler runs it as a job.</summary>
        private void ScheduleCommand()
        {
            var options = (IScheduleTaskOptions)ctlSchedule;
            // The schedule is checked before saving, so an invalid schedule leaves no file
            // written.
            if (!options.ValidateData(false))
            {
                tabMain.SelectedTab = pageSchedule;
                return;
            }
            // No task is queued unless the file was written.
            if (!SaveCommand())
                return;
            // The task runs the file just saved and carries the real password, not the masked one
            // shown in the preview.
            scheduler.AddTask(new CommandFileTask
            {
                Name = options.TaskName,
                Description = options.Desription,
                StartTime = options.StartTime,
                Recurrence = options.Recurrence,
                FileName = FileName,
                Password = edtPassword.Text
            });
            lblStatus.Text = "Saved and scheduled";
        }
    }
}
