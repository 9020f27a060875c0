/*
 * Message headers for the messaging layer. HeaderBase holds the sender, message id, send time,
 * routing flags, sender address and server site id. Each derived header adds at most one field,
 * and most wrap the base text in their own ToString. The copy constructor lets a new header take
 * over all base fields from another header, even one of a different derived type.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract.Messaging
{
    [DataContract()]
    public class HeaderBase
    {
        public HeaderBase()
        {
        }

        /// <summary>
        /// Copies all eight base properties but no fields of derived types; a null source throws
        /// NullReferenceException.
        /// </summary>
        public HeaderBase(HeaderBase source)
        {
            this.SenderId = source.SenderId;
            this.MessageId = source.MessageId;
            this.SentTime = source.SentTime;
            this.MessageAsBytes = source.MessageAsBytes;
            this.DuplexMessage = source.DuplexMessage;
            this.ForwardToAll = source.ForwardToAll;
            this.SenderAddress = source.SenderAddress;
            this.ServerSiteId = source.ServerSiteId;
        }

        [DataMember()]
        public Guid SenderId { get; set; }
        
        [DataMember()]
        public Guid MessageId { get; set; }

        [DataMember()]
        public DateTime SentTime { get; set; }

        [DataMember()]
        public bool MessageAsBytes { get; set; }

        [DataMember()]
        public bool DuplexMessage { get; set; }

        [DataMember()]
        public bool ForwardToAll{ get; set; }

        [DataMember()]
        public string SenderAddress { get; set; }

        [DataMember()]
        public Guid ServerSiteId { get; set; }

        /// <summary>
        /// Prints seven fields in braces; ForwardToAll is not part of the text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{ SenderId = ").Append(SenderId);
            sb.Append(", SentTime = ").Append(SentTime);
            sb.Append(", MessageAsBytes = ").Append(MessageAsBytes);
            sb.Append(", DuplexMessage = ").Append(DuplexMessage);
            sb.Append(", SenderAddress = ").Append(SenderAddress);
            sb.Append(", ServerSiteId = ").Append(ServerSiteId);
            sb.Append(", MessageId = ").Append(MessageId);
            sb.Append(" }");
            return sb.ToString();
        }
    }

    [DataContract()]
    public class ContactStatusHeader : HeaderBase
    {
        [DataMember()]
        public string ServerUrl { get; set; }

        /// <summary>
        /// The output nests the base braces, e.g. { { SenderId = ..., MessageId = ... }, ServerUrl
        /// = 'x' }.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{ ");
            sb.Append(base.ToString());
            sb.Append(", ServerUrl = '");
            sb.Append(ServerUrl);
            sb.Append("' }");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Adds no members to HeaderBase.
    /// </summary>
    [DataContract()]
    public class CollectMessagesHeader : HeaderBase
    {
    }

    [DataContract()]
    public class SubscriptionRequestHeader : HeaderBase
    {
        [DataMember()]
        public SubscriptionOperation SubscriptionOperation { get; set; }

        /// <summary>
        /// Appends the enum name, e.g. ..., SubscriptionOperation = UnsubscribeAll }.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{ ");
            sb.Append(base.ToString());
            sb.Append(", SubscriptionOperation = ");
            sb.Append(this.SubscriptionOperation);
            sb.Append(" }");
            return sb.ToString();
        }
    }

    [DataContract()]
    public class ItemStatusMessageHeader : HeaderBase
    {
        [DataMember()]
        public long[] SubjectIds { get; set; }

        /// <summary>
        /// Append(object) writes the array's type name, System.Int64[], rather than the ids it
        /// holds; a null array adds nothing.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{ ");
            sb.Append(base.ToString());
            sb.Append(", SubjectIds = ");
            sb.Append(this.SubjectIds);
            sb.Append(" }");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Numbering starts at 1, so a field left at its default of 0 matches none of the named
    /// operations.
    /// </summary>
    [DataContract()]
    public enum SubscriptionOperation
    {
        [EnumMember()]
        SubscribeSubjects = 1,
        [EnumMember()]
        UnsubscribeSubjects = 2,
        [EnumMember()]
        UnsubscribeAll = 3,
        [EnumMember()]
        SetPullDeliverySubscriber = 4
    }
}
