namespace InternalInterface
{

/// <summary>
/// Configure for specific package handling behaviors.
/// </summary>
public enum PackageProcessingOptions
{
	/// <summary>
	/// Does nothing
	/// </summary>
	NoSpecialOptions,

	/// <summary>
	/// If the server fails to accept the package do not keep this package in the client cache in retained
	/// ("Failed Upload") mode.
	/// </summary>
	DiscardOnFailedUpload
}
}
