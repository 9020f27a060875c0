using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// A symbol's global value.
	/// </summary>
	[Serializable]
	class GlobalVar : Expression, Settable
	{
		private Symbol m_sym;

		public GlobalVar(Symbol s)
		{
			m_sym = s;
		}

		public virtual object execute(Env e)
		{
			// This tests the bound flag, not the value, so a symbol set to nil is still bound.
			if (!m_sym.is_bound()) {
				throw new Exception("unbound symbol: " + m_sym);
			}
			return m_sym.get_value();
		}

		public virtual object set(object value, Env e)
		{
			// Assigning also binds the symbol. The assigned value is returned.
			return m_sym.set_value(value);
		}

		public override string ToString()
		{
			return m_sym.ToString();
		}
	}
}
