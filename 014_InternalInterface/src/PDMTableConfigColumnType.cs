namespace InternalInterface
{

/// <summary>
/// Specifies the type of a table configuration column.
/// </summary>
public enum PDMTableConfigColumnType
{
	PDC_NOT_SET = 0,

	PDC_SIZE_T = 1,

	PDC_TIME_T = 2,

	PDC_VERSION_T = 3,

	/// <summary>
	/// The column kinds jump from 3 to 991, so values between them are unassigned.
	/// </summary>
	PDC_STRING = 991,

	PDC_ICON = 992
}
}
