using System;
using System.Text;
using Engine;

namespace mslisp
{
	/// <summary>
	/// (apply f arg... list): f invoked on the args followed by the list's elements.
	/// </summary>
	[Serializable]
	class ApplyFunction : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			object[] last = args[args.Length - 1] == null ? new object[0] : ((PCons)args[args.Length - 1]).ToArray();
			object[] all = new object[args.Length - 2 + last.Length];
			Array.Copy(args, 1, all, 0, args.Length - 2);
			Array.Copy(last, 0, all, args.Length - 2, last.Length);
			return ((Function)args[0]).Invoke(all);
		}
	}

	/// <summary>
	/// (strcat x...): the printed forms of the arguments joined.
	/// </summary>
	[Serializable]
	class StrcatFunction : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			StringBuilder sb = new StringBuilder();
			foreach (object o in args) {
				sb.Append(PCons._ToString(o));
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// + (sign 1) and - (sign -1): the first argument plus sign times each further one; a
	/// single argument is multiplied by sign. Integers stay integers, else doubles.
	/// </summary>
	[Serializable]
	class PlusFunction : FunctionBase
	{
		private int m_sign;

		public PlusFunction(int sign)
		{
			m_sign = sign;
		}

		public override object Invoke(params object[] args)
		{
			if (args.Length == 0) return 0;
			bool ints = true;
			foreach (object o in args) {
				ints = ints && o is int;
			}
			if (ints) {
				int n = args.Length == 1 ? m_sign * (int)args[0] : (int)args[0];
				for (int x = 1; x < args.Length; x++) n += m_sign * (int)args[x];
				return n;
			}
			double d = args.Length == 1 ? m_sign * Convert.ToDouble(args[0]) : Convert.ToDouble(args[0]);
			for (int x = 1; x < args.Length; x++) d += m_sign * Convert.ToDouble(args[x]);
			return d;
		}
	}

	/// <summary>
	/// (signal x): throws x if it is an exception, else an exception with x's printed form.
	/// </summary>
	[Serializable]
	class SignalFunction : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			Exception e = args[0] as Exception;
			throw e ?? new Exception(PCons._ToString(args[0]));
		}
	}
}
