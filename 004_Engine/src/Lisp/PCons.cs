using System;
using System.Text;

namespace Engine
{
	/// <summary>
	/// A list cell; the empty list is null.
	/// </summary>
	[Serializable]
	public class PCons
	{
		public object hd;
		public PCons tl;

		public PCons(object hd, PCons tl)
		{
			this.hd = hd;
			this.tl = tl;
		}

		public object[] ToArray()
		{
			// The length is counted first so the array is sized once.
			object[] a = new object[length(this)];
			PCons l = this;
			for (int i = 0; i < a.Length; i++, l = l.tl) {
				a[i] = l.hd;
			}
			return a;
		}

		public static int length(PCons l)
		{
			int n = 0;
			for (; l != null; l = l.tl) n++;
			return n;
		}

		public static PCons reverse(PCons l)
		{
			PCons r = null;
			// This builds a new list and leaves l unchanged: (1 2 3) gives (3 2 1).
			for (; l != null; l = l.tl) r = new PCons(l.hd, r);
			return r;
		}

		/// <summary>
		/// The list of a's elements from index start on.
		/// </summary>
		public static PCons FromArray(object[] a, int start)
		{
			PCons r = null;
			// The list is built from the end so the cells come out in array order.
			// FromArray({a,b,c}, 1) gives (b c); a start at or past the length gives null.
			for (int i = a.Length - 1; i >= start; i--) r = new PCons(a[i], r);
			return r;
		}

		public static string _ToString(object o)
		{
			// null prints as nil because it is the empty list. A nested list prints as (1 (2 3)).
			if (o == null) return "nil";
			PCons l = o as PCons;
			if (l == null) return o.ToString();
			StringBuilder sb = new StringBuilder("(");
			for (; l != null; l = l.tl) {
				sb.Append(_ToString(l.hd));
				if (l.tl != null) sb.Append(' ');
			}
			return sb.Append(')').ToString();
		}

		public override string ToString()
		{
			return _ToString(this);
		}
	}
}
