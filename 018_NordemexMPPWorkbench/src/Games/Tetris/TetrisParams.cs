using System;
using System.Collections.Generic;
using System.Drawing;

namespace Nordemex.MPP.Workbench.Games.Tetris
{
  /// <summary>
  /// The state of one game: the 10x20 field (rows top to bottom, Color.Transparent = empty cell),
  /// the falling and the next figure and the statistics. ctlTetris saves and loads it whole.
  /// </summary>
  [Serializable]
  public class TetrisParams
  {
    /// <summary>Level a new game starts at (1..10), shared by every game.</summary>
    public static int StartLevel = 1;

    public List<Color[]> lines = new List<Color[]>();
    public Figure CurrentFigure;
    public Figure NextFigure;
    public int Score;
    public int Level = StartLevel;
    public int LinesRemoved;
    public int Figures;
    public TimeSpan GameDuration = TimeSpan.Zero;
    public bool GameOver;
    /// <summary>Repaints the field before full lines are removed (for watching the removal).</summary>
    public bool testing;

    public TetrisParams()
    {
      InitLines();
    }

    /// <summary>Empties the field: 20 rows of 10 empty cells.</summary>
    public void InitLines()
    {
      lines = new List<Color[]>();
      for (int j = 0; j < 20; j++)
      {
        Color[] line = new Color[10];
        for (int i = 0; i < 10; i++)
          line[i] = Color.Transparent;
        lines.Add(line);
      }
    }
  }
}
