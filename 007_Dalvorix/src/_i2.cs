using Object = System.Object;
using System;
using System.Reflection;
using tffi;
using System.Runtime.CompilerServices;
using Dalvorix;
using Dalvorix.Run;
using U32 = System.UInt32;
using I32 = System.Int32;
using Word = System.Object;
using Bool = System.Boolean;
using Char = System.Char;
using Type = System.Type;

namespace Dalvorix
{
    struct Global
    {
        public static System.Text.Encoding current;
        /// <summary>
        /// Shared UTF-8 encoding; current stays null until something assigns it.
        /// </summary>
        public static System.Text.Encoding utf8 = new System.Text.UTF8Encoding();
    }
}

namespace Dalvorix
{
    /// <summary>
    /// Runs in the application domain that loads the compiled unit; as a MarshalByRefObject,
    /// callers in other domains reach it through a proxy.
    /// </summary>
    class Reader : MarshalByRefObject
    {

        public string ReadAttribute(string e, int i)
        {
            var t = Dalvorix.Run.Module1.lh(e);
            // Selector: 0 gives the module scope name, 1 the value from kf, and any other number
            // falls through to kg.
            switch(i)
            {
            case 0:
                {
                    return t.Module.ScopeName;
                }
            case 1:
                {
                    return Dalvorix.Run.Module1.kf(t);
                }
            default:
                {
                    return Dalvorix.Run.Module1.kg(t);
                }
            }
        }

        public Reader()
        {
        }
    }
}
