using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// Represents a constant quote as an Expression.
	/// </summary>
	[Serializable]
	class QuoteExpr : Expression
	{
		// value, not string because of new QuoteExpr(object)
		// in the analyze(object,Env) method.
		private object m_val; 
		public QuoteExpr(object o)
		{
			m_val = o;
		}

		public virtual object execute(Env e)
		{
			// Returns the same object each time, not a copy.
			return m_val;
		}

		public override string ToString()
		{
			return string.Format("(quote {0})", m_val);
		}
	}
}
