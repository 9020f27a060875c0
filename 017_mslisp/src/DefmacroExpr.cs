/*
 * Turns a defmacro form into a symbol and a MacroExpr. Executing it stores that MacroExpr as the
 * symbol's value, and analyze checks that value to expand later forms headed by the symbol.
 */
using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// Support setting the value of a symbol to a MacroExpr object.
	/// </summary>
	[Serializable]
	class DefmacroExpr : Expression
	{
		private Symbol m_sym;
		private MacroExpr m_expr;

		public DefmacroExpr(Analyzer i, Env e, Engine.PCons args)
		{
			if (args != null) {
				Symbol s = args.hd as Symbol;
				m_sym = s;
				if (s == null) {
					throw(new System.Exception("Illegal arguments to defmacro: " + args));
				} 
				Engine.PCons m = args.tl;
				if (m != null) {
					m_expr = new MacroExpr(i, e, m);
				} 
			} else {
				throw(new System.Exception("No arguments to defmacro"));
			} 
		}

		public virtual object execute(Env e)
		{
			// MacroExpr.execute returns the macro object itself, so no closure copy is made here.
			return m_sym.set_value(m_expr.execute(e));
		}
	}
}
