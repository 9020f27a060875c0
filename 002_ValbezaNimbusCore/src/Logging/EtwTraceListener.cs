/*
 * A TraceListener that sends the System.Diagnostics calls it overrides to the static EtwTrace
 * sink. Each override first asks the Filter, when one is set, and returns silently if the event is
 * rejected. It then packs the severity, the message or format and the source name into a
 * TraceEventData and passes it to EtwTrace.Trace, or to EtwTrace.TraceTransfer for transfers. The
 * event id goes only to the filter and is never stored. The constructor hooks the current
 * AppDomain's unhandled-exception, unload and process-exit events so that EtwTrace.Dispose also
 * runs at shutdown.
 */
using System;
using System.Diagnostics;
using System.Text;


namespace Valbeza.Nimbus.Core.Logging
{
    /// <remarks>
    /// See http://msdn.microsoft.com/en-us/library/aa964166(VS.85).aspx
    /// </remarks>
    public class EtwTraceListener : TraceListener
    {
        public EtwTraceListener()
        {
            var domain = AppDomain.CurrentDomain;
            // The handlers are subscribed once per constructed listener and never removed here, so
            // EtwTrace.Dispose can be called more than once, for example by Close and again at
            // process exit.
            domain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);
            domain.DomainUnload += new EventHandler(ExitOrUnloadEventHandler);
            domain.ProcessExit += new EventHandler(ExitOrUnloadEventHandler);
        }

        static void ExitOrUnloadEventHandler(object sender, EventArgs e)
        {
            EtwTrace.Dispose();
        }

        static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs args)
        {
            // The sink is disposed when an unhandled exception is raised, since the process may
            // end right after it.
            EtwTrace.Dispose();
        }

        public override void Close()
        {
            EtwTrace.Dispose();
        }

        /// <summary>
        /// Only the disposing path calls Close, so a finalizer-driven call leaves EtwTrace alone.
        /// The finally block makes sure base cleanup runs even if Close throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                    Close();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The format and args are stored separately in the data rather than formatted here.
        /// </summary>
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType severity, int id, string format, params object[] args)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, severity, id, format, args, null, null))
                return;

            var data = new TraceEventData
                           {
                               EventType = severity,
                               MessageFormat = format,
                               MessageFormatArgs = args,
                               TraceSourceName = source
                           };

            EtwTrace.Trace(data);
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType severity, int id, string message)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, severity, id, message, null, null, null))
                return;

            var data = new TraceEventData
                           {
                               EventType = severity,
                               MessageFormat = message,
                               TraceSourceName = source
                           };

            EtwTrace.Trace(data);
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType severity, int id, object data)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, severity, id, null, null, data, null))
                return;

            // A TraceEventData passed in is forwarded with its own EventType, and the severity and
            // source arguments are ignored. If its type is Transfer, only its
            // ActivityCorrelationId and RelatedActivityId reach TraceTransfer.
            var eventData = data as TraceEventData;

            if (eventData != null)
            {
                if (eventData.EventType == TraceEventType.Transfer)
                    EtwTrace.TraceTransfer(eventData.ActivityCorrelationId, eventData.RelatedActivityId);
                else
                    EtwTrace.Trace(eventData);
            }
            else
            {
                // Any other object becomes its ToString text, and null data gives a null message.
                var genericData = new TraceEventData
                                      {
                                          EventType = severity,
                                          MessageFormat = data != null ? data.ToString() : null,
                                          TraceSourceName = source
                                      };
                EtwTrace.Trace(genericData);
            }
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType severity, int id, params object[] data)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, severity, id, null, null, null, data))
                return;

            var eventData = new TraceEventData
                                {
                                    EventType = severity,
                                    TraceSourceName = source
                                };

            // Items are joined with ". ": data {"a", 1} gives "a. 1", and {"a", null} gives "a. ".
            // A null array leaves MessageFormat unset.
            if (data != null)
            {
                var messages = new StringBuilder();

                for (int i = 0; i < data.Length; i++)
                {
                    if (i > 0)
                        messages.Append(". ");

                    messages.Append(data[i]);
                }

                eventData.MessageFormat = messages.ToString();
            }

            EtwTrace.Trace(eventData);
        }

        public override void TraceTransfer(TraceEventCache eventCache, string source, int id, string message, Guid relatedActivityId)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, TraceEventType.Transfer, id, message, null, null, null))
                return;

            // The current activity id comes from Trace.CorrelationManager, not from an argument.
            // The message is used only for filtering.
            EtwTrace.TraceTransfer(Trace.CorrelationManager.ActivityId, relatedActivityId);
        }

        public override void Write(string text)
        {
            if (Filter != null && !Filter.ShouldTrace(null, null, TraceEventType.Information, 0, text, null, null, null))
                return;

            var data = new TraceEventData
                           {
                               EventType = TraceEventType.Information,
                               MessageFormat = text
                           };

            EtwTrace.Trace(data);
        }

        /// <summary>
        /// Works the same as Write: no newline is added and no source name is set.
        /// </summary>
        public override void WriteLine(string text)
        {
            if (Filter != null && !Filter.ShouldTrace(null, null, TraceEventType.Information, 0, text, null, null, null))
                return;

            var data = new TraceEventData
                           {
                               EventType = TraceEventType.Information,
                               MessageFormat = text
                           };

            EtwTrace.Trace(data);
        }

        public override void Fail(string message)
        {
            if (Filter != null && !Filter.ShouldTrace(null, null, TraceEventType.Error, 0, message, null, null, null))
                return;

            var data = new TraceEventData
                           {
                               EventType = TraceEventType.Error,
                               MessageFormat = message
                           };

            EtwTrace.Trace(data);
        }

        public override void Fail(string message, string detailMessage)
        {
            // Only the main message is shown to the filter. The detail is appended after it, so
            // ("x", "y") becomes "x. Detailed Message: y".
            if (Filter != null && !Filter.ShouldTrace(null, null, TraceEventType.Error, 0, message, null, null, null))
                return;

            var data = new TraceEventData
                           {
                               EventType = TraceEventType.Error,
                               MessageFormat = string.Format("{0}. Detailed Message: {1}", message, detailMessage)
                           };

            EtwTrace.Trace(data);
        }
    }
}
