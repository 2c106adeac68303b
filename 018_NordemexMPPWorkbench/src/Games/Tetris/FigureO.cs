/*
 * Builds the square piece, a 2x2 block that is the same in every orientation.
 */
using System.Drawing;

namespace Nordemex.MPP.Workbench.Games.Tetris
{
    [System.Serializable]
    public class FigureO : Figure
    {
        public FigureO(int x, int y) : base(FigureKind.O, FigureOrientation.Rotated0, x, y)
        {
            Shape.Add(new Color[] { Color, Color });
            Shape.Add(new Color[] { Color, Color });
        }

        /// <summary>
        /// Returns this same instance, not a copy, unlike the other pieces.
        /// </summary>
        public override Figure Rotate()
        {
            return this;
        }


    }
}
