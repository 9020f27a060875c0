using System;
using System.Diagnostics.Tracing;

namespace Valbeza.Nimbus.Core.Logging
{
    /// <summary>
    /// Writes EtwTraceListener's events to Event Tracing for Windows through an EventSource.
    /// Events are dropped while no trace session listens, and after Dispose.
    /// </summary>
    internal static class EtwTrace
    {
        [EventSource(Name = "Valbeza-Nimbus-Core")]
        private sealed class Source : EventSource
        {
            [Event(1)]
            public void Message(int eventType, string text)
            {
                WriteEvent(1, eventType, text);
            }

            [Event(2)]
            public void Transfer(Guid activityId, Guid relatedActivityId)
            {
                WriteEvent(2, activityId, relatedActivityId);
            }
        }

        /// <summary>
        /// The field is not readonly so that Dispose can swap it for null. Callers copy it to a
        /// local so a concurrent Dispose cannot null it between the check and the call.
        /// </summary>
        private static Source _source = new Source();

        public static void Trace(TraceEventData data)
        {
            var source = _source;
            // IsEnabled is false while no session listens, so data.ToString() runs only when there
            // is a listener.
            if (source != null && source.IsEnabled())
                source.Message((int)data.EventType, data.ToString());
        }

        public static void TraceTransfer(Guid activityId, Guid relatedActivityId)
        {
            var source = _source;
            if (source != null && source.IsEnabled())
                source.Transfer(activityId, relatedActivityId);
        }

        public static void Dispose()
        {
            // Exchange makes a second Dispose see null, so the source is disposed once.
            var source = System.Threading.Interlocked.Exchange(ref _source, null);
            if (source != null)
                source.Dispose();
        }
    }
}
