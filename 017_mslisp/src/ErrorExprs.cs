using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// (unwind-protect form cleanup...): the cleanup forms run however form ends.
	/// </summary>
	[Serializable]
	class UnwindProtectExpr : Expression
	{
		private Expression m_body;
		private Expression m_cleanup;

		public UnwindProtectExpr(Analyzer i, Env e, Engine.PCons args)
		{
			if (args == null) {
				throw new Exception("No arguments to unwind-protect");
			}
			m_body = i.analyze(args.hd, e);
			m_cleanup = PrognExpr.NewPrognExpr(i, e, args.tl);
		}

		public virtual object execute(Env e)
		{
			try {
				return m_body.execute(e);
			} finally {
				m_cleanup.execute(e);
			}
		}
	}

	/// <summary>
	/// (handler-case form (type (var) body...)...): the first clause whose type matches an
	/// exception thrown by form runs with var bound to the exception. The type error matches
	/// every exception, any other name an exception class of that name or derived from it.
	/// </summary>
	[Serializable]
	class HandlerCaseExpr : Expression
	{
		private Expression m_body;
		private string[] m_types;
		private Expression[] m_handlers;

		public HandlerCaseExpr(Analyzer i, Env e, Engine.PCons args)
		{
			if (args == null) {
				throw new Exception("No arguments to handler-case");
			}
			m_body = i.analyze(args.hd, e);
			object[] clauses = args.tl == null ? new object[0] : args.tl.ToArray();
			m_types = new string[clauses.Length];
			m_handlers = new Expression[clauses.Length];
			for (int x = 0; x < clauses.Length; x++) {
				Engine.PCons c = clauses[x] as Engine.PCons;
				if (c == null || !(c.hd is Symbol) || c.tl == null) {
					throw new Exception("Illegal handler-case clause: " + Engine.PCons._ToString(clauses[x]));
				}
				m_types[x] = ((Symbol)c.hd).name == "error" ? "Exception" : ((Symbol)c.hd).name;
				m_handlers[x] = PrognExpr.NewPrognExpr(i, new Env(e, c.tl.hd as Engine.PCons), c.tl.tl);
			}
		}

		public virtual object execute(Env e)
		{
			try {
				return m_body.execute(e);
			} catch (Exception ex) {
				for (int x = 0; x < m_types.Length; x++) {
					for (Type t = ex.GetType(); t != null; t = t.BaseType) {
						if (t.Name == m_types[x]) {
							return m_handlers[x].execute(new Env(e, new object[] { ex }));
						}
					}
				}
				throw;
			}
		}
	}

	/// <summary>
	/// (ignore-errors form...): nil if a form throws.
	/// </summary>
	[Serializable]
	class IgnoreErrorsExpr : Expression
	{
		private Expression m_body;

		public IgnoreErrorsExpr(Analyzer i, Env e, Engine.PCons args)
		{
			m_body = PrognExpr.NewPrognExpr(i, e, args);
		}

		public virtual object execute(Env e)
		{
			try {
				return m_body.execute(e);
			} catch (Exception) {
				return null;
			}
		}
	}
}
