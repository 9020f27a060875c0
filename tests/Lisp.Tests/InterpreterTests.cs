/*
 * Runs the Lisp interpreter through xUnit facts: each test sends Lisp source text into `lisp` and
 * checks the CLR values it returns, or the message of the error it throws. The helpers wrap the
 * three entry points: evaluate one expression, print its result as Lisp text, or load a run of
 * forms just for their side effects. Some tests first register .NET types, assemblies, functions
 * or load paths, because the scripts they run need those bridges.
 */
using System;
using System.IO;
using System.Threading;
using Engine;
using mslisp;
using Xunit;

public class InterpreterTests
{
	/// <summary>
	/// xUnit builds a new class instance for each fact, so every test gets a fresh interpreter and
	/// its globals, packages and bridges.
	/// </summary>
	Interpreter lisp = mslisp.Factory.NewInterpreter();

	object Eval(string s)
	{
		return lisp.eval(s);
	}

	string Str(string s)
	{
		// Lists are compared through their printed form, because the cons cells returned from eval
		// cannot be compared directly with Assert.Equal.
		return PCons._ToString(lisp.eval(s));
	}

	void Load(string text)
	{
		lisp.load(new StringReader(text));
	}

	static string Error(Func<object> f)
	{
		// Assert.Throws matches the exact type, so this passes only when plain Exception is
		// thrown; a derived type such as FileNotFoundException needs its own assertion.
		return Assert.Throws<Exception>(() => f()).Message;
	}

	[Fact]
	public void LambdaSetfIfPrognAndClosures()
	{
		Load("(setf add (lambda (a b) (+ a b))) (setf n 0)" +
			"(setf counter (lambda () (lambda () (progn (setf n (+ n 1)) n))))" +
			"(setf adder (lambda (k) (lambda (x) (setf x (+ x k)))))" +
			"(setf f (lambda (a &rest more) more))");
		Assert.Equal(5, Eval("(add 2 3)"));
		// Each (counter) call builds a new closure, but both closures change the global n, which
		// goes 0 to 1 to 2; progn returns the last value.
		Assert.Equal(2, Eval("(progn ((counter)) ((counter)))"));
		// Inside the closure x is 3, and setf returns the value it assigned, 3 + 10 = 13.
		Assert.Equal(13, Eval("((adder 10) 3)"));
		Assert.Equal("(2 3)", Str("(f 1 2 3)"));
		Assert.Equal("no", Eval("(if nil \"yes\" \"no\")"));
		Assert.Equal("no", Eval("(if (eq 1 2) \"yes\" \"no\")"));
		// 0 counts as true here, and an if without an else gives nil when the test fails.
		Assert.Equal("yes", Eval("(if 0 \"yes\")"));
		Assert.Null(Eval("(if nil 1)"));
		Assert.Equal(7, Eval("((lambda (x) x) 7)"));
	}

	[Fact]
	public void CarAndCdrArePlaces()
	{
		// Assigning to (cdr (cdr l)) replaces the tail that starts at 3, so (1 2 3) becomes (9 2 7
		// 8).
		Load("(setf l '(1 2 3)) (setf (car l) 9) (setf (cdr (cdr l)) '(7 8))");
		Assert.Equal("(9 2 7 8)", Str("l"));
		Assert.Null(Eval("(car nil)"));
	}

	[Fact]
	public void MacrosExpandBeforeAnalysis()
	{
		Load("(defmacro my-quote (x) (cons 'quote (cons x nil)))" +
			"(defmacro first-of (&rest forms) (car forms))");
		Assert.Equal("(a b)", Str("(my-quote (a b))"));
		// The expansion keeps only the first form, so the unbound symbol is never evaluated.
		Assert.Equal(1, Eval("(first-of 1 undefined-but-dropped)"));
	}

	[Fact]
	public void HandlerCaseUnwindProtectIgnoreErrors()
	{
		// Exception's instance methods become callable with the dotnet. prefix, which the handlers
		// below use as dotnet.get_Message.
		lisp.add_instance_methods("dotnet", typeof(Exception));
		// The message joins the arguments of error, "boom" and 1, into "boom1".
		Assert.Equal("boom1", Eval("(handler-case (error \"boom\" 1) (error (e) (dotnet.get_Message e)))"));
		// Clauses are named by CLR exception types; car on 5 raises InvalidCastException, so the
		// second clause runs.
		Assert.Equal("cast", Eval("(handler-case (car 5) (FormatException () \"format\") (InvalidCastException () \"cast\"))"));
		Assert.Equal(3, Eval("(handler-case 3 (error () 4))"));
		Assert.Equal("s", Eval("(handler-case (signal \"s\") (error (e) (dotnet.get_Message e)))"));
		// No clause matches, so the original error propagates unchanged.
		Assert.Equal("inner", Error(() => Eval("(handler-case (error \"inner\") (FormatException () 1))")));
		Load("(setf cleaned nil)");
		// The cleanup form runs even though the body throws, and ignore-errors turns the error
		// into nil.
		Assert.Null(Eval("(ignore-errors (unwind-protect (error \"x\") (setf cleaned t)))"));
		Assert.Equal(true, Eval("cleaned"));
		// The body's value, 2, is returned after the cleanup has run.
		Assert.Equal(2, Eval("(unwind-protect 2 (setf cleaned 5))"));
		Assert.Equal(5, Eval("cleaned"));
	}

	[Fact]
	public void ReaderMacrosAndSyntax()
	{
		Assert.Equal("(quote a)", Str("''a"));
		// The reader turns ` , ,@ and ' into lists headed by backquote, comma, comma-at and quote.
		Assert.Equal("(backquote (a (comma b) (comma-at c) (quote d)))", Str("'`(a ,b ,@c 'd)"));
		Assert.Equal(true, Eval("(eq (car '`x) ':backquote)"));
		Assert.Equal("(comma (x))", Str("',(x)"));
		Assert.Equal(-1.5, Eval("-1.5"));
		Assert.Equal("a \"b\"\n", Eval("\"a \\\"b\\\"\\n\""));
		Assert.Equal("(1 (2) x)", Str("'(1 ; comment\n (2) x)"));
		// Evaluating from a reader handles only the first form; the trailing text is never read.
		Assert.Equal(3, lisp.eval(new StringReader("(+ 1 2) ignored")));
	}

	[Fact]
	public void ListBuiltins()
	{
		Load("(setf l '(1 2 3 4)) (setf big (lambda (x) (_gt x 2)))");
		Assert.Equal("(0 1 2 3 4)", Str("(cons 0 l)"));
		Assert.Equal("(2 3 4)", Str("(cdr l)"));
		Assert.Equal(4, Eval("(length l)"));
		Assert.Equal("(2 3 4 5)", Str("(mapcar (lambda (x) (+ x 1)) l)"));
		// remove_if keeps the elements for which big is false, those not greater than 2.
		Assert.Equal("(1 2)", Str("(remove_if big l)"));
		Assert.Equal(false, Eval("(every big l)"));
		Assert.Equal(true, Eval("(some big l)"));
		// When nothing matches, some gives nil while every gives false.
		Assert.Null(Eval("(some big '(1))"));
		Assert.Equal(3, Eval("(nth 2 l)"));
		Assert.Null(Eval("(nth 9 l)"));
		Assert.Equal("(4)", Str("(last l)"));
		Assert.Equal("(1 2 3)", Str("(butlast l)"));
		Assert.Equal("(1 2 3 4 5)", Str("(_append '(1 2) '(3 4) '(5))"));
		Assert.Equal(6, Eval("(apply + 1 '(2 3))"));
		// Adds every leaf of the nested tree to the seed: 0 + 1 + 2 + 3 + 4 = 10.
		Assert.Equal(10, Eval("(maptree_accum + '(1 (2 (3)) 4) 0)"));
		Assert.Equal("(A B)", Str("(mapenum (lambda (c) (ToString c)) \"AB\")"));
		Assert.Equal(2, ((object[])Eval("(_clr_vec '(1 2))")).Length);
		Assert.Equal(true, Eval("(atom 'a)"));
		Assert.Equal(false, Eval("(atom l)"));
		Assert.Equal(true, Eval("(eq 'a 'a)"));
		// eq compares identity, and two lists read separately are different objects.
		Assert.Equal(false, Eval("(eq '(a) '(a))"));
	}

	[Fact]
	public void ArithmeticComparisonAndStrings()
	{
		Assert.Equal(6, Eval("(+ 1 2 3)"));
		Assert.Equal(5, Eval("(- 10 3 2)"));
		Assert.Equal(-4, Eval("(- 4)"));
		// Adding a double to an int gives a double, 2.5.
		Assert.Equal(2.5, Eval("(+ 2 0.5)"));
		Assert.Equal(true, Eval("(_lt 1 1.5)"));
		Assert.Equal(true, Eval("(_eq 2 2.0)"));
		Assert.Equal(true, Eval("(_gt \"b\" \"a\")"));
		// -1 is reinterpreted as an unsigned 32-bit value, 4294967295.
		Assert.Equal(4294967295u, Eval("(_unsigned -1)"));
		Assert.Equal("a1(b c)nil", Eval("(strcat \"a\" 1 '(b c) nil)"));
		Assert.Equal("1", Eval("(ToString 1)"));
		Assert.Equal(true, Eval("(Equals \"x\" \"x\")"));
	}

	[Fact]
	public void HashTables()
	{
		Load("(setf h (make_hash_table)) (set_hash h 'k 1) (setf h1 (make_hash_table1 4)) (set_hash h1 \"s\" 2)");
		Assert.Equal(1, Eval("(get_hash h 'k)"));
		Assert.Equal(true, Eval("(contains_hash h1 \"s\")"));
		Assert.Equal(false, Eval("(progn (remove_hash h 'k) (contains_hash h 'k))"));
		var list = new System.Collections.ArrayList { 1, 3, 2 };
		// The lambda is wrapped as an IComparer; (- b a) reverses the order, so 1 3 2 sorts to 3 2
		// 1.
		list.Sort((System.Collections.IComparer)Eval("(comparer (lambda (a b) (- b a)))"));
		Assert.Equal(new object[] { 3, 2, 1 }, list.ToArray());
	}

	[Fact]
	public void TaggedSymbols()
	{
		// u:x and v:x are x with the tags u and v; evaluating u:x still reads x's value, 5.
		Load("(setf x 5) (setf a 'u:x) (setf b 'v:x)");
		Assert.Equal(5, Eval("u:x"));
		Assert.Equal("u", Str("(find_tag a)"));
		Assert.Null(Eval("(find_tag 'x)"));
		Assert.Equal(true, Eval("(no_tag 'x)"));
		Assert.Equal(false, Eval("(no-tag a)"));
		Assert.Equal(true, Eval("(eqt a 'u:x)"));
		Assert.Equal(false, Eval("(eqt a b)"));
		// Tags are ignored here, so u:x and v:x count as equal.
		Assert.Equal(true, Eval("(EqualsNoTags a b)"));
		Assert.Equal(true, Eval("(eq (StripTag a) 'x)"));
		Assert.Equal(true, Eval("(eqt (set_tag b 'u) a)"));
		Assert.Equal("v:x", Str("(find_tag_on (cons a (cons b nil)) 'v)"));
	}

	[Fact]
	public void LocksAndTaskQueue()
	{
		// With the Engine assembly registered, (Engine.SafeMutex) and (Engine.EngQueue) construct
		// those types by name.
		lisp.add_dotnet_assembly(typeof(EngQueue).Assembly);
		lisp.add_instance_methods("dotnet", typeof(EventWaitHandle));
		ManualResetEvent ev = new ManualResetEvent(false);
		lisp.set_special("ev", ev);
		Load("(setf m (Engine.SafeMutex)) (setf q (Engine.EngQueue)) (setf o '(lock))");
		Assert.Equal(true, Eval("(WaitOne m)"));
		Eval("(ReleaseMutex m)");
		// The lock object is entered twice, once here and once by TryEnter, so Exit is called
		// twice.
		Eval("(Enter o)");
		Assert.Equal(true, Eval("(TryEnter o)"));
		Load("(Exit o) (Exit o)");
		Load("(AddTask q (lambda () (setf done 1))) (AddTask q (lambda () (dotnet.Set ev)))");
		// The second task sets ev; reading done afterwards assumes the queue ran its tasks in the
		// order they were added.
		Assert.True(ev.WaitOne(5000));
		Assert.Equal(1, Eval("done"));
	}

	[Fact]
	public void PackagesAndLoadFile()
	{
		// Only area is exported from geo, so hidden is reachable only by its qualified name.
		Load("(in-package \"geo\") (setf area 12) (export 'area) (setf hidden 1) (in-package \"lisp\")");
		Assert.Equal("unbound symbol: area", Error(() => Eval("area")));
		Eval("(use-package \"geo\")");
		Assert.Equal(12, Eval("area"));
		Assert.Equal(1, Eval("geo.hidden"));
		Assert.Null(Eval("(export)"));
		Assert.Equal("gensym", Str("(gensym)").Substring(0, 6));
		Assert.Equal(true, Eval("(eq (intern *interpreter* \"area\") 'area)"));

		// A unique temporary directory keeps concurrent or repeated runs from sharing files.
		string dir = Path.Combine(Path.GetTempPath(), "lisp-tests-" + Guid.NewGuid());
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "lib.lisp"), "(in-package \"other\") (setf from-file 7)");
		File.WriteAllText(Path.Combine(dir, "bad.lisp"), "(in-package \"other\") (error \"bad\")");
		lisp.add_to_load_path(dir);
		Eval("(in-package \"mine\")");
		// lib.lisp switches to package other, yet v later lands in mine, so load restores the
		// current package afterwards, even after bad.lisp fails.
		Assert.Equal("t", Str("(load \"lib.lisp\")"));
		Assert.Equal(7, Eval("other.from-file"));
		Assert.Equal("bad", Error(() => Eval("(load \"bad.lisp\")")));
		Eval("(setf v 5)");
		Assert.Equal(5, Eval("mine.v"));
		Assert.Throws<FileNotFoundException>(() => lisp.load_file("missing.lisp"));
		Directory.Delete(dir, true);
	}

	public static int Twice(int n)
	{
		return 2 * n;
	}

	[Fact]
	public void DotNetBridges()
	{
		// The public static methods of this class become callable as T.Name.
		lisp.add_static_methods("T", typeof(InterpreterTests));
		lisp.add_dotnet_type(typeof(System.Text.StringBuilder));
		lisp.add_dotnet_type(typeof(DayOfWeek));
		lisp.add_function("mine", "twice", (Function)Eval("(lambda (x) (+ x x))"));
		Assert.Equal(8, Eval("(T.Twice 4)"));
		// 1.5 matches no overload of Twice(int), so the lookup fails.
		Assert.Equal("Could not find method Twice", Error(() => Eval("(T.Twice 1.5)")));
		Assert.Equal("xy", Eval("(ToString (dotnet.Append (System.Text.StringBuilder \"x\") \"y\"))"));
		Assert.Equal(DayOfWeek.Friday, Eval("System.DayOfWeek.Friday"));
		Assert.Equal(6, Eval("(mine.twice 3)"));
	}

	[Fact]
	public void SavedInterpreter_LoadsAndEvaluatesWhatWasDefined()
	{
		Eval("(setf f (lambda (x) (+ x 1)))");
		Eval("(setf n 2)");
		string path = "lisp-tests-saved.bin";
		lisp.save(path);
		// A file cannot hold a directory, so saving beneath it throws.
		Assert.ThrowsAny<Exception>(() => lisp.save(Path.Combine(path, "under-a-file.bin")));
		// The reloaded copy keeps f and n, so (f n) gives 2 + 1 = 3.
		Interpreter copy = mslisp.Factory.LoadInterpreter(path);
		File.Delete(path);
		Assert.Equal(3, copy.eval("(f n)"));
	}

	[Fact]
	public void ErrorPaths()
	{
		Assert.Equal("unbound symbol: nope", Error(() => Eval("nope")));
		Assert.StartsWith("not a function", Error(() => Eval("(1 2)")));
		Assert.Equal("bad arguments to load", Error(() => Eval("(load 42)")));
		Assert.Equal("bad arguments to use-package", Error(() => Eval("(use-package)")));
		Assert.Equal("bad arguments to in-package", Error(() => Eval("(in-package 'x)")));
		Assert.Equal("bad argument to export 1", Error(() => Eval("(export 1)")));
		Assert.StartsWith("bad arguments to gensym", Error(() => Eval("(gensym 1)")));
		Assert.Equal("No arguments to lambda", Error(() => Eval("(lambda)")));
		Assert.Equal("Lambda has no body", Error(() => Eval("(lambda (x))")));
		Assert.StartsWith("Invalid argument specification", Error(() => Eval("(lambda (&rest) 1)")));
		Assert.Equal("No arguments to defmacro", Error(() => Eval("(defmacro)")));
		Assert.StartsWith("Cannot be assigned to", Error(() => Eval("(setf 1 2)")));
		// Text ends before the list is closed.
		Assert.Equal("end of text in list", Error(() => Eval("(a b")));
		Assert.Equal("unexpected )", Error(() => Eval(")")));
	}
}
