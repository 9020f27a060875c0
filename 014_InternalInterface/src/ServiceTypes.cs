/*
 * Declares a flags enum of item-info clone options and an enum of notification kinds.
 */
using System;
using System.Security;
using Valbeza.Nimbus.ClientServices.DataContract.Messaging;
namespace InternalInterface
{    
    /// <summary>
    /// Each value is a single bit, so AllItems | KeepOld gives 0x05.
    /// </summary>
    [Flags]
    public enum ItemInfoClone
    {
        AllItems = 0x01,
        NoServerParameters = 0x02,
        KeepOld = 0x04
    }

    public enum NotificationType
    {
        Upgrade,
        AuditResult,
        PackageSyncComplete,
        MessagingStatus,
        MessagingError
    }
}
