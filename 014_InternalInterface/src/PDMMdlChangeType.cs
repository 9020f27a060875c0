namespace InternalInterface
{

/// <summary>
/// Specifies the type of a model change.
/// </summary>
public enum PDMMdlChangeType
{
	/// <summary>
	/// Unknown
	/// </summary>
	PDM_CHANGE_TYPE_UNKNOWN = 0,

	/// <summary>
	/// Implicit values follow in order from 1 (LOCKED) to 8 (MOVED), so reordering changes their
	/// numbers.
	/// </summary>
	PDM_CHANGE_TYPE_LOCKED,

	PDM_CHANGE_TYPE_UNLOCKED,

	PDM_CHANGE_TYPE_RELEASED,

	PDM_CHANGE_TYPE_NEWVERSION,

	PDM_CHANGE_TYPE_NEWTEAMVERSION,

	PDM_CHANGE_TYPE_RENAMED,

	PDM_CHANGE_TYPE_DELETED,

	PDM_CHANGE_TYPE_MOVED
}
}
