/*
 * Calls a public static method of a type by name. The overload is chosen from the runtime
 * arguments on every call, so no single MethodInfo is stored.
 */
using System;
using System.Reflection;
using Engine;

namespace mslisp
{
	/// <summary>
	/// invoke the given static method name on the type specified.
	/// </summary>
    [Serializable]
	class StaticMethod : FunctionBase
	{
		private Type m_type;
		private String m_name;

		public StaticMethod(Type t, String name)
		{
			m_type = t;
			m_name = name;
		}
		public override object Invoke(params object[] args)
		{
			try {
				// ExactBinding requires the argument types to match the parameter types exactly.
				return m_type.InvokeMember(m_name,
									BindingFlags.InvokeMethod |
									BindingFlags.FlattenHierarchy |
									BindingFlags.Static |
									BindingFlags.Public |
									BindingFlags.ExactBinding,
									null, null, args);
			} catch (MissingMethodException) {
				throw new Exception("Could not find method " + m_name);
			}
		} 
	}
}
