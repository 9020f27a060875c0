/*
 * A transaction message made of text, a type, a related object name and an optional conflict type,
 * all held in public mutable fields.
 */
using System;

namespace InternalInterface
{
    public class PDMTransactionMessage
    {
        public string Message;
        public PDMTransMsgType Type;
        public string Object;
        public ErrorType ConflictType;

        public PDMTransactionMessage(string Message, PDMTransMsgType Type, string Object)
        {
            this.Message = Message;
            this.Type = Type;
            // A null object name becomes an empty string, so Object is non-null right after
            // construction, and this constructor leaves ConflictType at its default.
            this.Object = Object ?? string.Empty;
        }

        public PDMTransactionMessage(ErrorType confType, string Message, PDMTransMsgType Type, string Object)
        {
            this.Message = Message;
            this.Type = Type;
            this.ConflictType = confType;
            this.Object = Object ?? string.Empty;
        }
    }
}
