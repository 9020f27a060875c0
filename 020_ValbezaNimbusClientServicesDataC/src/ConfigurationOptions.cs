/*
 * Shared enums for the data contracts. Most carry DataContract and EnumMember, so WCF serializes
 * their members by name, and several set an Internal contract Name that differs from the CLR name.
 */
using System;
using System.Runtime.Serialization;

/// <summary>
/// Declared in the global namespace, outside Valbeza.Nimbus.ClientServices.DataContract.
/// </summary>
[DataContract]
public enum ConfigurationOption
{
    /// <summary>
    /// No explicit values, so Latest is 0 and is also the value of an unset field; AsStored is 1
    /// and LatestReleased is 2.
    /// </summary>
    [EnumMember()]
    Latest,
    [EnumMember()]
    AsStored,
    [EnumMember()]
    LatestReleased
}

/// <summary>
/// Each value is a distinct bit, so they combine with the | operator: VersionDataUrl |
/// ProductItemObjectType gives 0x0401, and HasFlag tests each bit separately.
/// </summary>
[Flags()]
[DataContract]
public enum PropertyRequestFlags
{
    [EnumMember()]
    VersionDataUrl = 0x0001,
    [EnumMember()]
    InstancesListXmlUrl = 0x0002,
    [EnumMember()]
    ProductItemObjectType = 0x0400,
}

namespace Valbeza.Nimbus.ClientServices.DataContract
{
    [DataContract()]
    public enum AuthoringApplication
    {
        [EnumMember()]
        Unknown = 0,
        [EnumMember()]
        ProEngineer = 1,
        [EnumMember()]
        Mathcad = 3,
        [EnumMember()]
        AutoCad = 4,
    }

    /// <summary>
    /// It has no DataContract or EnumMember attributes, unlike the other enums here, so it is not
    /// marked for WCF data contract use.
    /// </summary>
    public enum TransferStatus
    {
        Pending = 0,
        InProgress = 1,
        Completed = 2,
        Refused = 3,
        Failed = 4,
    }

    /// <summary>
    /// Serialized under the contract name ContentClassInternal, so renaming the CLR enum keeps the
    /// name used on the wire.
    /// </summary>
    [DataContract(Name = "ContentClassInternal")]
    public enum ContentClass
    {
        [EnumMember()]
        NotSet = 0,
        [EnumMember()]
        PrimaryContent = 1,
        [EnumMember()]
        NeutralDataContent = 2,
        [EnumMember()]
        SecondaryContent = 3
    }

    [DataContract(Name = "FamilyTableMemberTypeInternal")]
    public enum FamilyTableMemberType
    {
        [EnumMember()]
        NonMember = 0,
        [EnumMember()]
        Generic = 1,
        [EnumMember()]
        Instance = 2,
        [EnumMember()]
        InstanceGeneric = 3,
    }


    [DataContract(Name = "SyncStatusEnumInternal")]
    public enum SyncStatusEnum
    {
        [EnumMember()]
        SynchronizationNotNeeded = 0,
        [EnumMember()]
        ReadyToSynchronize = 1,
        [EnumMember()]
        SynchronizationInProgress = 2
    }

    [DataContract(Name = "LockedStatusEnumInternal")]
    public enum LockedStatusEnum
    {
        [EnumMember()]
        None = 0,
        [EnumMember()]
        User = 1,
        [EnumMember()]
        Client = 2,
        [EnumMember()]
        Both = 3
    }

    [DataContract(Name = "LockRequestorTypeInternal")]
    public enum LockRequestorType
    {
        [EnumMember()]
        Client = 0,
        [EnumMember()]
        User = 1
    }

    [DataContract(Name = "UploadStatusTypeInternal")]
    public enum UploadStatusType
    {
        [EnumMember()]
        Pending = 0,
        [EnumMember()]
        Completed = 1,
        [EnumMember()]
        ItemIterationProhibited = 2
    }

    /// <summary>
    /// No explicit values: Warning is 0, so a Conflict built with the parameterless constructor
    /// reports Warning.
    /// </summary>
    [DataContract()]
    public enum ConflictType
    {
        [EnumMember()]
        Warning,
        [EnumMember()]
        Error,
    }
}
