using System;

namespace mslisp
{
	/// <summary>
	/// Represent a binding environment for an interpreter.
	/// </summary>
	/// <remarks>
	/// An environment serves as an execution closure on an interpreter, complete
	/// with a parent enviroment pointer to support static nesting. An environment
	/// has one of two forms: Env(parent, object[]) holds the values of a function
	/// activation. Env(parent, PCons) holds the variable names used while analyzing
	/// code, which allows the LocalVar expression type to index and find the thing it
	/// needs by level and position rather than having to look it up by name.
    /// 
    /// Lookups return a reference to the binding so that it can be modified.
	/// </remarks>
	[Serializable]
	class Env
	{
		private Env m_parent;
		private Engine.PCons m_vars;
		private object[] m_vals;
		/// <summary>
		/// m_size is zero for value environments, so lookup by symbol passes over them.
		/// </summary>
		private int m_size; // number of variable names

		public Env(Env parent, object[] vals)
		{
			m_parent = parent;
			m_vals = vals;
		}

		public Env(Env parent, Engine.PCons vars)
		{
			m_parent = parent;
			m_vars = vars;
            m_size = Engine.PCons.length(vars);
        }

		public ref object lookup(LocalVar v)
		{
			// walk up the ancestor chain, using the parent pointer member.
			Env e = this;
			// The level counts how many parents to walk; it must match the nesting that analysis
			// saw, or this dereferences the wrong frame.
			for (int i = v.level; i > 0; i--) {
				e = e.m_parent;
			}
			// Returning by reference lets setf write straight into the activation's slot.
			return ref e.m_vals[v.index];
		}

		public LocalVar lookup(Symbol s)
		{
			int level = 0;
			for (Env e = this; e != null; e = e.m_parent, level++)
			{
				Engine.PCons l = e.m_vars;
				for (int x = 0; x < e.m_size; x++)
				{
					// Names are compared by reference, and the innermost binding wins on
					// shadowing.
					if ((object)s == l.hd) return new LocalVar(s, level, x);
					l = l.tl;
				}
			}
			return null;
		}

    }
}
