namespace InternalInterface
{

/// <summary>
/// Specifies the state of a model’s lock.
/// </summary>
public enum PDMRtaMsiLocks
{
	RTA_MSI_STATUS_UNLOCKED = 0,

	RTA_MSI_STATUS_HARDLOCK,

	RTA_MSI_STATUS_SOFTLOCK,

	/// <summary>
	/// This is an alias equal to 2; OUTOFDATE follows it implicitly as 3.
	/// </summary>
	RTA_MSI_STATUS_MAXK03 = RTA_MSI_STATUS_SOFTLOCK,

	RTA_MSI_STATUS_OUTOFDATE,

	/// <summary>
	/// A model in read-only state is considered "locked" by Nimbus interface.
	/// </summary>
	RTA_MSI_STATUS_READONLY = 4,

	/// <summary>
	/// Not set. Check flags
	/// </summary>
	RTA_MSI_STATUS_UNKNOWN = 8
}
}
