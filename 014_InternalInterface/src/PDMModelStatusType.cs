namespace InternalInterface
{

/// <summary>
/// Specifies a model status type.
/// </summary>
public enum PDMModelStatusType
{
	/// <summary>
	/// Unknown is -1 so that the erased values can start at zero.
	/// </summary>
	UNKNOWN = -1,

	RTA_PROEMS_ERASED = 0,

	RTA_MATHCADMS_ERASED
}
}
