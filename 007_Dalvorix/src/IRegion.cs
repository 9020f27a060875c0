using Object = System.Object;
using System;
using tffi;
using Dalvorix;
using U32 = System.UInt32;
using Word = System.Object;

namespace Dalvorix
{
    public abstract class IRegion
    {
        public abstract Symbol[] GetImports();

        public abstract Symbol[] GetExports();

        /// <summary>
        /// Evaluates the region with an input array and an output array of values.
        /// </summary>
        public abstract void Evaluate(object[] i, object[] e);

        /// <summary>
        /// Names one imported or exported value by name, type text and ordinal.
        /// </summary>
        public struct Symbol
        {
            public string name;
            public string type;
            public U32 ordinal;
        }
    }
}
