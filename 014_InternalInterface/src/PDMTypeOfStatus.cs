using System;

namespace InternalInterface
{

/// <summary>
/// Specifies a model’s ProE Model status as it relates to MS.
/// </summary>
[Flags] public enum PDMTypeOfStatus
{
	/// <summary>
		/// Get model state from CS and WS. Used by ProE-RTA so no batch info is needed
		/// </summary>
		L01_RTA = 1 << 0,

		/// <summary>
		/// MsaId is not needed - is not present (this flag doesn't mean anything - is used by RTA to
		/// enable upgarde of WS to CS model (B2: 4049461) or B4: 4798310.
		/// </summary>
		L01_RTA_EXTENSION = 1 << 1,

		/// <summary>
		/// queries the lock status flag from the Vault Server.
		/// </summary>
		LockStatus = 1 << 4,

		/// <summary>
		/// queries the status from the database - requires a lot of additional data to get from the
		/// workstation files and packages (doesn't have parent child relation information).
		/// </summary>
		OutOfDateStatus = 1 << 5,

		/// <summary>
		/// Will do merge &amp; save ops.
		/// </summary>
		ConflictsResolution = 1 << 6,

		/// <summary>
		/// requires MSO to build a smaller query and executed first. To be able to lock the user must
		/// own at least a lockable model.
		/// </summary>
		UserLockStatus = 1 << 7,

		/// <summary>
		/// Doesn't get attribute information on existing file.
		/// </summary>
		Exists = 1 << 8,

		/// <summary>
		/// Saves all in-memory changes to model on local cache.
		/// </summary>
		UpdateWStoCS = 1 << 9,

		/// <summary>
		/// Returns a list of models that dependents of this model and are absent from the WS cache, out
		/// of date with the vault version, or not instantiated in file system folder.
		/// </summary>
		ListOutOfDateWS = 1 << 10, // returns a list of dependents that are out of date

		/// <summary>
		/// B2 4056439
		/// </summary>
		GetModelDBStatus = 1 << 11, // B2 4056439

		// for workspace

		/// <summary>
		/// B3 - 4206430, to get transient info be out-of-date, redo, undo..
		/// </summary>
		GetTransientInfo = 1 << 12 // B3 - 4206430, to get transient info be out-of-date, redo, undo..
	}
}
