/*
 * Builds the L piece, the mirror of J, in four orientations as 3x2 or 2x3 grids where transparent
 * cells fill the gaps. Rotate returns a new L in the next orientation with a one-cell shift in X
 * or Y. The shifts add up to zero over a full turn: (x, y) at Rotated0 becomes (x, y-1), then
 * (x+1, y-1), then (x+1, y), then (x, y) again.
 */
using System.Drawing;


namespace Nordemex.MPP.Workbench.Games.Tetris
{
    [System.Serializable]
    public class FigureL : Figure
    {
        public FigureL(int x, int y) : base(FigureKind.L, FigureOrientation.Rotated0, x, y)
        {
            InitializeShape(Orientation);
        }

        public FigureL(FigureOrientation orientation, int x, int y) : base(FigureKind.L, orientation, x, y)
        {
            InitializeShape(orientation);
        }

        private void InitializeShape(FigureOrientation orientation)
        {
            // The horizontal layouts (Rotated0, Rotated180) are 3 wide and 2 tall, and the
            // vertical ones are 2 wide and 3 tall; no default case, so an undefined orientation
            // leaves the shape with zero rows.
            switch (orientation)
            {
                case FigureOrientation.Rotated0:
                    Shape.Add(new Color[] { Color,              Color,              Color });
                    Shape.Add(new Color[] { Color,              Color.Transparent,  Color.Transparent });
                    break;
                case FigureOrientation.Rotated90:
                    Shape.Add(new Color[] { Color,              Color.Transparent });
                    Shape.Add(new Color[] { Color,              Color.Transparent });
                    Shape.Add(new Color[] { Color,              Color });
                    break;
                case FigureOrientation.Rotated180:
                    Shape.Add(new Color[] { Color.Transparent,  Color.Transparent, Color });
                    Shape.Add(new Color[] { Color,              Color,             Color });
                    break;
                case FigureOrientation.Rotated270:
                    Shape.Add(new Color[] { Color,              Color });
                    Shape.Add(new Color[] { Color.Transparent,  Color });
                    Shape.Add(new Color[] { Color.Transparent,  Color });
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh figure rather than mutating this one, so the previous orientation stays
        /// available if the new one does not fit.
        /// </summary>
        public override Figure Rotate()
        {
            switch (this.Orientation)
            {
                // Explicit wrap from the last orientation to the first, since Orientation + 1 here
                // would leave the defined range.
                case FigureOrientation.Rotated270:
                    return new FigureL(FigureOrientation.Rotated0, X - 1, Y);
                case FigureOrientation.Rotated0:
                    // Enum arithmetic steps to the next orientation in declaration order.
                    return new FigureL(this.Orientation + 1, this.X, this.Y - 1);
                case FigureOrientation.Rotated90:
                    return new FigureL(this.Orientation + 1, this.X + 1, this.Y);
                default:
                    // Reached only from Rotated180, which becomes Rotated270 with Y increased by
                    // one.
                    return new FigureL(this.Orientation + 1, this.X, this.Y + 1);
            }

        }


    }
}
