using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// (if test then [else]); nil and false are false.
	/// </summary>
	[Serializable]
	class IfExpr : Expression
	{
		private Expression m_test;
		private Expression m_then;
		private Expression m_else;

		public IfExpr(Analyzer i, Env e, Engine.PCons args)
		{
			// At least a test and a then form are required. The else form is optional.
			if (args == null || args.tl == null) {
				throw new Exception("Illegal arguments to if: " + Engine.PCons._ToString(args));
			}
			m_test = i.analyze(args.hd, e);
			m_then = i.analyze(args.tl.hd, e);
			// A missing else form is analyzed from nil.
			m_else = i.analyze(args.tl.tl == null ? null : args.tl.tl.hd, e);
		}

		public static bool is_true(object o)
		{
			// Only null and boolean false are false, so 0 counts as true.
			return o != null && !false.Equals(o);
		}

		public virtual object execute(Env e)
		{
			return is_true(m_test.execute(e)) ? m_then.execute(e) : m_else.execute(e);
		}
	}
}
