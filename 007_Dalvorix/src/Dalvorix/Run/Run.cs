using System;
using System.Reflection;

namespace Dalvorix.Run
{
	/// <summary>
	/// A procedure of two arguments (a region's loader takes its input and output arrays).
	/// </summary>
	public delegate void FV<A, B>(A a, B b);

	/// <summary>
	/// The helpers that Reader.ReadAttribute reads a compiled Dalvorix unit with.
	/// </summary>
	public class Module1
	{
		/// <summary>
		/// The first type of the compiled unit (an assembly file) at path.
		/// </summary>
		public static Type lh(string path)
		{
			return Assembly.LoadFrom(path).GetTypes()[0];
		}

		/// <summary>
		/// The full name of the unit's type.
		/// </summary>
		public static string kf(Type t)
		{
			return t.FullName;
		}

		/// <summary>
		/// The full name of the unit's assembly.
		/// </summary>
		public static string kg(Type t)
		{
			return t.Assembly.FullName;
		}
	}
}
