using System;

namespace InternalInterface
{

// Types of transactions used in MsoPDMTransaction::attempt()
// Bits for matching operations to environments that can/cannot process.
[Flags]
public enum TransactionTypes
{
	/// <summary>
	/// Bits 7 and 9 to 11 are unused; BatchTransaction is bit 8 and the bulk bits start at 12.
	/// </summary>
	NoTransaction = 0,
	/// <summary>
	/// Unknown is a bit of its own (1), not zero, so it can combine with other types.
	/// </summary>
	Unknown = 1 << 0, // 0x00000001
	Read = 1 << 1, // 0x00000002
	Write = 1 << 2, // 0x00000004
	Aborted = 1 << 3, // 0x00000008
	AtomicRead = 1 << 4, // 0x00000010
	AtomicWrite = 1 << 5, // 0x00000020
	Preview = 1 << 6, // 0x00000040
	// Bulk loader
	BatchTransaction = 1 << 8, // 0x00000100
	BulkLoadTransaction = 1 << 12, // 0x00001000
	Copy_Associates = 1 << 13, // 0x00002000
	Copy_Viewables = 1 << 14 // 0x00004000
}
}
