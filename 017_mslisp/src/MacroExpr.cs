using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// Represents a macro expression and has the same semantics as LambdaExpr except for
	/// how the expression is evaluated.
	/// </summary>
	[Serializable]
	class MacroExpr : LambdaExpr
	{
		public MacroExpr(Analyzer i, Env e, Engine.PCons args)
			: base(i, e, args) {
		}
		public override object execute(Env e)
		{
			// Evaluating a macro yields the analyzed object itself, not a closure over the current
			// environment.
			return this;
		}
	}
}
