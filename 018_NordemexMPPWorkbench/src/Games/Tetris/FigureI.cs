/*
 * Builds the straight four-cell piece, which has only two layouts: a single column of four cells
 * at Rotated0 and a single row of four cells for any other orientation. Rotate toggles between the
 * two layouts and moves the anchor one cell diagonally, so two rotations return to the starting X
 * and Y.
 */
using System.Linq;
using System.Drawing;

namespace Nordemex.MPP.Workbench.Games.Tetris
{
    [System.Serializable]
    public class FigureI : Figure
    {
        /// <summary>
        /// FigureKind.Min has the same value as FigureKind.I.
        /// </summary>
        public FigureI(int x, int y) : base(FigureKind.Min, FigureOrientation.Rotated0, x, y)
        {
            InitializeShape(Orientation);
        }

        public FigureI(FigureOrientation orientation, int x, int y) : base(FigureKind.Min, orientation, x, y)
        {
            InitializeShape(orientation);
        }

        private void InitializeShape(FigureOrientation orientation)
        {
            // Every orientation other than Rotated0 falls to the else branch and gets the
            // horizontal row.
            if (orientation == FigureOrientation.Rotated0)
                for (int i = 0; i < 4; i++)
                    Shape.Add(new Color[] { Color });
            else 
                Shape.Add(new Color[] { Color, Color, Color, Color });
        }

        public override Figure Rotate()
        {
            // Rotated0 at (5, 5) becomes the row at (4, 6); rotating that again returns to the
            // column at (5, 5).
            if (this.Orientation == FigureOrientation.Rotated0)
                return new FigureI(FigureOrientation.Rotated90, X - 1, Y + 1);
            else
                return new FigureI(FigureOrientation.Rotated0, X + 1, Y - 1);
        }
    }
}
