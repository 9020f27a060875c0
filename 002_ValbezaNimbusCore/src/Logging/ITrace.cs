using System;

namespace Valbeza.Nimbus.Core.Logging
{
    /// <summary>
    /// A named log; each call names the type that logs.
    /// </summary>
    public interface ITrace
    {
        void Debug(Type originator, string message);

        void Trace(Type originator, string message);

        void Warning(Type originator, string message);

        void Exception(Type originator, Exception exception);

        void Exception(Exception exception);
    }
}
