using System;
using Engine;
using System.Reflection;

namespace mslisp
{
	/// <summary>
	/// delegate that invokes an instance method of an object that is given
	/// as the FIRST ARGUMENT in the params list. A fair bit of work, this
	/// is, since we have to munge the available arguments and use them
	/// accordingly. This allows us to use instance methods as method
	/// arguments to things like mapcar, a nice feature.
	/// </summary>
    [Serializable]
	class InstanceMethod : Engine.FunctionBase
	{
		private string m_name;
		public InstanceMethod(string name) 
		{
			m_name = name;
		}
		public override object Invoke(object[] args)
		{
			// The receiver comes first; an empty argument array throws here before any lookup is
			// made.
			object obj = args[0];
			int len = args.Length-1;
			object[] rest = new object[len];
			Array.Copy(args,1,rest,0,len);
			try {
				// The method is looked up on the runtime type of the receiver, so the same binding
				// serves any type with a public method of this name.
				return obj.GetType().InvokeMember(m_name,
									BindingFlags.InvokeMethod |
									BindingFlags.ExactBinding |
									BindingFlags.FlattenHierarchy |
									BindingFlags.Instance |
									BindingFlags.Public,
									null, obj, rest);
			} catch (MissingMethodException) {
				throw new Exception("Could not find method " + m_name);
			}
		}
	}
}
