namespace InternalInterface
{

/// <summary>
/// Specifies which form of the server URL should be returned.
/// </summary>
public enum ServerUrlForm
{
	/// <summary>
	/// Return the short form.
	/// </summary>
	Short = 0,

	/// <summary>
	/// Return the long (full) form.
	/// </summary>
	Full
}
}
