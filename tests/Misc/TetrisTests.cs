using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.Games.Tetris;
using Xunit;

namespace Nordemex.MPP.Tests.Misc
{
    /// <summary>The game as the main window opens it, played by keys to game over, and its saved games.</summary>
    [Collection("Registry")]
    public class TetrisTests
    {
        static void Press(ctlTetris game, char key)
        {
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, new object[] { new KeyPressEventArgs(key) });
        }

        [Fact]
        public void GameIsPlayedToGameOverAndSaved()
        {
            TestSettings.Init();
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            frmMain.ShowTetris();
            Form frm = Application.OpenForms.Cast<Form>().Last(f => f.Text == "Tetris");
            try
            {
                var game = frm.Controls.OfType<ctlTetris>().Single();
                bool over = false;
                game.GameOver += (s, e) => over = true;
                Press(game, 'x');                       // the first key starts the game
                for (int i = 0; i < 9; i++) Press(game, '+');   // level 10: a step every 100 ms
                var saved = new MemoryStream();
                for (DateTime until = DateTime.Now.AddSeconds(60); !over && DateTime.Now < until; Thread.Sleep(20))
                {
                    if (game.Figures == 3 && saved.Length == 0)
                        game.Serialize(saved);          // a game in progress
                    Press(game, ' ');                   // drop: the figures pile up in the middle
                    Application.DoEvents();
                }
                Assert.True(over);
                Assert.True(game.Figures > 3);

                // An unfinished game loads with its statistics; one saved at game over is not loaded.
                var ended = new MemoryStream();
                game.Serialize(ended);
                using (var other = new ctlTetris())
                {
                    saved.Position = 0;
                    other.Deserialize(saved);
                    Assert.Equal(3, other.Figures);
                    Assert.Equal(10, other.Level);
                    Assert.NotNull(other.CurrentFigure);
                    ended.Position = 0;
                    other.Deserialize(ended);
                    Assert.Equal(3, other.Figures);

                    // A game loaded while another runs waits for a key, then falls again.
                    Press(other, 'x');                  // the loaded game runs
                    saved.Position = 0;
                    other.Deserialize(saved);
                    Press(other, 'x');                  // and the newly loaded one resumes
                    Figure figure = other.CurrentFigure;
                    int y = figure.Y;
                    for (DateTime until = DateTime.Now.AddSeconds(5); other.CurrentFigure == figure && figure.Y == y && DateTime.Now < until; Thread.Sleep(20))
                        Application.DoEvents();
                    Assert.True(other.CurrentFigure != figure || figure.Y > y);
                }
            }
            finally
            {
                frm.Close();
            }
        }
    }
}
