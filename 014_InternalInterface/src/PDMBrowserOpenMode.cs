using System;

namespace InternalInterface
{
	/// <summary>
	/// Specifies the mode in which to open a browser.
	/// </summary>
	[Flags] public enum PDMBrowserOpenMode
	{
		/// <summary>
		/// Zero means no bit is set, so testing HasFlag on it is always true.
		/// </summary>
		CE_DIROPENMODE_RET_ALL = 0,

		CE_DIROPENMODE_RET_INSTANCES = 1 << 0,

		CE_DIROPENMODE_NO_INSTANCES = 1 << 1,

		CE_DIROPENMODE_PREP_DETAILS = 1 << 2,

		CE_DIROPENMODE_RET_DIRS = 1 << 3,

		CE_DIROPENMODE_RET_FILES = 1 << 4,

		/// <summary>
		/// Bits 6 to 11 are unassigned; the search and cache bits start at 1 &lt;&lt; 12 (4096).
		/// </summary>
		CE_DIROPENMODE_REFRESH_CACHE = 1 << 5,

		CE_DIR_SEARCH = 1 << 12,

		CE_DIR_CACHE_ONLY = 1 << 13,

		CE_SELF_PREFETCH = 1 << 14
	}
}
