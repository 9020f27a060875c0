using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// references the Constructor in the given Type.
	/// </summary>
	[Serializable]
	class Constructor : FunctionBase
	{
		private Type m_type;
		public Constructor(Type t) 
		{
			m_type = t;
		}
		public override object Invoke(params object[] args)
		{
			// Activator picks the constructor from the runtime types of the arguments.
			return Activator.CreateInstance(m_type, args);
		} 
	}
}
