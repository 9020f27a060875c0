using System;

namespace InternalInterface
{

/// <summary>
/// Specifies a model's state of being.
/// </summary>
[Flags] public enum  PDMItemInfoStatus
{
		/// <summary>
		/// Each member is a separate bit, so a status can combine several, for example isLocked |
		/// isLockOwner gives 48.
		/// </summary>
		noStatus = 0,

		isNew = 1 << 0,

		isGeneric = 1 << 1,

		isFolder = 1 << 2,

		isReadOnly = 1 << 3,

		isLocked = 1 << 4,

		isLockOwner = 1 << 5,

		isInstance = 1 << 6,

		isNameLock = 1 << 7,

		isLockOwnerForEdit = 1 << 8,

		isAbsentInMS = 1 << 9,

		isParentAbsent = 1 << 10,

		isOutOfDate = 1 << 11,

		isGIR = 1 << 12,

		/// <summary>
		/// Set both for an item that has dependents and for an item that is one, so it does not say
		/// which side the item is on.
		/// </summary>
		isDependent = 1 << 13, // an item has a dependent(s) or is one.

		isRequired = 1 << 14 // an item's dependent is required or is one.
}
}
