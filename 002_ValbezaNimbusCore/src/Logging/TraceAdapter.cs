using System;
using System.Diagnostics;

namespace Valbeza.Nimbus.Core.Logging
{
    /// <summary>
    /// ITrace over a TraceSource of the same name. Each call is sent as TraceEventData, so the
    /// listeners configured for the source (EtwTraceListener among them) get the whole event.
    /// </summary>
    internal class TraceAdapter : ITrace
    {
        private readonly TraceSource _source;

        private TraceAdapter(string name)
        {
            _source = new TraceSource(name);
        }

        public static ITrace CreateTraceAdapter(string name)
        {
            return new TraceAdapter(name);
        }

        public void Debug(Type originator, string message)
        {
            // Debug maps to Verbose and Trace to Information. The source's switch level decides
            // which calls reach the listeners.
            Write(TraceEventType.Verbose, originator, message, null);
        }

        public void Trace(Type originator, string message)
        {
            Write(TraceEventType.Information, originator, message, null);
        }

        public void Warning(Type originator, string message)
        {
            Write(TraceEventType.Warning, originator, message, null);
        }

        public void Exception(Type originator, Exception exception)
        {
            // An exception carries no message text; MessageFormat stays null.
            Write(TraceEventType.Error, originator, null, exception);
        }

        public void Exception(Exception exception)
        {
            Write(TraceEventType.Error, null, null, exception);
        }

        private void Write(TraceEventType eventType, Type originator, string message, Exception exception)
        {
            // The event id is always 0. The event type goes both to TraceData for filtering and
            // inside the data for listeners that read only the data object.
            _source.TraceData(eventType, 0, new TraceEventData
                                                {
                                                    EventType = eventType,
                                                    TraceOriginatorType = originator,
                                                    MessageFormat = message,
                                                    Exception = exception,
                                                    TraceSourceName = _source.Name
                                                });
        }
    }
}
