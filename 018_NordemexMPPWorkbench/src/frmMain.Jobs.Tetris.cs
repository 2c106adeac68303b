/*
 * Shows the game control, docked to fill a plain child window whose client area takes the
 * control's size.
 */
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench.Games.Tetris;

namespace Nordemex.MPP.Workbench
{
    // The game.
    public partial class frmMain
    {
        static partial void ShowTetrisGame(ref bool started)
        {
            var game = new ctlTetris { Dock = DockStyle.Fill };
            // The method is static, so the MDI parent comes from BaseConfig.Cfg.MainForm instead
            // of this.
            var frm = new Form { Text = "Tetris", ClientSize = game.Size, MdiParent = BaseConfig.Cfg.MainForm };
            frm.Controls.Add(game);
            frm.Show();
            started = true;
        }
    }
}
