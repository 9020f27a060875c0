/*
 * Settable user identity: SID, login name, display name and SharePoint id.
 */
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
     public interface IUserInfo
    {
        string Sid { get; set; }
        string LoginName { get; set; }
        string DisplayName { get; set; }
        int SharePointId { get; set; }
    }
}
