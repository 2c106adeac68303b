using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Named objects kept for the length of an operation (a connected client, the last choice made);
    /// Dispose disposes every value that is IDisposable and empties the dictionary.
    /// </summary>
    public class DisposableObjectDictionary : Dictionary<string, object>, IDisposable
    {
        public void Dispose()
        {
            foreach (var value in Values)
                (value as IDisposable)?.Dispose();
            Clear();
        }
    }
}
