using System;
using Workflow.Run;

namespace Mcd
{
	/// <summary>
	/// The two parts of a complex number.
	/// </summary>
	[Serializable]
	public struct num_val
	{
		public double rp;
		public double ip;
	}

	/// <summary>
	/// A complex number value (imaginary part 0 for a real number).
	/// </summary>
	[Serializable]
	public sealed class NumVal
	{
		public num_val Data;

		public NumVal()
		{
		}

		public NumVal(double rp)
		{
			Data.rp = rp;
		}

		public NumVal(double rp, double ip)
		{
			Data.rp = rp;
			Data.ip = ip;
		}

		/// <summary>
		/// The value as an integer; raises msg for argument param unless it is a real integer.
		/// </summary>
		public int asInt(string msg, uint param)
		{
			if (Data.ip != 0 || Data.rp != Math.Floor(Data.rp) || Math.Abs(Data.rp) > int.MaxValue)
				AppException.Raise(msg, param);
			return (int)Data.rp;
		}

		/// <summary>
		/// Raises "no value" for a missing value (null), else gives it back.
		/// </summary>
		public static object NotNoValue(object o)
		{
			if (o == null) AppException.Raise("no value");
			return o;
		}

		public override bool Equals(object obj)
		{
			NumVal n = obj as NumVal;
			return n != null && n.Data.rp == Data.rp && n.Data.ip == Data.ip;
		}

		public override int GetHashCode()
		{
			return Data.rp.GetHashCode() ^ Data.ip.GetHashCode();
		}

		public override string ToString()
		{
			return Data.ip == 0 ? Data.rp.ToString() : Data.rp + (Data.ip < 0 ? "-" : "+") + Math.Abs(Data.ip) + "i";
		}
	}
}
