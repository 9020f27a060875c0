/*
 * Compiles (setf place value) into a Settable place and a value expression. Executing evaluates
 * the value, then passes it and the current environment to the place's set.
 */
using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// Support assignment of a value (expression) to a place
    /// (thing that is Settable).
	/// </summary>
	[Serializable]
	class SetfExpr : Expression
	{
		private Settable m_place;
		private Expression m_expr;

		public SetfExpr(Analyzer i, Env e, Engine.PCons args)
		{
			if (args != null) {
				// A symbol bound by an enclosing lambda analyzes to a LocalVar, which is Settable;
				// a form that analyzes to anything not Settable is rejected.
				Settable s = ((i.analyze(args.hd, e)) as Settable);
				m_place = s;
				if (s == null) {
					throw(new System.Exception("Cannot be assigned to: " + args.hd));
				} 
				Engine.PCons m = args.tl;
				if (m != null) {
					m_expr = i.analyze(m.hd, e);
				} 
			} else {
				throw(new System.Exception("No arguments to define"));
			}
		}

		public virtual object execute(Env e)
		{
			return m_place.set(m_expr.execute(e), e);
		}

		public override string ToString()
		{
			return string.Format("(setf {0} {1})", m_place, m_expr);
		}
	}
}
