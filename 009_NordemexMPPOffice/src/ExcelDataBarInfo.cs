/*
 * Holds a DataTable column that should get an Excel data bar, plus the bar's color, which defaults
 * to green.
 */
using System.Data;
using System.Drawing;
using Microsoft.Office.Interop.Excel;

namespace Nordemex.MPP.Office
{
    public class ExcelDataBarInfo
    {
        public DataColumn Column { get; private set; }
        public Color Color { get; set; }

        public ExcelDataBarInfo(DataColumn column)
        {
            Column = column;
            Color = Color.Green;
        }

        /// <summary>
        /// Packs the color as Excel expects, with blue high and red low: Color.Green (R 0, G 128, B
        /// 0) becomes 128 &lt;&lt; 8 = 32768.
        /// </summary>
        internal int ExcelColor
        {
            get
            {
                int result = Color.B;
                result <<= 8;
                result |= Color.G;
                result <<= 8;
                result |= Color.R;
                return result;
            }
        }
    }
}
