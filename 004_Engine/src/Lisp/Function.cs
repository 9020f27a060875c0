using System;

namespace Engine
{
	/// <summary>
	/// Anything the interpreter can apply to an array of argument values.
	/// </summary>
	public interface Function
	{
		object Invoke(params object[] args);
	}

	[Serializable]
	public abstract class FunctionBase : Function
	{
		public abstract object Invoke(params object[] args);
	}

	public delegate object BuiltinDelegate(object[] args);
	public delegate object InternFunction(string name);
	public delegate object ReadFunction(Reader r, PushbackReader t, int ch);
}
