using System;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml.Serialization;
using Valbeza.Nimbus.Core.Logging;

namespace Valbeza.Nimbus.Core.Logging
{
    using System;
    using System.Diagnostics;
    using System.Text;

    /// <summary>
    /// Event args of the asynchronous traced method.
    /// </summary>
    internal class TraceEventData
    {
        #region members
        /// <summary>
        /// Message format arguments of the LogDebug/LogSummaryDebug/LogInformation/LogSummaryInformation/etc methods.
        /// </summary>
        public object[] MessageFormatArgs
        {
            get;
            set;
        }
        /// <summary>
        /// Message format of the LogDebug/LogSummaryDebug/LogInformation/LogSummaryInformation/etc methods.
        /// </summary>
        public string MessageFormat
        {
            get;
            set;
        }
        /// <summary>
        /// Tracelevel.
        /// </summary>
        public TraceEventType EventType
        {
            get;
            set;
        }
        /// <summary>
        /// Optional exception to be logged.
        /// </summary>
        public Exception Exception
        {
            get;
            set;
        }
        /// <summary>
        /// Type of class which fires the event.
        /// </summary>
        public Type TraceOriginatorType
        {
            get;
            set;
        }
        /// <summary>
        /// Name of the trace source the event is written to; not used in ToString.
        /// </summary>
        public string TraceSourceName
        {
            get;
            set;
        }
        /// <summary>
        /// ReleatedActivityId of the TraceEventCache
        /// </summary>
        public Guid RelatedActivityId
        {
            get;
            set;
        }
        /// <summary>
        /// Activity correlation id of the TraceEventCache
        /// </summary>
        public Guid ActivityCorrelationId
        {
            get;
            set;
        }
        /// <summary>
        /// Activity Name of the TraceEventCache
        /// </summary>
        public string ActivityName
        {
            get;
            set;
        }
        #endregion

        #region public

        /// <summary>
        /// Gets the logging text.
        /// </summary>
        /// <returns>String based on <see cref="TraceOriginatorType"/>, <see cref="MessageFormat"/> and <see cref="Exception"/>.</returns>
        public override string ToString()
        {
            // Any combination of null parts yields an empty string rather than null.
            var sb = new StringBuilder();

            // The originator prefix is optional; with no type the line starts directly with the
            // message.
            if (this.TraceOriginatorType != null)
            {
                sb.AppendFormat("{0}: ", this.TraceOriginatorType.FullName);
            }

            // A null format is skipped, so an exception-only event still produces a line.
            if (this.MessageFormat != null)
            {
                if (this.MessageFormatArgs != null && this.MessageFormatArgs.Length > 0)
                {
                    // String.Format throws FormatException if the format references an index
                    // beyond the supplied args; braces in the text must be doubled.
                    sb.AppendFormat(this.MessageFormat, this.MessageFormatArgs);
                }
                else
                {
                    // Without args the text is appended as is, so literal braces in a plain
                    // message never throw here.
                    sb.Append(this.MessageFormat);
                }
            }

            if (this.Exception != null)
            {
                // Exception.ToString gives type, message, stack trace and inner exceptions,
                // appended right after the message with no separator.
                sb.Append(this.Exception.ToString());
            }

            return sb.ToString();
        }
        #endregion
    }
}

namespace Valbeza.Nimbus.Core.CommandLine
{
    /// <summary>
    /// This attribute specifies that the corresponding field or property
    /// does not need to have a [Argument(...)] specifier.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DefaultArgumentAttribute : ArgumentAttribute
    {
        /// <summary>
        /// Initializes an instance of the DefaultArgumentAttribute class.
        /// </summary>
        public DefaultArgumentAttribute(ArgumentType type)
            : base(type)
        {

        }
    }
}
