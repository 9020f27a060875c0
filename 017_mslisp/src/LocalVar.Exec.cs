using System;

namespace mslisp
{
	partial class LocalVar
	{
		public virtual object execute(Env e)
		{
			return e.lookup(this);
		}

		public virtual object set(object value, Env e)
		{
			// lookup returns a reference to the variable's slot, so this assignment changes the
			// environment itself.
			return e.lookup(this) = value;
		}
	}
}
