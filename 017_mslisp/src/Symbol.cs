using System;

namespace mslisp
{
	/// <summary>
	/// A named value cell; a symbol is unbound until set_value is first called.
	/// </summary>
	[Serializable]
	public class Symbol
	{
		private string m_name;
		private object m_value;
		private bool m_bound;

		public Symbol(string name)
		{
			m_name = name;
		}

		public string name
		{
			get { return m_name; }
		}

		public virtual bool is_bound()
		{
			return m_bound;
		}

		public virtual object get_value()
		{
			return m_value;
		}

		public virtual object set_value(object v)
		{
			m_value = v;
			m_bound = true;
			return v;
		}

		public override string ToString()
		{
			return m_name;
		}
	}

	/// <summary>
	/// A symbol read as tag:name. Its value is the value of the untagged symbol.
	/// </summary>
	[Serializable]
	public class TaggedSymbol : Symbol
	{
		public Symbol tag;
		public Symbol symbol;

		public TaggedSymbol(Symbol tag, Symbol symbol)
			: base(tag.name + ":" + symbol.name)
		{
			this.tag = tag;
			this.symbol = symbol;
		}

		public override bool is_bound()
		{
			return symbol.is_bound();
		}

		public override object get_value()
		{
			return symbol.get_value();
		}

		public override object set_value(object v)
		{
			return symbol.set_value(v);
		}
	}
}
