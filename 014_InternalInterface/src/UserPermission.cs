using System;

namespace InternalInterface
{

/// <summary>
/// Specifies user permissions with the vault server.
/// </summary>
[Serializable] public enum UserPermission
{
	/// <summary>
	/// Values 0 to 3 follow declaration order, and the type is marked Serializable, so keep the
	/// order as it stands.
	/// </summary>
	None = 0,

	ReadOnly,

	/// <summary>
	/// Can create new explorable Windchill data objects 
	/// </summary>
	UploadStructures,

	/// <summary>
	/// Windchill user who can perform the privileged actions of UploadStructures 
	/// only against data owned by that site.
	/// </summary>
	SiteUser
}
}
