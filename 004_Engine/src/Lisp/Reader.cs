using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Engine
{
	/// <summary>
	/// Reads Lisp text: lists, strings, numbers (int, else double) and atoms, which are
	/// handed to the intern function. A reader macro character calls its ReadFunction.
	/// </summary>
	[Serializable]
	public class Reader
	{
		private InternFunction m_intern;
		private Hashtable m_macros = new Hashtable();

		public Reader(InternFunction intern)
		{
			m_intern = intern;
		}

		/// <param name="terminating">Whether the character also ends an atom.</param>
		public void add_reader_macro(char ch, ReadFunction f, bool terminating)
		{
			m_macros[ch] = new object[] { f, terminating };
		}

		private bool ends_atom(int ch)
		{
			if (ch == -1 || Char.IsWhiteSpace((char)ch) || ch == '(' || ch == ')' || ch == '"' || ch == ';') return true;
			object[] m = m_macros[(char)ch] as object[];
			return m != null && (bool)m[1];
		}

		private int skip_blank(PushbackReader t)
		{
			for (;;) {
				int ch = t.Peek();
				if (ch == ';') {
					while (ch != -1 && ch != '\n') ch = t.Read();
				} else if (ch != -1 && Char.IsWhiteSpace((char)ch)) {
					t.Read();
				} else {
					return ch;
				}
			}
		}

		/// <summary>
		/// Reads one form; null at the end of the text.
		/// </summary>
		public object read(PushbackReader t)
		{
			int ch = skip_blank(t);
			if (ch == -1) return null;
			t.Read();
			object[] m = m_macros[(char)ch] as object[];
			if (m != null) return ((ReadFunction)m[0])(this, t, ch);
			if (ch == '(') {
				PCons l = null;
				while ((ch = skip_blank(t)) != ')') {
					if (ch == -1) throw new Exception("end of text in list");
					l = new PCons(read(t), l);
				}
				t.Read();
				return PCons.reverse(l);
			}
			if (ch == ')') throw new Exception("unexpected )");
			StringBuilder sb = new StringBuilder();
			if (ch == '"') {
				while ((ch = t.Read()) != '"') {
					if (ch == -1) throw new Exception("end of text in string");
					if (ch == '\\') {
						ch = t.Read();
						if (ch == 'n') ch = '\n';
						else if (ch == 't') ch = '\t';
					}
					sb.Append((char)ch);
				}
				return sb.ToString();
			}
			sb.Append((char)ch);
			while (!ends_atom(t.Peek())) sb.Append((char)t.Read());
			string s = sb.ToString();
			int i;
			double d;
			if (int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i)) return i;
			if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
			return m_intern(s);
		}
	}
}
