using System;
using mslisp;

// Loads demo.lisp into a new interpreter, then shows the interpreter's errors.
class Program
{
	static void Main()
	{
		Interpreter lisp = Factory.NewInterpreter();
		lisp.add_static_methods("Math", typeof(Math));
		lisp.add_instance_methods("dotnet", typeof(Exception));
		lisp.add_to_load_path(AppDomain.CurrentDomain.BaseDirectory);
		lisp.load_file("demo.lisp");
		foreach (string mistake in new string[] { "(printn no-such-symbol)", "(load 42)" }) {
			try {
				lisp.eval(mistake);
			} catch (Exception e) {
				Console.WriteLine(mistake + " -> error: " + e.Message);
			}
		}
	}
}
