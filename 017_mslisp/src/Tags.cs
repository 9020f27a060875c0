using System;

namespace mslisp
{
	/// <summary>
	/// Comparison of symbols without the tags read as tag:name.
	/// </summary>
	public class Tags
	{
		public static object StripTag(object o)
		{
			TaggedSymbol t = o as TaggedSymbol;
			return t != null ? t.symbol : o;
		}

		public static bool EqualsNoTags(object a, object b)
		{
			return Object.Equals(StripTag(a), StripTag(b));
		}
	}
}
