using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// Representa a lambda binding expression.
	/// </summary>
	[Serializable]
	class LambdaExpr : FunctionBase, Expression
	{
		private ArgSpec m_argspec;
		private Env m_parent_env;
		private Expression m_body;

		public LambdaExpr(Analyzer i, Env e, Engine.PCons args)
		{
			if (args != null) {
				ArgSpec spec = new ArgSpec(i, args.hd);
				m_argspec = spec;
				m_parent_env = e;
				if (args.tl == null) {
					throw(new System.Exception("Lambda has no body"));
				}
				// The body is analyzed against a names-only environment, so local references
				// become fixed level and index offsets into the runtime frames.
				m_body = PrognExpr.NewPrognExpr(i, new Env(e, spec.@params()), args.tl);
			} else {
				throw(new System.Exception("No arguments to lambda"));
			} 
		}
		//
		// version that takes already-analyzed code: useful in macroexpansion-time
		// state management.
		//
		private LambdaExpr(ArgSpec a, Env e, Expression body)
		{
			m_argspec = a;
			m_parent_env = e;
			m_body = body; 
		}

		/// <param name="args">The argument values. Because lambda binding supports closure 
		/// and function-pointer semantics, this method assumes that the closed
		/// binding environment is the member m_parent_env, not the environment
		/// captured by the evaluator state at the time of the function's application.</param>
		/// <returns> Returns the result of the body expression given as part
		/// as the function's lambda list (vis a vis PrognExpr).</returns>
		public override object Invoke(params object[] args)
		{
			// The new frame is chained to the environment captured at creation, which gives
			// lexical scoping.
			return m_body.execute(new Env(m_parent_env, m_argspec.bind(args)));
		}

		public virtual object execute(Env e)
		{
			// Each evaluation yields a new closure that shares the analyzed body but is bound to
			// the current environment.
			return new LambdaExpr(m_argspec, e, m_body);
		}

		public override string ToString()
		{
			return "(lambda " + Engine.PCons._ToString(m_argspec) + " " + Engine.PCons._ToString(m_body) + ")";
		}
	}
}
