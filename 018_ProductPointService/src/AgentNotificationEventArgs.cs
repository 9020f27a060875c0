/*
 * Immutable event data for an agent notification. The constructor stores four strings (message
 * type, icon, body and report path) in readonly public fields without checking them, so any of
 * them may be null.
 */
using System;

namespace ProductPointService
{
    public class AgentNotificationEventArgs : EventArgs
    {
        public readonly string MessageType;
        public readonly string MessageIcon;
        public readonly string MessageBody;
        public readonly string ReportPath;

        public AgentNotificationEventArgs(string messageType, string messageIcon, string messageBody, string reportPath)
        {
            MessageType = messageType;
            MessageIcon = messageIcon;
            MessageBody = messageBody;
            ReportPath = reportPath;
        }
    }
}
