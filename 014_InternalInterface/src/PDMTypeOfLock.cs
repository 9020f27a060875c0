using System;

namespace InternalInterface
{

/// <summary>
/// Specifies the type(s) of lock to set.
/// </summary>
[Flags] public enum PDMTypeOfLock
{
		NoAction = 0,

		/// <summary>
		/// This does not apply to WC.
		/// </summary>
		ClientLock = 1 << 0,

		UserLock = 1 << 1,

		/// <summary>
		/// Several lock kinds include the ClientLock bit, so testing HasFlag(ClientLock) also
		/// matches OnBehalfOfUserLock (5), TransactClientLock (9) and OnBehalfOfUserUnLock (17).
		/// </summary>
		OnBehalfOfUserLock = 1 << 2 | ClientLock,

		/// <summary>
		/// For Batch ops (multi-option normal and bulk loader) to make sure its transactional with respect to
		/// locking status.
		/// </summary>
		TransactClientLock = 1 << 3 | ClientLock,

		OnBehalfOfUserUnLock = 1 << 4 | ClientLock,

		/// <summary>
		/// This one alone carries no ClientLock bit, so it is 32 and nothing else.
		/// </summary>
		OnBehalfOfUserAllowEdit = 1 << 5
	}
}
