using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// (progn form...): runs the forms in order and gives the last one's value.
	/// </summary>
	[Serializable]
	class PrognExpr : Expression
	{
		private Expression[] m_body;

		private PrognExpr(Expression[] body)
		{
			m_body = body;
		}

		public static Expression NewPrognExpr(Analyzer i, Env e, Engine.PCons body)
		{
			if (body == null) return new QuoteExpr(null);
			if (body.tl == null) return i.analyze(body.hd, e);
			object[] forms = body.ToArray();
			Expression[] exprs = new Expression[forms.Length];
			for (int x = 0; x < forms.Length; x++) {
				exprs[x] = i.analyze(forms[x], e);
			}
			return new PrognExpr(exprs);
		}

		public virtual object execute(Env e)
		{
			object v = null;
			foreach (Expression x in m_body) {
				v = x.execute(e);
			}
			return v;
		}
	}
}
