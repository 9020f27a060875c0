using System;

namespace Mcd
{
	/// <summary>
	/// Shape and flags of a MatVal: rows, columns, storage rows per column.
	/// </summary>
	[Serializable]
	public struct mat_val
	{
		public int m_rows;
		public int m_cols;
		public int m_anr;
		public Flags m_flags;
	}

	[Flags]
	public enum Flags
	{
		CopyOnWrite = 1,
		/// <summary>Marks a range vector.</summary>
		JoeyBit = 2,
		/// <summary>The flags of a matrix that owns its storage.</summary>
		ComplexSnan = 4,
		/// <summary>The flags of a view on another matrix's storage; a shared view is copy-on-write.</summary>
		StringTag = 8 | CopyOnWrite,
	}

	/// <summary>
	/// Called with the row, column and object of each pointer cell.
	/// </summary>
	public delegate void PtrDelegate(int i, int j, object v);
}
