/*
 * Defines a flags enum whose Trace and Debug bits can be combined.
 */
using System;

namespace Nordemex.MPP.Netezza
{
    public class NetezzaDefines
    {
        [Flags]
        public enum LogMask
        {
            None = 0x00,
            Trace = 0x01,
            Debug = 0x02
        }
    }
}
