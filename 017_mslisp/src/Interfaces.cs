using System;
using System.IO;
using System.Reflection;
using Engine;

namespace mslisp
{
	/// <summary>
	/// The interpreter as its users see it.
	/// </summary>
	public interface Interpreter
	{
		object eval(object o);
		object eval(string s);
		object eval(TextReader t);
		void load(TextReader t);
		void load_file(string s);
		void add_function(string package, string name, Engine.Function f);
		Assembly add_dotnet_assembly(Assembly a);
		void add_dotnet_type(Type t);
		void add_enum(Type t);
		void add_static_methods(string package, Type t);
		void add_instance_methods(string package, Type t);
		void set_special(string name, object value);
		Symbol intern(string name);
		void add_to_load_path(string path);
		void save(string path);
	}

	/// <summary>
	/// What the expression constructors need while analyzing code.
	/// </summary>
	interface Analyzer
	{
		Expression analyze(object o, Env env);
		Symbol intern(string name);
	}

	/// <summary>
	/// Analyzed code, run in a value environment.
	/// </summary>
	interface Expression
	{
		object execute(Env e);
	}

	/// <summary>
	/// A place that setf can assign.
	/// </summary>
	interface Settable
	{
		object set(object value, Env e);
	}
}
