/*
 * Defines the abstract base for falling pieces, each holding a kind, an orientation, a grid
 * position and a shape made of rows of Color cells. Every constructor calls Initialize, so the
 * shared static color table is filled before a derived constructor builds its shape from the Color
 * property. CreateFigure maps a kind to its concrete subclass. Rotate on a subclass hands back the
 * piece for the next orientation instead of changing the current one, so callers must keep the
 * returned figure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Nordemex.MPP.Workbench.Games.Tetris
{
    [Serializable]
    public abstract class Figure
    {
        /// <summary>
        /// Min and Max bound the valid kinds, and Max + 1 sizes the color table, so a new kind
        /// needs Max raised and a color set in Initialize; Invalid (-1) has no slot in the table.
        /// </summary>
        public enum FigureKind : int // if you rename these, rename the matching colors as well
        {
            Invalid = -1,
            Min = 0,
            I = 0,
            L = 1,
            J = 2,
            O = 3,
            S = 4,
            Z = 5,
            T = 6,
            Max = 6
        }

        public enum FigureOrientation : int
        {
            Rotated0,
            Rotated90,
            Rotated180,
            Rotated270
        }

        /// <summary>
        /// Static and shared by every figure, so the color table is filled once for the whole
        /// process rather than per instance.
        /// </summary>
        private static bool colorsInitialized = false;
        /// <summary>
        /// Color per FigureKind mapping, in enum order
        /// </summary>
        public static readonly Color[] FigureColors = new Color[(int)FigureKind.Max + 1]; // +1 for indexing

        /// <summary>
        /// Figure kind
        /// </summary>
        public FigureKind Kind { get; private set; }
        /// <summary>
        /// Figure orientation
        /// </summary>
        public FigureOrientation Orientation { get; private set; }
        /// <summary>
        /// Grid position of the shape's top-left row; the subclasses' Rotate methods shift these by
        /// one cell per orientation step.
        /// </summary>
        public int X { get; set; }
        public int Y { get; set; }
        /// <summary>
        /// Rows listed from the top, one Color per cell, with Color.Transparent marking an empty
        /// cell inside the bounding box; it stays empty until a derived constructor appends rows
        /// after the base constructor has run.
        /// </summary>
        protected List<Color[]> shape = new List<Color[]>();

        public Figure(FigureKind kind, FigureOrientation orientation, int x, int y)
        {
            Initialize();

            Kind = kind;
            Orientation = orientation;
            X = x;
            Y = y;
        }

        /// <summary>
        /// Figure color in agreement with enum order
        /// </summary>
        public Color Color
        {
            // Looks up the table by the kind's numeric value, so Kind must lie between Min and
            // Max; Invalid would index -1 and throw.
            get { return FigureColors[(int)Kind]; }
        }

        public static void Initialize()
        {
            if (!colorsInitialized)
            {
                // The flag is set before the table is filled, so the filling code runs at most
                // once.
                colorsInitialized = true;

                FigureColors[(int)FigureKind.I] = Color.Red;
                FigureColors[(int)FigureKind.J] = Color.Orange;
                FigureColors[(int)FigureKind.L] = Color.Magenta;
                FigureColors[(int)FigureKind.O] = Color.Blue;
                FigureColors[(int)FigureKind.S] = Color.Green;
                FigureColors[(int)FigureKind.Z] = Color.Cyan;
                FigureColors[(int)FigureKind.T] = Color.Olive;
            } 
        }

        /// <summary>
        /// Figure in Color[][] form
        /// </summary>
        public List<Color[]> Shape
        {
            get { return shape; } 
        }

        public int Width
        {
            get 
            {
                // Uses the longest row, so ragged rows still report the full bounding width; an
                // empty shape gives 0.
                int w = 0;
                foreach(Color[] row in Shape)
                { 
                    if (row.Length > w)
                        w = row.Length; 
                }
                return w;
            }
        }

        public int Height
        {
            // One entry in Shape per row, so this is the number of rows.
            get { return Shape.Count; }
        }

        /// <summary>
        /// Factory method
        /// </summary>
        public static Figure CreateFigure(FigureKind kind, FigureOrientation orientation, int x,int y)
        {
            // O is built without the orientation argument; Invalid or any value outside I..T
            // reaches the default and throws.
            switch (kind)
            {
                case FigureKind.I: return new FigureI(orientation, x, y);
                case FigureKind.L: return new FigureL(orientation, x, y);
                case FigureKind.J: return new FigureJ(orientation, x, y);
                case FigureKind.O: return new FigureO(x, y);
                case FigureKind.S: return new FigureS(orientation, x, y);
                case FigureKind.Z: return new FigureZ(orientation, x, y);
                case FigureKind.T: return new FigureT(orientation, x, y);
                default: throw new ApplicationException("Invalid figure kind.");
            }
        }

        /// <summary>
        /// Factory method (short version)
        /// </summary>
        /// <param name="kind">FigureKind</param>
        public static Figure CreateFigure(FigureKind kind)
        {
            // Gives the unrotated piece anchored at 0,0.
            return CreateFigure(kind, FigureOrientation.Rotated0, 0, 0);
        }

        /// <summary>
        /// 0 rotation translates to 90, 90 to 180, 180 to 270, 270 back to 0.
        /// </summary>
        public abstract Figure Rotate();


    }
}
