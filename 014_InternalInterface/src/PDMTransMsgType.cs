namespace InternalInterface
{

/// <summary>
/// Specifies notification types.
/// </summary>
public enum PDMTransMsgType
{
	/// <summary>
	/// The default state of a notification.
	/// </summary>
	UNKNOWN = -1,

	/// <summary>
	/// UNKNOWN is -1, so INFO starts at 0 and UPDFTND is 5.
	/// </summary>
	INFO = 0,

	WARNING,

	OVERCONF,

	CONFLICT,

	ERROR,

	UPDFTND
}
}
