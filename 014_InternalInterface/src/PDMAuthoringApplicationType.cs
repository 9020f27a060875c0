namespace InternalInterface
{

///<summary>
///Specifies the system’s authoring application type.
/// </summary>
public enum PDMAuthoringApplicationType
{
	/// <summary>
	/// ProEngineer takes 1 implicitly, value 2 is unused, and AutoCad follows Mathcad as 4.
	/// </summary>
	Unknown = 0,

	ProEngineer,

	Mathcad = 3,

	AutoCad,

	BulkLoader = 99
}
}
