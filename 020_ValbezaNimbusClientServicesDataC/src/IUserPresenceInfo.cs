/*
 * Settable display name and presence id for showing a user.
 */
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    public interface IUserPresenceInfo
    {
        string DisplayName { get; set; }
        string PresenceId { get; set; }
    }
}
