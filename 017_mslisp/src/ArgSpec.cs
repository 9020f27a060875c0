using System;

namespace mslisp
{
	/// <summary>
	/// Represents a binding list with an indication of whether there is one-and-only-
	/// one &rest symbol and, if so, where it is.
	/// </summary>
	[Serializable]
	class ArgSpec {
		
		private Engine.PCons m_param_names;
		private int m_num_params;
		private bool m_has_rest;
		
		public ArgSpec(Analyzer i, object @params) {
            Engine.PCons pcons =@params as Engine.PCons;
			//
			// look for &rest
			//
			Engine.PCons l;
			// &rest is compared by reference to the symbol interned as lisp.&rest.
			object o = i.intern("lisp.&rest");
			if (pcons != null) {
				for(;;) {
					object d = pcons.hd;
					if (d == o) break;
					// Names are collected in reverse and then reversed once at the end, so they
					// come out in declaration order.
					m_param_names = new Engine.PCons(d,m_param_names);
					m_num_params++;
					pcons = pcons.tl;
					if (pcons == null /* no &rest clause */) break;
				}
				if (pcons != null) {
					l = pcons.tl;
					// Exactly one name must follow &rest; anything after that name is ignored.
					if (l != null && l.hd != null) {
						m_param_names = new Engine.PCons(l.hd,m_param_names);
						m_num_params++;
						m_has_rest = true;
					} else {
						throw (new System.Exception("Invalid argument specification: "+@params));
					}
				}
			}
			// A non-list parameter spec yields no parameters at all.
			m_param_names = Engine.PCons.reverse(m_param_names);
		}
		
		public Engine.PCons @params() {
			return m_param_names;
		}
		
		public object[] bind(object[] args) {
			if (!m_has_rest)
				return args;
			else {
				object[] newargs = new object[m_num_params];
				// Fixed arguments are copied by position and the remainder becomes a list. For
				// three params with rest and args (1 2 3 4) the result is [1, 2, (3 4)].
				for(int x=0;x<m_num_params-1;x++) {
					newargs[x] = args[x];
				}
				newargs[m_num_params-1] = Engine.PCons.FromArray(args, m_num_params-1);
				return newargs;
			}
		}

		public override string ToString() {
			return Engine.PCons._ToString(m_param_names);
		}
	}
}
