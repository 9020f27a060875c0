using System;
using System.IO;
using System.Collections;
using System.Threading;
using System.Reflection;
using System.Diagnostics;

using Engine;

namespace mslisp
{
    /// <summary>
    /// Implementation of an interpreter API using PCons, Reader, and the rest of
    /// the MSLisp elements as appropriate.
    /// </summary>
    [Serializable]
    internal class InterpreterImp : Interpreter, Analyzer
    {
		/// <summary>
		/// Reads source text and turns atom names into symbols through _intern, so reading depends
		/// on the package state at read time.
		/// </summary>
		private Engine.Reader m_reader;
		private Hashtable m_packages;
		/// <summary>
		/// Stack of packages searched, most recently pushed first, for exported symbols before
		/// falling back to the current package.
		/// </summary>
		private Stack m_used_packages;
		private Package m_current_package;
		/// <summary>
		/// Each entry is an object[2] of current package and used-package stack, pushed by
		/// push_state and popped by pop_state.
		/// </summary>
		private Stack m_state_stack;
		
		//
		// the keywords for our core special forms
		//
		private Symbol SETF;
		private Symbol DEFMACRO;
		private Symbol LAMBDA;
		private Symbol QUOTE;
		private Symbol IF;
		private Symbol PROGN;
		private Symbol CAR;
		private Symbol CDR;
		private Symbol UNWIND_PROTECT;
		private Symbol IGNORE_ERRORS;
		private Symbol HANDLER_CASE;
		//
		// the symbols for our reader macros
		//
		private Symbol BACKQUOTE;
		private Symbol COMMA;
		private Symbol COMMA_AT;

        /// <summary>
        /// The PathCache object is needed for directory recusion and file lookup
        /// </summary>
		private PathCache m_paths;

        /// <summary>
        /// Counter for the symbols created by gensym.
        /// </summary>
		private static uint gensym_counter;

        /// <summary>
        /// This function tries to find a package in the string map.  If there is no such
        /// package in the string map, then it creates a new package and inserts it into
        /// the string map with that name.
        /// </summary>
        /// <param name="name">The name of the package to find-or-create.</param> 
		private Package get_package(string name)
		{
			// Hashtable returns null for a missing key, which is what triggers creation of the
			// package.
			object p = m_packages[name];
			if (p != null) {
				return (Package)p;
			}
			Package newp = new Package(name);
			m_packages.Add(name, newp);
			return newp;
		}

        /// <summary>
        /// Use a package to resolve methods.  If these names clash, we might get
        /// upset.
        /// </summary>
        /// <param name="p">The name of the package to use.</param>
		private Package use_package(Package p)
		{
			// Pushing puts this package ahead of earlier ones, so its exports win when names
			// clash.
			m_used_packages.Push(p);
			return p;
		}

        /// <summary>
        /// Export name from the lisp package.
        /// </summary> 
		private Symbol global(string name)
		{
			return get_package("lisp")._export(name);
		}

        /// <summary>
        /// Save state and restore it.  This allows us to map a package to a particular
        /// set of used packages.
        /// </summary>
		private void push_state() 
		{
            object[] state = new object[2];
			state[0] = m_current_package;
			// Only the reference is saved, so callers must install a new Stack rather than mutate
			// this one if the saved set is to survive.
			state[1] = m_used_packages;
			m_state_stack.Push(state);
		}

		private void pop_state()
		{
			// Calls must pair with push_state; popping an empty stack throws
			// InvalidOperationException.
			object[] state = (object[])m_state_stack.Pop();
			m_current_package = (Package)state[0];
			m_used_packages = (Stack)state[1];
		}

		//
		// Interpreter methods
		//
        
        /// <summary>
        /// Evaluate an object.
        /// </summary>
        /// <param name="o">The object to evaluate.</param> 
		public virtual object eval(object o)
		{
			// A null environment means top-level code, so every symbol analyzes to a GlobalVar.
			return analyze(o, null).execute(null);
		}

        /// <summary>
        /// Evaluate a string using the current state of the interpreter.
        /// </summary>
        /// <param name="s">The string to read and evaluate.</param> 
		public virtual object eval(string s)
		{
			PushbackReader t = new PushbackReader(new StringReader(s));
			// Only the first form in the string is read and evaluated; any text after it is
			// ignored.
			return eval(m_reader.read(t));
		}

        /// <summary>
        /// Evaluate a stream of text using the state of the interpreter.
        /// </summary>
        /// <param name="t">The object to read text from.</param> 
		public virtual object eval(TextReader t)
		{
			PushbackReader r = new PushbackReader(t);
			return eval(m_reader.read(r));
		}

        /// <summary>
        /// Support a read and eval that uses the state of the interpreter.
        /// </summary>
        /// <param name="r">The object to read text from.</param> 
		private object eval(PushbackReader r)
		{
			return eval(m_reader.read(r));
		}

        //
		// Constructor. 
        //
		public InterpreterImp()
		{
            //
			// First, set up the package system.  Essentially the object initializes the
			// mapping from text names to Package objects, then sets the current package
            // and uses it.
            //
			m_reader = new Engine.Reader(new Engine.InternFunction(this._intern));
			// Packages must exist before the reader interns anything, since _intern goes through
			// get_package.
			m_packages = new Hashtable();
			m_used_packages = new Stack();
			m_state_stack = new Stack();
			m_paths = new PathCache();
            Package l = this.get_package("lisp");
            // The lisp package is both used and current, so names resolve to its exports first and
            // new names are interned there.
            this.m_used_packages.Push(l);
            this.m_current_package = l;
            // Load path starts with the working directory at construction time.
            this.m_paths.AddPaths(System.IO.Directory.GetCurrentDirectory());

			// create the keywords for our specials.  This procedure means that distinct
			// keywords will be created so that later users can change the global state without
			// affecting interpretation.

			SETF = global("setf");
			DEFMACRO = global("defmacro");
			LAMBDA = global("lambda");
			QUOTE = global("quote");
			IF = global("if");
			PROGN = global("progn");
			CAR = global("car");
			CDR = global("cdr");
			UNWIND_PROTECT = global("unwind-protect");
			IGNORE_ERRORS = global("ignore-errors");
			HANDLER_CASE = global("handler-case");

			// set up the symbols for the reader macros.  These are keyword symbols.
			BACKQUOTE = intern(":backquote");
			COMMA  = intern(":comma");
			COMMA_AT = intern(":comma-at");

            //
            // register the standard reader macros on the main reader.
            // this object manages reader macros.
			ReadFunction rm = new ReadFunction(readm);
            // The same handler serves all three characters and dispatches on the character itself.
            m_reader.add_reader_macro('\'', rm, true);
            m_reader.add_reader_macro('`', rm, true);
            m_reader.add_reader_macro(',', rm, true);

			// stash standard library of functions.
			add_function("lisp", "car", new StandardBuiltins_car_Builtin());
			add_function("lisp", "cdr", new StandardBuiltins_cdr_Builtin());
			add_function("lisp", "cons", new StandardBuiltins_cons_Builtin());
			add_function("lisp", "length", new StandardBuiltins_length_Builtin());
			add_function("lisp", "mapcar", new StandardBuiltins_mapcar_Builtin());
			add_function("lisp", "every", new StandardBuiltins_every_Builtin());
			add_function("lisp", "some", new StandardBuiltins_some_Builtin());
			add_function("lisp", "mapenum", new StandardBuiltins_mapenum_Builtin());
			add_function("lisp", "maptree_accum", new StandardBuiltins_maptree_accum_Builtin());
			add_function("lisp", "remove_if", new StandardBuiltins_remove_if_Builtin());
			add_function("lisp", "nth", new StandardBuiltins_nth_Builtin());
			add_function("lisp", "last", new StandardBuiltins_last_Builtin());
			add_function("lisp", "butlast", new StandardBuiltins_butlast_Builtin());
			add_function("lisp", "eq", new StandardBuiltins_eq_Builtin());
			add_function("lisp", "atom", new StandardBuiltins_atom_Builtin());
			add_function("lisp", "error", new StandardBuiltins_error_Builtin());
			add_function("lisp", "quit", new StandardBuiltins_quit_Builtin());
			add_function("lisp", "_unsigned", new StandardBuiltins__unsigned_Builtin());
			add_function("lisp", "_gt", new StandardBuiltins__gt_Builtin());
			add_function("lisp", "_lt", new StandardBuiltins__lt_Builtin());
			add_function("lisp", "_eq", new StandardBuiltins__eq_Builtin());
			add_function("lisp", "eqt", new StandardBuiltins_eqt_Builtin());
			add_function("lisp", "no_tag", new StandardBuiltins_no_tag_Builtin());
			add_function("lisp", "find_tag", new StandardBuiltins_find_tag_Builtin());
			add_function("lisp", "find_tag_on", new StandardBuiltins_find_tag_on_Builtin());
			add_function("lisp", "set_tag", new StandardBuiltins_set_tag_Builtin());
			add_function("lisp", "_append", new StandardBuiltins__append_Builtin());
			add_function("lisp", "_clr_vec", new StandardBuiltins__clr_vec_Builtin());
			add_function("lisp", "print", new StandardBuiltins_print_Builtin());
			add_function("lisp", "printn", new StandardBuiltins_printn_Builtin());
			add_function("lisp", "debug_out", new StandardBuiltins_debug_out_Builtin());
			add_function("lisp", "pass", new StandardBuiltins_pass_Builtin());
			add_function("lisp", "pquote", new StandardBuiltins_pquote_Builtin());
			add_function("lisp", "make_hash_table", new StandardBuiltins_make_hash_table_Builtin());
			add_function("lisp", "make_hash_table1", new StandardBuiltins_make_hash_table1_Builtin());
			add_function("lisp", "set_hash", new StandardBuiltins_set_hash_Builtin());
			add_function("lisp", "get_hash", new StandardBuiltins_get_hash_Builtin());
			add_function("lisp", "remove_hash", new StandardBuiltins_remove_hash_Builtin());
			add_function("lisp", "contains_hash", new StandardBuiltins_contains_hash_Builtin());
			add_function("lisp", "comparer", new StandardBuiltins_comparer_Builtin());
			add_function("lisp", "ToString", new Object_ToString_Builtin());
			add_function("lisp", "Equals", new Object_Equals_Builtin());
			add_function("lisp", "WaitOne", new SafeMutex_WaitOne_Builtin());
			add_function("lisp", "ReleaseMutex", new SafeMutex_ReleaseMutex_Builtin());
			add_function("lisp", "AddTask", new EngQueue_AddTask_Builtin());
			add_function("lisp", "intern", new Interpreter_intern_Builtin());
			add_function("lisp", "EqualsNoTags", new Tags_EqualsNoTags_Builtin());
			add_function("lisp", "StripTag", new Tags_StripTag_Builtin());
			add_function("lisp", "Enter", new SafeMonitor_Enter_Builtin());
			add_function("lisp", "Exit", new SafeMonitor_Exit_Builtin());
			add_function("lisp", "TryEnter", new SafeMonitor_TryEnter_Builtin());
			add_function("lisp", "apply", new ApplyFunction());
			add_function("lisp", "strcat", new StrcatFunction());
			// The argument is passed as a sign, giving addition for + and subtraction for -.
			add_function("lisp", "+", new PlusFunction(1));
			add_function("lisp", "-", new PlusFunction(-1));
			add_function("lisp", "signal", new SignalFunction());
			// Hyphenated aliases bind the same builtin classes as the underscored names above.
			add_function("lisp", "no-tag", new StandardBuiltins_no_tag_Builtin());
			add_function("lisp", "find-tag", new StandardBuiltins_find_tag_Builtin());
			add_function("lisp", "find-tag-on", new StandardBuiltins_find_tag_on_Builtin());
			add_function("lisp", "set-tag", new StandardBuiltins_set_tag_Builtin());
			add_function("lisp", "load", new DelegateFunction(new BuiltinDelegate(this._load)));
			add_function("lisp", "use-package", new DelegateFunction(new BuiltinDelegate(this._use_package)));
			add_function("lisp", "in-package", new DelegateFunction(new BuiltinDelegate(this._in_package)));
			add_function("lisp", "export", new DelegateFunction(new BuiltinDelegate(this._export)));
			add_function("lisp", "gensym", new DelegateFunction(new BuiltinDelegate(this._gensym)));

			//
			// Insert the core binding to the interpreter.
			//
			get_package("lisp")._export("*interpreter*").set_value(this);
			// nil is bound last to null, so that Lisp code reading nil gets a CLR null.
			get_package("lisp")._export("t").set_value(true);
            Package p0 = this.get_package("lisp");
            Symbol s0 = p0._export("nil");
            s0.set_value(null);
		}

        /// <summary>
        /// For an object o of type t, expose the method names in t in package package.
        /// For eachmethod fname, we add the symbol, package:fname to be bound to a
        /// SingleMethod object with the method info preserved.
        /// </summary>
        /// <param name="package">The name of the package to create and in which to expose methods.</param>
        /// <param name="t">The name of the type whose methods to expose.</param> 
		public void add_as_builtins(string package, Type t)
		{
			// DeclaredOnly leaves out inherited statics; overloads share mi.Name, so a later
			// overload replaces the earlier binding.
			foreach (MethodInfo mi in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
				add_function(package, mi.Name, new SingleMethod(mi));
			}
        }

        /// <summary>
        /// This works as the add_as_builtins method, but binds each static method name
        /// in package to a StaticMethod object that invokes the method on the type by name.
        /// </summary>
        /// <param name="package">The name of the package to create and in which to expose methods.</param>
        /// <param name="t">The name of the type whose methods to expose.</param> 
		public void add_static_methods(string package, Type t)
		{
			foreach (MethodInfo mi in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
				string name = mi.Name;
				// The package is named by the type's full name, so statics are reached as
				// Namespace.Type.Method. StaticMethod resolves the overload by name at call time.
				get_package(package)._export(name).set_value(new StaticMethod(t, name));
			}
		}

        /// <summary>
        /// Create an InstanceMethod object that represents a delegate that will be outfitted
        /// with an instance prior to delegate invocation (at which point the InstanceMethod
        /// instance will act as a static method).
        /// </summary>
        /// <param name="package">The name of the package in which to expose methods.</param>
        /// <param name="t">The name of the type whose methods to expose.</param> 
		public void add_instance_methods(string package, Type t)
		{
            foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                string name = mi.Name;
                // Every type writes into the shared dotnet package, so a method name from a later
                // type replaces the earlier binding of the same name.
                this.get_package(package)._export(name).set_value(new InstanceMethod(name));
            }
        }

        /// <summary>
        /// Add an enumeration type to the package named by the type.
        /// </summary>
        /// <param name="t">The type of the enumerator to expose</param>
		public void add_enum(Type t)
		{
            string[] names = Enum.GetNames(t);
            Array values = Enum.GetValues(t);
            for (int i = 0; i < names.Length; i++)
            {
                // Values are taken by index in the same order as GetNames, so name and value pair
                // up.
                get_package(t.FullName)._export(names[i]).set_value(values.GetValue(i));
            }
		}

        /// <summary>
        /// Add a .NET type to the package named by its namespace.
        /// </summary>
        /// <param name="t">The name of a .NET type that is to be exported.</param>
		public void add_dotnet_type(Type t)
		{
			string name = t.FullName;
			// Types with no namespace have no period and go into the lisp package.
			int last = name.LastIndexOf('.');
			string nsn;
            if (t.IsEnum)
            {
                add_enum(t);
                return;
            }
            if (last < 0)
            {
                nsn = "lisp";
            }
            else
            {
                nsn = name.Substring(0, last);
            }
            object c = new Constructor(t);
            // The type's short name is bound to a Constructor in its namespace package.
            get_package(nsn)._export(t.Name).set_value(c);
            // These types get a constructor binding only; their static and instance methods are
            // not exposed.
            if (
                !name.Equals("System.Threading.CompressedStack") &&
                !name.Equals("System.Security.SecurityManager") && 
                !name.Equals("System.Runtime.Serialization.Formatters.InternalRM") && 
                !name.Equals("System.Runtime.Serialization.Formatters.InternalST") && 
                !name.Equals("System.Threading.Thread"))
            {
                add_static_methods(name, t);
                // all instance methods are aliased in the dotnet package.
                add_instance_methods("dotnet", t); 
            }
		}

		public void reset_path_cache()
		{
			// The new cache holds no paths, not even the working directory added in the
			// constructor.
			m_paths = new PathCache();
		}

		public virtual void save(string path)
		{
			try {
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
					new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				string dir = System.IO.Path.GetDirectoryName(path);
				if (dir.Length > 0) System.IO.Directory.CreateDirectory(dir);
				System.IO.Stream stream = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
				// The whole interpreter graph is serialized, so every object reachable from
				// packages and symbols must be [Serializable].
				bf.Serialize(stream, this);
				stream.Close();
			} catch (Exception) {
				System.Diagnostics.Trace.Assert(false); 
				throw;
			}
		}

        //
        // Analyzer methods
        //

        /// <summary>
        /// Return an object for name.
        /// </summary>
        /// <param name="name">The name to look up. 
        ///                 <ul><li>
        ///                     If name starts with a ":" character, then the symbol is
        ///                     looked up in the keyword package.
        ///                 </li></ul>
        /// </param>
		public virtual object _intern(string name)
		{
            return intern(name);
		}

		public virtual Symbol intern(string name)
		{
            int n = name.Length;
			// A lone ":" becomes the empty-named keyword.
			if (n > 0) {
                //
                // key words are kept in the distinct keyword package and are never
                // looked up anywhere else.
                //
                if (name[0] == ':') return get_package("keyword")._export(name.Substring(1));
			}

			// A quoted string gets no lookup of tags or packages.
			bool quoted = n > 1 && name[0] == '"' && name.LastIndexOf('"') == (n-1);

            //
            // if we _don't_ have a quoted string and we have a tag (name:name)
            // or a package (name.name), then this symbol is resolved _now_.
            //
			if (!quoted) {
                // The last colon splits tag from name, so "a:b:c" becomes a tag of "a:b" on "c",
                // with the left part parsed again.
                int tagindex = name.LastIndexOf(':');
                if (tagindex != -1)
                {
                    return new TaggedSymbol(intern(name.Substring(0, tagindex)),
                        intern(name.Substring(tagindex + 1)));
                }

				int period = name.LastIndexOf('.');
				// The period test runs after the colon test, so a name with both is parsed as a
				// tag first.
				if (period != -1 && name[0] != '"') {
					string pstr = name.Substring(0, period);
					if (pstr.Length > 0) {
                        char fc = pstr[0];

                        //
                        // we ensure here that the package part isn't the start of a number
                        // (e.g. 1.5 or -.005).
                        //

                        if (
                            !Char.IsDigit(fc) &&
                            fc != '-' &&
                            fc != '+')
                        {
                            // The package part is found or created by name, and the name is
                            // interned there, not exported. For "sys.foo" the result is foo in
                            // package sys.
                            return get_package(pstr).intern(name.Substring(period + 1));
                        }

					}
				}
			}

			// Try to resolve against each package in our used packages stack.

			IEnumerator e = m_used_packages.GetEnumerator();
			while (e.MoveNext() == true) {
				Symbol s = ((Package)e.Current).find_export(name);
				if (s != null) {
					return s;
				}
			}

			// Fall back to the current package.
			return m_current_package.intern(name);
		}

		public virtual void set_special(string name, object value)
		{
			intern(name).set_value(value);
		}

		public virtual Expression analyze(object o, Env env)
		{
			Symbol s = (o as Symbol);
			if (s != null) {
				// Locals are resolved at analysis time to a level and index; anything not bound
				// lexically becomes a global lookup through the symbol.
				LocalVar v = (env != null) ? env.lookup(s) : null;
				if (v != null) {
					return v;
				} else {
					return new GlobalVar(s);
				}
			}
            Engine.PCons pcons = (o as Engine.PCons);
			if (pcons != null) {
				object hd = pcons.hd;
                Engine.PCons tl = pcons.tl;
                // we can get back anything that returns a symbol, not just an lisp-package symbol.
                Symbol hdx = hd as Symbol;
                if (hdx != null) {
                    // the macro expansion phase...
                    MacroExpr mx = ((Symbol)hdx).get_value() as MacroExpr;
                    if (mx != null) {
                        // this isn't terribly efficient, but it means that macros
                        // don't have to BE a core special form to get expanded.
                        return analyze(mx.Invoke(tl.ToArray()),env);
                    }
                }
                // early optimization by using reference comparisons for the core special syms
                if (hd == SETF) return new SetfExpr(this, env, tl);
                if (hd == DEFMACRO) return new DefmacroExpr(this, env, tl);
                if (hd == LAMBDA) return new LambdaExpr(this, env, tl);
                // Only the first argument is quoted; extra arguments are ignored.
                if (hd == QUOTE) return new QuoteExpr(tl.hd);
                if (hd == IF) return new IfExpr(this, env, tl);
                if (hd == PROGN) return PrognExpr.NewPrognExpr(this, env, tl);
                if (hd == CAR) return new CarExpr(this, env, tl);
                if (hd == CDR) return new CdrExpr(this, env, tl); 
                if (hd == UNWIND_PROTECT) return new UnwindProtectExpr(this, env, tl);
                if (hd == HANDLER_CASE) return new HandlerCaseExpr(this, env, tl);
                if (hd == IGNORE_ERRORS) return new IgnoreErrorsExpr(this, env, tl);
                // If it's not a special form, then it is a function application.
				return new ApplyExpr(this, env, hd, tl);
			}
            //
            // all other objects evaluate to themselves.
            //
            return new QuoteExpr(o);
		}

        /// <summary>
        /// Use Package._export to establish name in a package corresponding to package
        /// equal to f.
        /// </summary>
        /// <param name="package">The name of the package into which to create or index the function.</param>
        /// <param name="name">The name by which to bind function in package.</param> 
        /// <param name="f">The function to export.</param> 
        public virtual void add_function(string package, string name, Engine.Function f)
		{
			// This find-or-create matches get_package.
			Package p = m_packages[package] as Package;
			if (p == null) {
				p = new Package(package);
				m_packages.Add(package, p);
			}
			p._export(name).set_value(f);
		}

		public virtual Assembly add_dotnet_assembly(Assembly a)
		{
			// GetTypes throws ReflectionTypeLoadException if any type in the assembly cannot be
			// loaded, and nothing is added then.
			foreach (Type t in a.GetTypes()) {
				if (t.IsPublic) {
					add_dotnet_type(t);
				}
			}
			return a;
		}

		public virtual string find_file(string name)
		{
			return m_paths.FindFile(name);
		}

		public virtual void add_to_load_path(string path)
		{
			m_paths.AddPaths(path);
		}

		public virtual void load(TextReader t)
		{
			// Peek returns -1 only at end of input, so each pass reads and evaluates one form.
			while (t.Peek() != -1) {
				eval(t);
			}
		}

		public virtual void load_file(string s)
		{
			push_state();
			// Each file starts with only lisp in use and lisp as current, so in-package and
			// use-package inside the file do not leak to the caller.
			m_used_packages = new Stack();
			Package p = get_package("lisp");
			m_used_packages.Push(p);
			m_current_package = p;
			try {
				using (TextReader t = System.IO.File.OpenText(find_file(s))) {
					load(t);
				}
			} finally {
				pop_state();
			}
		}

        //
        // BuiltinDelegate imps...
        //

        /// <summary>
        /// File loader using in-package interface.
        /// </summary>
        /// <param name="args">Should bind to one string object that names a file-like object 
        ///                 in the load path.</param>
		public object _load(object[] args)
		{
			if (args.Length != 1) {
				throw new Exception("bad arguments to load");
			}
			string s = args[0] as string;
			if (s == null) {
				throw new Exception("bad arguments to load");
			}
			load_file(s);
			// The result is the symbol t interned in lisp, not the value true bound to it.
			return get_package("lisp").intern("t");
		}

        /// <summary>
        /// LISP-level primitive for using a package (enable search over that package).
        /// </summary>
        /// <param name="args">args must bind a string naming a package known to the interpreter.</param>
        /// <returns>The package using which searching in enabled.</returns>
		public object _use_package(object[] args)
		{
			if (args.Length != 1) {
				throw new Exception("bad arguments to use-package");
			}
			string s = args[0] as string;
			if (s == null) {
				throw new Exception("bad arguments to use-package");
			}
			Package p = get_package(s);
			// The package is pushed even if it was already in use, so duplicates are allowed and
			// are harmless to lookup.
			m_used_packages.Push(p);
			return p;
		}

        /// <summary>
        /// LISP method to support changing of the current package.
        /// </summary>
        /// <param name="args">Should bind to a string naming a package known to the interpreter.</param>
        /// <returns>The package that has become the current package.</returns>
		public object _in_package(object[] args)
		{
			if (args.Length != 1) {
				throw new Exception("bad arguments to in-package");
			}
			string s = args[0] as string;
			if (s == null) {
				throw new Exception("bad arguments to in-package");
			}
			// Naming an unknown package creates it.
			Package p = get_package(s);
			m_current_package = p;
			return p;
		}
		
		public object _export(object[] args)
		{
			foreach (object o in args) {
				Symbol s = o as Symbol;
				if (s == null) {
					throw new Exception("bad argument to export " + o);
				}
				// Symbols are exported from the current package, whatever package they were
				// interned in.
				m_current_package._export(s);
			}
			return args.Length > 0 ? args[args.Length - 1] : null;
		}

        /// <summary>
        /// Generate symbols in the gensyms package.
        /// </summary>
        /// <param name="args">Must not include any objects.</param>
		public object _gensym(object[] args)
		{
			if (args.Length > 0) {
				throw new Exception("bad arguments to gensym: " + args);
			}
			// The counter is static and the increment is not atomic, so all interpreters in the
			// process share one numbering.
			uint number = gensym_counter++;
			// The period sends this through the package branch of intern, so the result is a
			// symbol in the gensyms package, for example gensym0.
			return intern(String.Format("gensyms.gensym{0}",number));
		}

		//
		// support for the main reader.
        //
		public object readm(Engine.Reader r, PushbackReader t, int ch)
		{
			if (ch == '\'') {
				return new Engine.PCons(QUOTE, new Engine.PCons(r.read(t), null));
			} else if (ch == '`') {
				return new Engine.PCons(BACKQUOTE, new Engine.PCons(r.read(t), null));
			} else if (ch == ',') {
				// One character of lookahead decides between ,@ and a plain comma; anything other
				// than @ is pushed back so the next read sees it.
				ch = t.Read();
				if (ch == '@') {
					return new Engine.PCons(COMMA_AT, new Engine.PCons(r.read(t), null));
				} else {
					t.Unread(ch);
					return new Engine.PCons(COMMA, new Engine.PCons(r.read(t), null));
				}
			} else {
				throw new Exception("Unknown reader macro: "+ch);
			}
		}
	}

	public class Factory
	{
		public static Interpreter NewInterpreter()
		{
			return new InterpreterImp();
		}
		public static Interpreter LoadInterpreter(string path)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			using (System.IO.Stream stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
				return (Interpreter)bf.Deserialize(stream);
		}
	}
}
