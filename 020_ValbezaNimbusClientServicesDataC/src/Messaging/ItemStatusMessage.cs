/*
 * Item status notification carrying a status string and the ids of the affected subjects; equality
 * and hashing use only ItemStatus.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace Valbeza.Nimbus.ClientServices.DataContract.Messaging
{
    [DataContract]
    public class ItemStatusMessage
    {
        [DataMember]
        public string ItemStatus { get; set; }

        [DataMember]
        public long[] SubjectIds { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{ SubjectIds count = ");
            sb.Append(SubjectIds != null ? SubjectIds.Length.ToString() : "null");
            sb.Append(", ItemStatus = ");
            sb.Append(ItemStatus);
            sb.Append(" }");
            return sb.ToString();
        }

        /// <summary>
        /// Two messages with the same ItemStatus are equal even when their SubjectIds differ. The
        /// string comparison is ordinal, and two null statuses count as equal.
        /// </summary>
        public override bool Equals(object value)
        {
            ItemStatusMessage iMsg = value as ItemStatusMessage;
            return (iMsg != null) ? EqualityComparer<string>.Default.Equals(iMsg.ItemStatus, this.ItemStatus) : false;
        }

        /// <summary>
        /// Matches Equals by hashing ItemStatus alone. A null status hashes as 0, which leaves only
        /// the product of the two constants, computed with unchecked overflow.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 2049903426;
            hashCode = -1521134295 * hashCode + EqualityComparer<string>.Default.GetHashCode(this.ItemStatus);
            return hashCode;
        }
    }
}
