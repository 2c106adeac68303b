using System;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench.CommandLine
{
    /// <summary>
    /// Interface for all schedule command line details editors.  These editors are used to provide details
    /// for creating a valid command line command.
    /// </summary>
    internal interface ICmdLineEditor
    {
        /// <summary>
        /// The CommandLineChanged event is fired whenever the command line changes.
        /// </summary>
        event EventHandler CommandLineChanged;

        /// <summary>
        /// The information needed for the command line execution.
        /// </summary>
        UnattendedCmdBase Command { get; set; }

        /// <summary>
        /// The control used to edit the schedule command.
        /// </summary>
        Control Editor { get; }

        /// <summary>
        /// ValidateInput checks the input for validity.  If an input is invalid, the CommandLineChanged
        /// event is fired.
        /// </summary>
        void ValidateInput();

        /// <summary>
        /// Can be called after a command is saved to the database.
        /// </summary>
        void CommandSaved();
    }
}
