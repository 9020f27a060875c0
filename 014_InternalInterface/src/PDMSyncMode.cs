namespace InternalInterface
{

/// <summary>
/// Specifies the synchronization mode.
/// </summary>
public enum PDMSyncMode
{
	/// <summary>
	/// Starts at 1, so a zero value matches no mode; SyncOnDemand is 2.
	/// </summary>
	AutoSync = 1,

	SyncOnDemand
}
}
