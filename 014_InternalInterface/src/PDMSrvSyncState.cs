namespace InternalInterface
{

/// <summary>
/// Specifies the outcome of a sync event.
/// </summary>
public enum PDMSrvSyncState
{
	SRV_STATUS_SYNCHRONIZED = 0,

	SRV_STATUS_UNSYNCHRONIZED,

	SRV_STATUS_SYNCHRONIZING,

	/// <summary>
	/// Set apart at 0x8000 (32768) from the small values 0 to 2.
	/// </summary>
	SRV_STATUS_OFFLINE = 0x8000
}
}
