namespace InternalInterface
{

/// <summary>
/// Status of a synchronization session.
/// </summary>
public enum SyncResult
{
	/// <summary>
	/// Zero is the default, so an unset result reads as pending.
	/// </summary>
	SyncPending = 0,

	SyncSuccessful,

	SyncUnsuccessful
}
}
