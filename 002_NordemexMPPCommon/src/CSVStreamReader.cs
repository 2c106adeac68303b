using System.IO;
using System.Text;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// A StreamReader whose ReadLine returns a whole CSV record: a line break inside a double-quoted
    /// field belongs to the field and is kept as it is in the input.
    /// </summary>
    public class CSVStreamReader : StreamReader
    {
        public CSVStreamReader(Stream stream, bool detectEncodingFromByteOrderMarks)
            : base(stream, detectEncodingFromByteOrderMarks)
        {
        }

        public CSVStreamReader(Stream stream, Encoding encoding, bool detectEncodingFromByteOrderMarks)
            : base(stream, encoding, detectEncodingFromByteOrderMarks)
        {
        }

        public override string ReadLine()
        {
            return ReadRecord(this);
        }

        /// <summary>
        /// Reads up to a CR, LF or CR LF that is outside double quotes; a doubled quote toggles the
        /// quoted state twice and so leaves it unchanged. Returns null at the end of input.
        /// </summary>
        internal static string ReadRecord(TextReader reader)
        {
            int c = reader.Read();
            if (c < 0)
                return null;
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            for (; c >= 0; c = reader.Read())
            {
                if (!quoted && (c == '\r' || c == '\n'))
                {
                    if (c == '\r' && reader.Peek() == '\n')
                        reader.Read();
                    break;
                }
                if (c == CSVHelper.DoubleQuoteChar)
                    quoted = !quoted;
                sb.Append((char)c);
            }
            return sb.ToString();
        }
    }
}
