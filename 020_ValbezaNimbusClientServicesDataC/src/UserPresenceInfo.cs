/*
 * Serializable user presence data, a display name and a presence id, implementing
 * IUserPresenceInfo.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Valbeza.Nimbus.ClientServices.DataContract;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    [DataContract]
    public class UserPresenceInfo : IUserPresenceInfo
    {
        [DataMember]
        public string DisplayName{ get; set; }
        [DataMember]
        public string PresenceId { get; set; }

        /// <summary>
        /// Formats both values; e.g. DisplayName Designer and PresenceId p1 give {
        /// DisplayName=Designer; PresenceId=p1 }, and null values print as empty.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("{ DisplayName=");
            builder.Append(DisplayName);
            builder.Append("; PresenceId=");
            builder.Append(PresenceId);
            builder.Append(" }");
            return builder.ToString();
        }
    }
}
