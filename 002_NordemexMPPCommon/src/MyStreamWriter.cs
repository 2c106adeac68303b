/*
 * A StreamWriter that can leave the stream it writes to open: if OwnsStream is cleared before
 * disposal, pending text is flushed and the stream is left for the caller to close.
 */
using System.IO;
using System.Text;

namespace Nordemex.MPP.Common
{
    public class MyStreamWriter : StreamWriter
    {

        /// <summary>
        /// Both constructors set this to true, so it must be cleared before Dispose to keep the
        /// stream open.
        /// </summary>
        public bool OwnsStream { get; set; }

        public MyStreamWriter(Stream stream, Encoding encoding)
            : base(stream, encoding)
        {
            OwnsStream = true;
        }

        public MyStreamWriter(Stream stream)
            : base(stream)
        {
            OwnsStream = true;
        }

        
        protected override void Dispose(bool disposeManaged)
        {
            if (OwnsStream)
            {
                // Standard StreamWriter disposal, which also closes the underlying stream.
                base.Dispose(disposeManaged);
            }
            else
            {
                // Passing false leaves the underlying stream open, so buffered text is
                // flushed here first.
                if (disposeManaged && BaseStream != null)
                {
                    Flush();
                }
                base.Dispose(false);
            }

        } 
    }
}
