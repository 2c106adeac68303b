using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace Nordemex.MPP.Workbench.Games.Tetris
{
  /// <summary>
  /// Tetris game control. 
  /// You can embed it to your application, making a Tetris game!
  /// </summary>
  public partial class ctlTetris : UserControl
  {
    #region Data members

    /// <summary>
    /// Index `i` is the score needed for level i+1, and LevelIntervals gives that level's step time
    /// in ms. For example, a score of 600 gives level 3 and a step every 800 ms.
    /// </summary>
    private static int[] SwitchLevelScores = new int[] { 0, 250, 500, 750, 1000, 1500, 2100, 3250, 5000, 10000 };
    private static int[] LevelIntervals = new int[] { 1000, 900, 800, 700, 600, 500, 400, 300, 200, 100 };
    private static Random generator = new Random();

    private TetrisParams gameParams = new TetrisParams();
    private bool paused = true;
    #endregion // Data members

    #region Events and event handling

    public event TetrisEvents.NextFigureChangedDelegate NextFigureChanged;
    public event TetrisEvents.ScoreChangedDelegate ScoreChanged;
    public event TetrisEvents.LevelChangedDelegate LevelChanged;
    public event TetrisEvents.LinesChangedDelegate LinesChanged;
    public event TetrisEvents.PausedChangedDelegate PausedChanged;
    public event TetrisEvents.GameStartedDelegate GameStarted;
    public event TetrisEvents.GameOverDelegate GameOver;
    public event TetrisEvents.FiguresChangedDelegate FiguresChanged;
    public event TetrisEvents.DurationChangedDelegate DurationChanged;

    #endregion // Events and event handling

    #region Construction

    public ctlTetris()
    {
      InitializeComponent();
      Initialize();
    }

    public void Initialize()
    {
      // Initialize figures
      Figure.Initialize();

      // Stop moving
      NewGame(true);

      lblStatus.Text = "Hit any key to start";
    }

    #endregion

    #region Public interface
    #region Serialization

    public void Serialize(Stream stream)
    {
      BinaryFormatter formatter = new BinaryFormatter();
      formatter.Serialize(stream, gameParams);
    }

    public void Deserialize(Stream stream)
    {
      BinaryFormatter formatter = new BinaryFormatter();
      formatter.Binder = new GameParamsBinder();
      TetrisParams loadedGameParams = (TetrisParams)formatter.Deserialize(stream);
      // The timer stops before the state is replaced, so no tick moves a half-restored figure. A
      // saved game that had already ended is ignored and the current game is kept.
      tmrGame.Enabled = false;  // stop the game, user will start it by hitting any key
      if (!gameParams.GameOver || !loadedGameParams.GameOver)
        Paused = true;
      if (!loadedGameParams.GameOver)
      {
        // The loaded grid list is used as is, not copied.
        gameParams.lines = loadedGameParams.lines;
        NextFigure = loadedGameParams.NextFigure;
        CurrentFigure = loadedGameParams.CurrentFigure;
        gameParams.GameOver = loadedGameParams.GameOver;
        GameDuration = loadedGameParams.GameDuration;
        // Level is set before Score because the Score setter only raises the level. The loaded
        // level survives unless the score demands a higher one.
        Level = loadedGameParams.Level;
        Score = loadedGameParams.Score;
        Figures = loadedGameParams.Figures;
        LinesRemoved = loadedGameParams.LinesRemoved;

        if (!gameParams.GameOver)
        {
          lblStatus.Text = "Hit any key to continue";
        }
        Invalidate();
      }
    }

    // Restricts a loaded game to the types a saved game is made of
    private sealed class GameParamsBinder : SerializationBinder
    {
      /// <summary>
      /// The type is resolved from names read out of the stream and checked before any object of it
      /// is created. A name that cannot be loaded or is not allowed ends the load with a
      /// SerializationException.
      /// </summary>
      public override Type BindToType(string assemblyName, string typeName)
      {
        Type type = Type.GetType(typeName + ", " + assemblyName);
        if (type == null || !IsAllowed(type))
          throw new SerializationException("Unexpected type in saved game: " + typeName);
        return type;
      }

      private static bool IsAllowed(Type type)
      {
        if (type.IsArray)
          return IsAllowed(type.GetElementType());
        if (type.IsGenericType)
        {
          foreach (Type argument in type.GetGenericArguments())
          {
            if (!IsAllowed(argument))
              return false;
          }
          // Once the arguments pass, the open definition is what gets checked. That lets
          // List<Color[]> through: the element Color is allowed explicitly, and List<> passes the
          // System.Collections.Generic rule.
          type = type.GetGenericTypeDefinition();
        }
        // Color lives in System.Drawing, not mscorlib, so it needs its own entry.
        return type.Assembly == typeof(ctlTetris).Assembly
          || type.IsPrimitive || type.IsEnum
          || type == typeof(string) || type == typeof(decimal)
          || type == typeof(TimeSpan) || type == typeof(DateTime)
          || type == typeof(Color)
          || (type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic");
      }
    }
    #endregion Serialization

    #region Properties

    // Level switch scores and intervals between cell moves
    private int LevelForThisScore
    {
      get
      {
        int newLevel = 1;  // default to 1
        // The scan runs from the highest threshold down, so the first match is the highest level
        // reached. Since the first threshold is 0, any score of 0 or more finds one.
        for (int i = SwitchLevelScores.Length - 1; i >= 0; i--)
        {
          if (Score >= SwitchLevelScores[i])
          {
            newLevel = i + 1;
            break;
          }
        }
        return newLevel;
      }
    }

    // Current score, change 'Level' property when required
    public int Score
    {
      get
      {
        return gameParams.Score;
      }
      private set
      {
        gameParams.Score = value;

        if (ScoreChanged != null)
          ScoreChanged(this, new TetrisEvents.ScoreChangedEventArgs(Score));

        // The level is only ever raised here. A level raised with the '+' key is not pulled back
        // by a later score change.
        int newLevel = LevelForThisScore;
        if (Level < newLevel)
          Level = newLevel;
      }
    }

    // Current level
    public int Level
    {
      get
      {
        return gameParams.Level;
      }
      private set
      {
        // Clamping to 1..10 keeps LevelIntervals[Level - 1] in range, so '+' at level 10 stays at
        // 10.
        int level = Math.Max(1, Math.Min(10, value));
        if (gameParams.Level != level)
        {
          gameParams.Level = level;
          tmrGame.Interval = LevelIntervals[Level - 1];
          if (LevelChanged != null)
            LevelChanged(this, new TetrisEvents.LevelChangedEventArgs(Level));
        }
      }
    }
    
    // Lines removed game statistics
    public int LinesRemoved
    {
      get
      {
        return gameParams.LinesRemoved;
      }
      private set
      {
        if (gameParams.LinesRemoved != value)
        {
          gameParams.LinesRemoved = value;
          if (LinesChanged != null)
          {
            LinesChanged(this, new TetrisEvents.LinesChangedEventArgs(LinesRemoved));
          }
        }
      }
    }

    // Game statistic for number of figures
    public int Figures
    {
      get
      {
        return gameParams.Figures;
      }
      private set
      {
        if (gameParams.Figures != value)
        {
          gameParams.Figures = value;
          if (FiguresChanged != null)
          {
            FiguresChanged(this, new TetrisEvents.FiguresChangedEventArgs(Figures));
          }
        }
      }
    }

    // Reset the game; the game only starts running when not paused
    private void NewGame(bool paused)
    {
      gameParams.GameOver = false;
      tmrGame.Enabled = false;
      gameParams.InitLines();
      // When `paused` is true, the first figure is created but not merged into the grid.
      GenerateNextFigure(paused);
      Level = StartLevel;
      Score = 0;
      Figures = 0;
      LinesRemoved = 0;
      GameDuration = TimeSpan.Zero;
      if (GameStarted != null)
      {
        GameStarted(this, EventArgs.Empty);
      }
      if (!paused)
      {
        tmrGame.Enabled = true;
        lblStatus.Visible = false;
      }
      Invalidate();
    }

    /// <summary>
    /// Current pause status
    /// </summary>
    public bool Paused
    {
      get
      {
        return paused;
      }
      set
      {
        if (paused != value)
        {
          paused = value;

          // The play-time timer is only switched when its state disagrees with `paused`, which
          // keeps the two in step.
          if (tmrGameTime.Enabled == paused)
            tmrGameTime.Enabled = !paused;

          if (paused) // user paused the game
          {
            lblStatus.Text = "Hit any key to resume";
          }

          tmrGame.Enabled = !paused;
          lblStatus.Visible = paused;

          if (PausedChanged != null)
            PausedChanged(this, new TetrisEvents.PausedChangedEventArgs(Paused));
        }
      }
    }

    /// <summary>
    /// Level, with which game starts. In range [1, 10]
    /// </summary>
    public int StartLevel
    {
      get
      {
        return TetrisParams.StartLevel;
      }
      set
      {
        if (value != TetrisParams.StartLevel)
        {
          // StartLevel is static on TetrisParams, so every instance of the control shares it.
          TetrisParams.StartLevel = Math.Max(1, Math.Min(10, value));
        }
      }
    }
    #endregion // Properties
    #endregion // Public interface

    #region Implementation

    private Figure GetNextFigure()
    {
      // Next(7) returns 0..6.
      Figure.FigureKind figureKind = (Figure.FigureKind)generator.Next(7);
      return Figure.CreateFigure(figureKind);
    }

    private bool GenerateNextFigure(bool paused)
    {
      bool result = true;

      // Create a random figure, if not created yet
      if (NextFigure == null)
      {
        NextFigure = GetNextFigure();
        // This centres the figure in the 10-column field. Both widths 3 and 4 give X = 3 with
        // integer division.
        NextFigure.X = (10 - NextFigure.Width) / 2;
      }

      Figures++;

      // Copy next figure to the current figure
      CurrentFigure = NextFigure;

      // Generate next figure
      NextFigure = GetNextFigure();
      NextFigure.X = (10 - NextFigure.Width) / 2;

      if (NextFigureChanged != null)
        NextFigureChanged(this, new TetrisEvents.NextFigureChangedEventArgs(NextFigure));

      // When paused, the figure is not placed in the grid and the result is true. Otherwise a
      // false result means the new figure overlaps settled cells, which AutoMove treats as game
      // over.
      if (!paused)
      {
        result = CanBeMerged(CurrentFigure, CurrentFigure.X, CurrentFigure.Y, null);
        if (result)
          Merge(CurrentFigure, CurrentFigure.X, CurrentFigure.Y);
      }
      return result;
    }

    /// <summary>
    /// Passing `ignoreFigure` tests the position against a copy of the grid with that figure
    /// removed, so the real grid is never touched. Rows above the top (negative `y`) are skipped.
    /// Columns are not bounds-checked, so callers must keep `x` within 0..10-Width.
    /// </summary>
    private bool CanBeMerged(Figure figure, int x, int y, Figure ignoreFigure)
    {
      List<Color[]> destination = gameParams.lines;
      // If needs to ignore 1 figure while determining if the current figure can be merged to the specified position, create 'destination' block array for this. Copy all cells from TetrisLines to destination, then UnMerge figure to be ignored
      if (ignoreFigure != null)
      {
        destination = new List<Color[]>();
        foreach (Color[] line in gameParams.lines)
        {
          // Color is a value type, so cloning each row gives an independent copy of the cells.
          destination.Add((Color[])line.Clone());
        }

        UnMerge(ignoreFigure, ignoreFigure.X, ignoreFigure.Y, destination);
      }

      for (int i = x; i < x + figure.Width; i++)
      {
        int startY = Math.Max(y, 0);
        for (int j = startY; j < y + figure.Height; j++)
        {
          bool cellFreeInGame = destination[j][i] == Color.Transparent;
          bool cellFull = figure.Shape[j - y][i - x] != Color.Transparent;
          if (cellFull && !cellFreeInGame)
          {
            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Remove figure from the game lines (or from 'destination', when specified)
    /// </summary>
    private void UnMerge(Figure figure, int x, int y, List<Color[]> destination)
    {
      List<Color[]> resultLines = destination == null ? gameParams.lines : destination;

      // y + j >= 0 - it's vitally important, because otherwise the figure just moves through the top of the control and seems to be like teleporting
      for (int i = x; i < x + figure.Width; i++)
      {
        for (int j = Math.Max(y, 0); j < y + figure.Height; j++)
        {
          bool cellFull = figure.Shape[j - y][i - x] != Color.Transparent;
          if (cellFull)
          {
            resultLines[j][i] = Color.Transparent;
          }
        }
      }
      // If 'destination' is null - invalidate only figure area
      if (destination == null)
        InvalidateArea(figure, x, y);
    }

    /// <summary>
    /// Invalidate area of the specified figure at (x, y) for repainting
    /// </summary>
    private void InvalidateArea(Figure figure, int x, int y)
    {
      // Get 1 cell size
      float cellWidth = (1f * Width) / 10;
      // The field is 10 by 20 cells. The 5 px margin on each side of the invalidated rectangle
      // covers rounding of the fractional cell size.
      float cellHeight = (1f * Height) / 20;

      // Convert figure bounds to screen bounds
      Rectangle screenBounds = new Rectangle((int)(x * cellWidth) - 5, (int)(y * cellHeight) - 5, (int)(figure.Width * cellWidth) + 10, (int)(figure.Height * cellHeight) + 10);

      // Invalidate figure area
      Invalidate(screenBounds);
    }

    /// <summary>
    /// Merge figure to the game (when figure accepts the position at the bottom of the game field)
    /// </summary>
    private void Merge(Figure figure, int x, int y)
    {
      // y + j >= 0 - it's vitally important, because otherwise the figure just moves through the top of the control and seems to be like teleporting
      for (int i = x; i < x + figure.Width; i++)
      {
        for (int j = Math.Max(y, 0); j < y + figure.Height; j++)
        {
          bool cellFull = figure.Shape[j - y][i - x] != Color.Transparent;
          if (cellFull)
          {
            gameParams.lines[j][i] = figure.Color;
          }
        }
      }

      InvalidateArea(figure, x, y);
    }

    private bool MoveRight(Figure figure)
    {
      bool result = CanBeMovedRight(figure);
      if (result)
        MoveTo(figure, CurrentFigure.X + 1, CurrentFigure.Y);
      return result;
    }

    private bool CanBeMovedRight(Figure figure)
    {
      int width = figure.Width;
      bool result = figure.X + width < 10;
      
      if (result)
        for (int j = Math.Max(figure.Y, 0); j < figure.Y + figure.Height; j++)
        {
          for (int i = figure.X + figure.Width; i > figure.X; i--)
          {
            bool cellFull = figure.Shape[j - figure.Y][i - figure.X - 1] != Color.Transparent;
            if (cellFull)
            {
              bool cellFreeInGame = gameParams.lines[j][i] == Color.Transparent;
              if (!cellFull || cellFreeInGame)
                break;
              else
              {
                result = false;
                break;
              }
            }
          }
        }
      
      return result;
    }

    private bool MoveLeft(Figure figure)
    {
      bool result = CanBeMovedLeft(figure);
      if (result)
        MoveTo(figure, figure.X - 1, figure.Y);
      return result;
    }

    private bool CanBeMovedLeft(Figure figure)
    {
      bool result = figure.X > 0;

      if (result)
        for (int j = Math.Max(figure.Y, 0); j < figure.Y + figure.Height; j++)
        {
          for (int i = figure.X - 1; i < figure.X + figure.Width; i++)
          {
            bool cellFull = figure.Shape[j - figure.Y][i - figure.X + 1] != Color.Transparent;
            if (cellFull)
            {
              bool cellFreeInGame = gameParams.lines[j][i] == Color.Transparent;
              if (!cellFull || cellFreeInGame)
                break;
              else
              {
                result = false;
                break;
              }
            }
          }
        }

      return result;
    }

    private bool MoveDown(Figure figure)
    {
      bool result = CanBeMovedDown(figure);
      if (result)
        MoveTo(figure, figure.X, figure.Y + 1);
      return result;
    }

    // 'Drop' the current figure when user hits Space. The figure just drops down and stops, and than runs next figure
    private void Drop(Figure figure)
    {
      // Each row dropped adds one point, which may raise the level. AutoMove then lands the figure
      // at once, because it can no longer move down.
      while (MoveDown(figure))
      {
        Score++;
      }
      AutoMove();
    }

    private bool CanBeMovedDown(Figure figure)
    {
      bool result = figure.Y + figure.Height < 20;

      if (result)
        for (int i = figure.X; i < figure.X + figure.Width; i++)
        {
          // The falling figure is already merged into the grid, so its own cells would block it.
          // For each column only the cell just below the lowest filled shape cell is tested. The
          // same idea holds sideways in CanBeMovedRight and CanBeMovedLeft.
          for (int j = figure.Y + figure.Height; j > figure.Y; j--)
          {
            bool cellFull = figure.Shape[j - figure.Y - 1][i - figure.X] != Color.Transparent;
            if (cellFull)
            {
              bool cellFreeInGame = gameParams.lines[j][i] == Color.Transparent;
              if (!cellFull || cellFreeInGame)
                break;
              else
              {
                result = false;
                break;
              }
            }
          }
        }

      return result;
    }

    /// <summary>
    /// Move figure to (x, y)
    /// </summary>
    private void MoveTo(Figure figure, int x, int y)
    {
      // The figure is unmerged at its old position before it is merged at the new one. In the
      // other order, cells shared by both positions would be cleared. X and Y are updated last
      // because UnMerge and Merge take explicit coordinates.
      UnMerge(figure, figure.X, figure.Y, null);
      Merge(figure, x, y);
      figure.X = x;
      figure.Y = y;
    }

    private bool Rotate(Figure figure)
    {
      bool result = CanBeRotated(figure);
      if (result)
      {
        UnMerge(figure, figure.X, figure.Y, null);
        CurrentFigure = figure.Rotate();
        Merge(CurrentFigure, CurrentFigure.X, CurrentFigure.Y);
      }
      return result;
    }

    private bool CanBeRotated(Figure figure)
    {
      Figure newFigure = figure.Rotate();
      // The bounds checks run before CanBeMerged, so it never indexes outside the grid. A Rotate
      // that returns the same instance is always accepted. Figure.Rotate is called here and again
      // in Rotate, and both calls must give the same figure.
      bool result = object.ReferenceEquals(newFigure, figure) ||
        (newFigure.X >= 0 && newFigure.Y + newFigure.Height <= 20 && newFigure.X + newFigure.Width <= 10 && CanBeMerged(newFigure, newFigure.X, newFigure.Y, figure));
      return result;
    }

    /// <summary>
    /// Check how many full lines are there, remove them and update score
    /// </summary>
    private void CheckFullLines()
    {
      // Rows are scanned from the bottom up, and `i` only moves up when a row is kept. A removed
      // row lets the rows above drop into slot `i`, so that slot is checked again. For example, if
      // rows 18 and 19 are full, 19 is removed, the old 18 lands at 19 and is removed too.
      // Inserting an empty row at the top keeps the grid at 20 rows.
      int i = 19;
      int fullLines = 0;      // number of consecutive full lines (we want the player to be happy, when removes > 1 line ^__^ )
      // The game timer stays off while lines are removed and is switched back on afterwards.
      tmrGame.Enabled = false;
      if (gameParams.testing)
      {
        Invalidate();
        Refresh();
      }
      for (; i >= 0; )
      {
        Color[] line = gameParams.lines[i];
        bool fullLine = true;
        foreach (Color color in line)
        {
          if (color == Color.Transparent)
          {
            fullLine = false;
            break;
          }
        }
        if (fullLine)   // a full line found, remove it
        {
          fullLines++;
          gameParams.lines.RemoveAt(i);
          Color[] newLine = new Color[10];
          for (int j = 0; j < 10; j++)
          {
            newLine[j] = Color.Transparent;
          }
          gameParams.lines.Insert(0, newLine);
          Invalidate();
          LinesRemoved++;   // the line is removed, statistics and so on
        }
        else
        {
          i--;
        }
      }
      tmrGame.Enabled = true;
      switch (fullLines)
      {
        case 0:
          break;
        case 1:
          // Scoring rewards clearing several lines at once: 1 line gives 10 points, 2 give 30, 3
          // give 60, 4 give 100.
          Score += 10;
          break;
        case 2:
          Score += 30;
          break;
        case 3:
          Score += 60;
          break;
        case 4:
          Score += 100;
          break;
      }
    }
    #region Event handlers
    private void ctlTetris_Paint(object sender, PaintEventArgs e)
    {
      // Get 1 cell size
      float cellWidth = (1f * Width) / 10;
      float cellHeight = (1f * Height) / 20;
      
      // Clear the screen
      e.Graphics.FillRectangle(Brushes.Black, e.ClipRectangle);

      // Collection is used as storage to batch-paint NxM ranges, it causes faster painting that drawing each rectangle separately (draws ranges of cells with the same color)
      List<RectangleF> emptyCells = new List<RectangleF>();
      // The dictionary is pre-filled with Figure.FigureColors only. A grid cell with any other
      // colour makes the lookup below throw.
      Dictionary<Color, List<RectangleF>> cellsByColor = new Dictionary<Color, List<RectangleF>>();
      foreach (Color color in Figure.FigureColors)
      {
        cellsByColor[color] = new List<RectangleF>();
      }

      // Collect all figures that are merged to the game lines array to the Dictionary, then paint it using the FillRectangles() method
      float emptyCellHeight = cellHeight / 2;
      for (int j = 0; j < 20; j++, emptyCellHeight += cellHeight)
      {
        float emptyCellWidth = cellWidth / 2;
        var temp = gameParams.lines[j];
        float fCell = 0;

        for (int i = 0; i < 10; i++, fCell += cellWidth, emptyCellWidth += cellWidth)
        {
          List<RectangleF> rectangleCollection = null;

          RectangleF rect;
          if (temp[i] == Color.Transparent)
          {
            // Empty cells are drawn as 3x3 dots centred in their cell.
            rect = new RectangleF(emptyCellWidth - 1, emptyCellHeight - 1, 3, 3);
            rectangleCollection = emptyCells;
          }
          else
          {
            rect = new RectangleF(fCell, j * cellHeight, cellWidth, cellHeight);
            rectangleCollection = cellsByColor[temp[i]];
          }

          if (rectangleCollection != null)
            rectangleCollection.Add(rect);
        }
      }

      // Draw empty cells as small grey points
      e.Graphics.FillRectangles(Brushes.Gray, emptyCells.ToArray());

      // Draw other figures by color
      foreach (Color cellColor in cellsByColor.Keys)
      {
        List<RectangleF> cells = cellsByColor[cellColor];
        if (cells.Count > 0)
        {
          using (Brush brush = new SolidBrush(cellColor))
          {
            e.Graphics.FillRectangles(brush, cells.ToArray());
          }
        }
      }
    }

    private void ctlTetris_SizeChanged(object sender, EventArgs e)
    {
      Invalidate();
    }

    private void ctlTetris_KeyPress(object sender, KeyPressEventArgs e)
    {
      // The first key after game over or during a pause only restarts or resumes the game, and is
      // not used as a move.
      if (CurrentFigure == null)
        return;
      if (gameParams.GameOver)
      {
        NewGame(false);
        return;
      }
      if (Paused)
      {
        Paused = false; // Continue game
        return;
      }
      switch (char.ToLower(e.KeyChar))
      {
        case 'l':
          MoveRight(CurrentFigure);
          break;
        case 'j':
          MoveLeft(CurrentFigure);
          break;
        case 'k':
          Rotate(CurrentFigure);
          break;
        case ' ':
          Drop(CurrentFigure);
          break;
        case '+':
          Level++;
          break;
        case 'p':
          Paused = true;  // Stop game
          break;
      }
    }

    private void tmrGame_Tick(object sender, EventArgs e)
    {
      // Play time starts counting at the first drop step rather than when the game is reset.
      if (!tmrGameTime.Enabled)
        tmrGameTime.Enabled = true;
      AutoMove();
    }

    // Move current figure down automatically, move the Y position
    private void AutoMove()
    {
      if (!MoveDown(CurrentFigure))
      {
        // Full lines are cleared before the next figure is placed, so its overlap test sees the
        // cleared rows.
        CheckFullLines();
        if (!GenerateNextFigure(false))
        {
          tmrGame.Enabled = false;
          lblStatus.Text = "Game Over";
          lblStatus.Visible = true;
          gameParams.GameOver = true;
          if (GameOver != null)
            GameOver(this, EventArgs.Empty);
        }
      }
    }
    #endregion Event handlers
    #endregion // Implementation

    #region Private properties

    public Figure CurrentFigure
    {
      get
      {
        return gameParams.CurrentFigure;
      }
      private set
      {
        gameParams.CurrentFigure = value;
      }
    }

    private Figure NextFigure
    {
      get
      {
        return gameParams.NextFigure;
      }
      set
      {
        gameParams.NextFigure = value;
      }
    }

    public TimeSpan GameDuration
    {
      get
      {
        return gameParams.GameDuration;
      }
      set
      {
        if (gameParams.GameDuration != value)
        {
          gameParams.GameDuration = value;
          if (DurationChanged != null)
          {
            DurationChanged(this, new TetrisEvents.DurationChangedEventArgs(GameDuration));
          }
        }
      }
    }

    #endregion // Private properties

    private void tmrGameTime_Tick(object sender, EventArgs e)
    {
      // Each tick adds the timer's interval, so with 500 ms two ticks make one second.
      GameDuration = GameDuration.Add(new TimeSpan(0, 0, 0, 0, tmrGameTime.Interval));
    }
  }
}
