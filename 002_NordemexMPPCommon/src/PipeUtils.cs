using System;
using System.IO.Pipes;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Named-pipe helpers for streaming data to a loader that reads the pipe as a file.
    /// </summary>
    public static class PipeUtils
    {
        /// <summary>
        /// Creates the server end of a pipe and waits up to connectTimeout milliseconds (negative: no
        /// limit) for a client. The pipe comes back unconnected when none came; the caller disposes it.
        /// </summary>
        public static NamedPipeServerStream CreateConnectedServerPipe(string pipeName, PipeDirection direction, int maxNumberOfServerInstances,
            PipeTransmissionMode transmissionMode, int inBufferSize, int outBufferSize, long connectTimeout)
        {
            NamedPipeServerStream pipe = new NamedPipeServerStream(pipeName, direction, maxNumberOfServerInstances, transmissionMode,
                PipeOptions.Asynchronous, inBufferSize, outBufferSize);
            try
            {
                IAsyncResult ar = pipe.BeginWaitForConnection(null, null);
                if (ar.AsyncWaitHandle.WaitOne(connectTimeout < 0 ? -1 : (int)Math.Min(connectTimeout, int.MaxValue)))
                    pipe.EndWaitForConnection(ar);
                return pipe;
            }
            catch
            {
                pipe.Dispose();
                throw;
            }
        }
    }
}
