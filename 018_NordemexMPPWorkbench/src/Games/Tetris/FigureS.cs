/*
 * Builds the S piece. It has just two distinct layouts, since Rotated0 and Rotated180 share one
 * grid and Rotated90 and Rotated270 share the other. Rotate still steps through all four
 * orientations with the same one-cell offsets as the other pieces, so a full cycle of four
 * rotations brings X and Y back to their start.
 */
using System.Drawing;

namespace Nordemex.MPP.Workbench.Games.Tetris
{
    [System.Serializable]
    public class FigureS : Figure
    {
        public FigureS(int x, int y) : base(FigureKind.S, FigureOrientation.Rotated0, x, y)
        {
            InitializeShape(Orientation);
        }

        public FigureS(FigureOrientation orientation, int x, int y) : base(FigureKind.S, orientation, x, y)
        {
            InitializeShape(orientation);
        }

        private void InitializeShape(FigureOrientation orientation)
        {
            // Paired case labels share one layout, so Rotated180 looks like Rotated0, but its
            // anchor has moved by (+1, -1) after two rotations.
            switch (orientation)
            {
                case FigureOrientation.Rotated0:
                case FigureOrientation.Rotated180:
                    Shape.Add(new Color[] { Color.Transparent,  Color,              Color });
                    Shape.Add(new Color[] { Color,              Color,              Color.Transparent });
                    break;
                case FigureOrientation.Rotated90:
                case FigureOrientation.Rotated270:
                    Shape.Add(new Color[] { Color,              Color.Transparent });
                    Shape.Add(new Color[] { Color,              Color });
                    Shape.Add(new Color[] { Color.Transparent,  Color });
                    break;
            }
        }

        /// <summary>
        /// Each call returns a new S; from Rotated0 at (3, 10) the sequence is (3, 9), (4, 9), (4,
        /// 10), and back to (3, 10).
        /// </summary>
        public override Figure Rotate()
        {
            switch (this.Orientation)
            {
                // Wraps the last orientation to the first explicitly, since +1 would go past
                // Rotated270.
                case FigureOrientation.Rotated270:
                    return new FigureS(FigureOrientation.Rotated0, X - 1, Y);
                case FigureOrientation.Rotated0:
                    return new FigureS(this.Orientation + 1, this.X, this.Y - 1);
                case FigureOrientation.Rotated90:
                    return new FigureS(this.Orientation + 1, this.X + 1, this.Y);
                default:
                    // Covers Rotated180 only, which steps to Rotated270.
                    return new FigureS(this.Orientation + 1, this.X, this.Y + 1);
            }

        }
    }
}
