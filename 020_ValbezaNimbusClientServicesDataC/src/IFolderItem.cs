/*
 * Read-only view of a stored item in a folder. It exposes ids and version labels, timestamps, lock
 * details, release data, family-table membership, the authoring application and a property set.
 */
using System;
using System.Runtime.Serialization;

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    public interface IFolderItem
    {
        int Id{ get; }
        int VersionId{ get; }
        DateTime LastModified{ get; }
        DateTime Created{ get; }
        UserPresenceInfo LastModifier{ get; }
        /// <summary>
        /// LockedStatus tells who holds the lock (user, client or both), while Locked and
        /// LockedByMe are separate booleans exposed alongside it.
        /// </summary>
        LockedStatusEnum LockedStatus{ get; }
        Boolean Locked{ get; }
        UserPresenceInfo LockedBy{ get; }
        Boolean LockedByMe{ get; }
        DateTime LockedOn{ get; }
        string Name{ get; }
        string Number{ get; }
        string ReleasedStatus{ get; }
        string SubType{ get; }
        string Title{ get; }
        string Version{ get; }
        string Revision{ get; }
        string Iteration{ get; }
        Guid UniqueTag{ get; }
        string Url{ get; }
        FamilyTableMemberType FamilyTableMemberType{ get; }
        int FamilyTableVersionId{ get; }
        string GenericName{ get; }
        IPropertySet Properties{ get; }
        AuthoringApplication AuthoringApplication{ get; }
        string Location{ get; }
        string CreatedByString{ get; }
        string ReleasedByString{ get; }
        /// <summary>
        /// Nullable, unlike the other timestamps, so it can carry no value.
        /// </summary>
        DateTime? ReleasedOn{ get; }
        string OwnerString{ get; }
    }
   
}
