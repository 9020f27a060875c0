using System;
using System.Collections;

namespace mslisp
{
	/// <summary>
	/// A named set of symbols, some of which are exported to the packages that use it.
	/// </summary>
	[Serializable]
	public class Package
	{
		private string m_name;
		private Hashtable m_symbols = new Hashtable();
		private Hashtable m_exports = new Hashtable();

		public Package(string name)
		{
			m_name = name;
		}

		public Symbol intern(string name)
		{
			Symbol s = m_symbols[name] as Symbol;
			if (s == null) {
				s = new Symbol(name);
				m_symbols[name] = s;
			}
			return s;
		}

		public Symbol _export(string name)
		{
			return _export(intern(name));
		}

		public Symbol _export(Symbol s)
		{
			m_exports[s.name] = s;
			return s;
		}

		public Symbol find_export(string name)
		{
			return m_exports[name] as Symbol;
		}

		public override string ToString()
		{
			return "#<package " + m_name + ">";
		}
	}
}
