namespace InternalInterface
{

/// <summary>
/// Specifies the open context.
/// </summary>
public enum PDMBrowserType
{
	/// <summary>
	/// Plain values, not flags; do not combine them.
	/// </summary>
	DEFAULT = 0,

	SEARCH = 1
}
}
