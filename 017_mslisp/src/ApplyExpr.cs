using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// (f arg...): f and the arguments are evaluated, then the function is invoked.
	/// </summary>
	[Serializable]
	class ApplyExpr : Expression
	{
		private Expression m_fn;
		private Expression[] m_args;

		public ApplyExpr(Analyzer i, Env e, object hd, Engine.PCons args)
		{
			m_fn = i.analyze(hd, e);
			// A call with no arguments comes with a null args list.
			object[] forms = args == null ? new object[0] : args.ToArray();
			m_args = new Expression[forms.Length];
			for (int x = 0; x < forms.Length; x++) {
				m_args[x] = i.analyze(forms[x], e);
			}
		}

		public virtual object execute(Env e)
		{
			// The function form is evaluated first, then the arguments from left to right.
			Function f = m_fn.execute(e) as Function;
			if (f == null) {
				throw new Exception("not a function: " + m_fn);
			}
			object[] vals = new object[m_args.Length];
			for (int x = 0; x < vals.Length; x++) {
				vals[x] = m_args[x].execute(e);
			}
			return f.Invoke(vals);
		}
	}
}
