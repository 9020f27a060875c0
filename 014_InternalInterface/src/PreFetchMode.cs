using System;

namespace InternalInterface
{

// used by getModelStatus obtaining instances, like comp file

[Flags]
public enum PreFetchMode
{
	/// <summary>
	/// Single bits; FetchMask leaves out FetchInstances (4) and FetchInstancesDone.
	/// </summary>
	FetchRequired = 0x01,
	NoSecondaryFiles = 0x02,
	FetchInstances = 0x04, // not used
	FetchFromTSOnly = 0x08,
	/// <summary>
	/// Equal to 0x0B (1 | 2 | 8).
	/// </summary>
	FetchMask = (FetchRequired | NoSecondaryFiles | FetchFromTSOnly),
	FetchInstancesDone = 1 << 12
}
}
