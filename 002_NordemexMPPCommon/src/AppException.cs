/*
 * Exception type whose second constructor formats the message with string.Format unless the
 * argument array is null.
 */
using System;

namespace Nordemex.MPP.Common {
    /// <summary>
    /// Used for handled exceptions
    /// </summary>
    public class AppException : ApplicationException {
        public AppException(string s) : base(s) { }

        public AppException(string s, params object[] o)
            : base(o == null ? s : string.Format(s, o)) {
        }
    }
}
