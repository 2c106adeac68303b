using System.IO;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// A StringReader whose ReadLine returns a whole CSV record, like CSVStreamReader.
    /// </summary>
    public class CSVStringReader : StringReader
    {
        public CSVStringReader(string s)
            : base(s)
        {
        }

        public override string ReadLine()
        {
            return CSVStreamReader.ReadRecord(this);
        }
    }
}
