using System;
using System.Collections.Generic;
using Valbeza.Nimbus.Core.Collections;

namespace Valbeza.Nimbus.Core
{
    /// <summary>
    /// Provides a dictionary that disposes its values on collection clear and dispose.
    /// </summary>
    /// <typeparam name="TKey">the type of objects used to key items within this dictionary (the value that each item is associated with)</typeparam>
    /// <typeparam name="TValue">the type of objects contained within this collection - these must also implement IDisposable</typeparam>
    public class DisposingDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IDisposable
        where TValue : IDisposable
    {
        /// <summary>
        /// Disposes all values held by this dictionary and then clears it.
        /// </summary>
        public void Dispose()
        {
            // Each value is disposed before the dictionary is cleared, so the dictionary releases
            // every value it holds exactly once per call; clearing first would leave nothing to
            // dispose.
            ForEach<IDisposable>.In<TValue>(Values).Do(DisposeObject);
            Clear();
        }

        /// <summary>
        /// A failing Dispose is logged and swallowed so one bad value cannot stop the remaining
        /// values from being disposed.
        /// </summary>
        private static void DisposeObject(IDisposable disposable)
        {
            try
            {
                // Null values are allowed in the dictionary and are skipped.
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            catch (Exception exception)
            {
                Log.MainLog.Exception(exception);
            }
        }
    }
}
