using System;
using Engine;

namespace mslisp
{
	/// <summary>
	/// this class allows you to create a new builtin function by defining
	/// a method in a one-arg form (that is, a single argument that
	/// consumes all args.
	/// </summary>
	[Serializable]
	class DelegateFunction : Engine.FunctionBase
	{
		private BuiltinDelegate m_delegate;
		public DelegateFunction(BuiltinDelegate d)
		{
			m_delegate = d;
		}

		public override object Invoke(object[] args)
		{
			// The delegate receives the raw argument array and must check the count and types
			// itself.
			return m_delegate(args);
		}
	}
}
