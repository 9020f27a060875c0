namespace InternalInterface
{

/// <summary>
/// For finer granularity of a sync sesssion.
/// </summary>
public enum SyncItemState
{
/// <summary>
/// Model is in a virginal state and has not been involved in any synchronization session.
/// </summary>
UnInitialized = 0,

/// <summary>
/// Model has been involved in at least one synchronization.
/// </summary>
IsSynchronizedInThisPackage = 1,

/// <summary>
/// Model is to be synchronized.
/// </summary>
IsToBeSynchronized = 2,

/// <summary>
/// Model is to be synchronized to the "As Stored" version.
/// </summary>
IsAsStored = 4
}
}
