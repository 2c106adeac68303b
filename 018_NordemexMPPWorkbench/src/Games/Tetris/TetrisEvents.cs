/*
 * Declares the delegate types for the game control's notifications, together with their argument
 * classes. Each argument class carries a single value, set in its constructor and read-only to
 * handlers. GameStarted and GameOver pass plain EventArgs with no payload.
 */
using System;

namespace Nordemex.MPP.Workbench.Games.Tetris
{
  /// <summary>The events ctlTetris raises and their arguments.</summary>
  public static class TetrisEvents
  {
    public delegate void NextFigureChangedDelegate(object sender, NextFigureChangedEventArgs e);
    public delegate void ScoreChangedDelegate(object sender, ScoreChangedEventArgs e);
    public delegate void LevelChangedDelegate(object sender, LevelChangedEventArgs e);
    public delegate void LinesChangedDelegate(object sender, LinesChangedEventArgs e);
    public delegate void PausedChangedDelegate(object sender, PausedChangedEventArgs e);
    /// <summary>
    /// Start and end carry no data, so both use EventArgs directly.
    /// </summary>
    public delegate void GameStartedDelegate(object sender, EventArgs e);
    public delegate void GameOverDelegate(object sender, EventArgs e);
    /// <summary>
    /// Carries the figure count as an int.
    /// </summary>
    public delegate void FiguresChangedDelegate(object sender, FiguresChangedEventArgs e);
    public delegate void DurationChangedDelegate(object sender, DurationChangedEventArgs e);

    public class NextFigureChangedEventArgs : EventArgs
    {
      /// <summary>
      /// Stores the reference it is given. The setter is private, so handlers cannot swap the
      /// figure.
      /// </summary>
      public NextFigureChangedEventArgs(Figure nextFigure) { NextFigure = nextFigure; }
      public Figure NextFigure { get; private set; }
    }

    public class ScoreChangedEventArgs : EventArgs
    {
      public ScoreChangedEventArgs(int score) { Score = score; }
      public int Score { get; private set; }
    }

    public class LevelChangedEventArgs : EventArgs
    {
      public LevelChangedEventArgs(int level) { Level = level; }
      public int Level { get; private set; }
    }

    public class LinesChangedEventArgs : EventArgs
    {
      public LinesChangedEventArgs(int lines) { Lines = lines; }
      public int Lines { get; private set; }
    }

    public class PausedChangedEventArgs : EventArgs
    {
      public PausedChangedEventArgs(bool paused) { Paused = paused; }
      public bool Paused { get; private set; }
    }

    public class FiguresChangedEventArgs : EventArgs
    {
      public FiguresChangedEventArgs(int figures) { Figures = figures; }
      public int Figures { get; private set; }
    }

    public class DurationChangedEventArgs : EventArgs
    {
      /// <summary>
      /// Elapsed time is passed as a TimeSpan value.
      /// </summary>
      public DurationChangedEventArgs(TimeSpan duration) { Duration = duration; }
      public TimeSpan Duration { get; private set; }
    }
  }
}
