/*
 * Names whichever method calls GetCurrentMethodName as declaring type FullName plus method name,
 * read one stack frame up.
 */
using System.Reflection;

namespace Valbeza.Nimbus.Core {
	public class Reflections {
		public static string GetCurrentMethodName() {
			var stackFrame = new System.Diagnostics.StackFrame(1);
			MethodBase method = stackFrame.GetMethod();
			return string.Format("{0}.{1}", method.DeclaringType.FullName, method.Name);
		}
	}
}
