using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// Use method as a builtin function.
	/// </summary>
	[Serializable]
	class SingleMethod : Engine.FunctionBase
	{
		private System.Reflection.MethodInfo m_info;
		public SingleMethod(System.Reflection.MethodInfo m)
		{
			m_info = m;
		}
		public override object Invoke(object[] args)
		{
			// The target is null, so this works only for static methods; MethodInfo.Invoke checks
			// the argument count and types.
			return m_info.Invoke(null, args);
		}
	}
}
