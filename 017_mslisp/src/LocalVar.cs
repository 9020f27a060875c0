using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// Represents a closure variable, defined as being lexically enclosed
	/// in a binding environment.
	/// </summary>
	[Serializable]
	partial class LocalVar : Expression, Settable
	{
		public int level;
		public int index;
		public Symbol name;

		public LocalVar(Symbol s, int l, int i)
		{
			level = l;
			index = i;
			name = s;
		}

		public override string ToString()
		{
			// For example, a symbol x at level 1, index 0 prints as "x {1 0}".
			return string.Format("{0} {{{1} {2}}}", name, level, index);
		}
	}
}
