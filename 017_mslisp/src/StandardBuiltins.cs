using System;
using System.Collections;
using Engine;

namespace mslisp
{
	//
	// The standard library: one class per Lisp function, each applied to its evaluated
	// arguments. Lists are PCons, nil is null, and a function argument is an Engine.Function.
	//

	[Serializable]
	class StandardBuiltins_car_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			PCons l = (PCons)args[0];
			return l == null ? null : l.hd;
		}
	}

	[Serializable]
	class StandardBuiltins_cdr_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			PCons l = (PCons)args[0];
			return l == null ? null : l.tl;
		}
	}

	[Serializable]
	class StandardBuiltins_cons_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return new PCons(args[0], (PCons)args[1]);
		}
	}

	[Serializable]
	class StandardBuiltins_length_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return PCons.length((PCons)args[0]);
		}
	}

	/// <summary>
	/// (mapcar f list): the list of f applied to each element.
	/// </summary>
	[Serializable]
	class StandardBuiltins_mapcar_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			PCons r = null;
			for (PCons l = (PCons)args[1]; l != null; l = l.tl) {
				r = new PCons(((Function)args[0]).Invoke(l.hd), r);
			}
			return PCons.reverse(r);
		}
	}

	/// <summary>
	/// (every pred list): t if pred is true of every element.
	/// </summary>
	[Serializable]
	class StandardBuiltins_every_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			for (PCons l = (PCons)args[1]; l != null; l = l.tl) {
				if (!IfExpr.is_true(((Function)args[0]).Invoke(l.hd))) return false;
			}
			return true;
		}
	}

	/// <summary>
	/// (some pred list): the first true value of pred on an element, else nil.
	/// </summary>
	[Serializable]
	class StandardBuiltins_some_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			for (PCons l = (PCons)args[1]; l != null; l = l.tl) {
				object v = ((Function)args[0]).Invoke(l.hd);
				if (IfExpr.is_true(v)) return v;
			}
			return null;
		}
	}

	/// <summary>
	/// (mapenum f enumerable): the list of f applied to each item of a .NET enumerable.
	/// </summary>
	[Serializable]
	class StandardBuiltins_mapenum_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			PCons r = null;
			foreach (object o in (IEnumerable)args[1]) {
				r = new PCons(((Function)args[0]).Invoke(o), r);
			}
			return PCons.reverse(r);
		}
	}

	/// <summary>
	/// (maptree_accum f tree acc): acc replaced by (f atom acc) for each atom of the tree,
	/// depth first from the left; gives the final acc.
	/// </summary>
	[Serializable]
	class StandardBuiltins_maptree_accum_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			PCons tree = args[1] as PCons;
			if (tree == null) return ((Function)args[0]).Invoke(args[1], args[2]);
			object acc = args[2];
			for (; tree != null; tree = tree.tl) {
				acc = Invoke(args[0], tree.hd, acc);
			}
			return acc;
		}
	}

	/// <summary>
	/// (remove_if pred list): the elements for which pred is false.
	/// </summary>
	[Serializable]
	class StandardBuiltins_remove_if_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			PCons r = null;
			for (PCons l = (PCons)args[1]; l != null; l = l.tl) {
				if (!IfExpr.is_true(((Function)args[0]).Invoke(l.hd))) r = new PCons(l.hd, r);
			}
			return PCons.reverse(r);
		}
	}

	/// <summary>
	/// (nth n list): the element at index n, nil past the end.
	/// </summary>
	[Serializable]
	class StandardBuiltins_nth_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			PCons l = (PCons)args[1];
			for (int n = (int)args[0]; n > 0 && l != null; n--) l = l.tl;
			return l == null ? null : l.hd;
		}
	}

	/// <summary>
	/// (last list): the last cons of the list.
	/// </summary>
	[Serializable]
	class StandardBuiltins_last_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			PCons l = (PCons)args[0];
			while (l != null && l.tl != null) l = l.tl;
			return l;
		}
	}

	/// <summary>
	/// (butlast list): a copy of the list without its last element.
	/// </summary>
	[Serializable]
	class StandardBuiltins_butlast_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			PCons r = null;
			for (PCons l = (PCons)args[0]; l != null && l.tl != null; l = l.tl) r = new PCons(l.hd, r);
			return PCons.reverse(r);
		}
	}

	/// <summary>
	/// (eq a b): the same object, or equal values of a value type.
	/// </summary>
	[Serializable]
	class StandardBuiltins_eq_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return args[0] == args[1] || (args[0] is ValueType && args[0].Equals(args[1]));
		}
	}

	[Serializable]
	class StandardBuiltins_atom_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return !(args[0] is PCons);
		}
	}

	/// <summary>
	/// (error x...): throws an exception whose message is the arguments' printed forms joined.
	/// </summary>
	[Serializable]
	class StandardBuiltins_error_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			throw new Exception((string)new StrcatFunction().Invoke(args));
		}
	}

	/// <summary>
	/// (quit [code]): ends the process.
	/// </summary>
	[Serializable]
	class StandardBuiltins_quit_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			Environment.Exit(args.Length > 0 ? (int)args[0] : 0);
			return null;
		}
	}

	/// <summary>
	/// (_unsigned n): the low 32 bits of an integer as a uint.
	/// </summary>
	[Serializable]
	class StandardBuiltins__unsigned_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return unchecked((uint)Convert.ToInt64(args[0]));
		}
	}

	/// <summary>
	/// Order of two values: by CompareTo when of one type, else as numbers.
	/// </summary>
	[Serializable]
	abstract class StandardBuiltins_compare : FunctionBase
	{
		protected static int compare(object a, object b)
		{
			if (a is IComparable && b != null && a.GetType() == b.GetType()) return ((IComparable)a).CompareTo(b);
			return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
		}
	}

	[Serializable]
	class StandardBuiltins__gt_Builtin : StandardBuiltins_compare
	{
		public override object Invoke(params object[] args)
		{
			return compare(args[0], args[1]) > 0;
		}
	}

	[Serializable]
	class StandardBuiltins__lt_Builtin : StandardBuiltins_compare
	{
		public override object Invoke(params object[] args)
		{
			return compare(args[0], args[1]) < 0;
		}
	}

	[Serializable]
	class StandardBuiltins__eq_Builtin : StandardBuiltins_compare
	{
		public override object Invoke(params object[] args)
		{
			return compare(args[0], args[1]) == 0;
		}
	}

	/// <summary>
	/// (eqt a b): eq, and for tagged symbols the same symbol with the same tag.
	/// </summary>
	[Serializable]
	class StandardBuiltins_eqt_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			TaggedSymbol a = args[0] as TaggedSymbol, b = args[1] as TaggedSymbol;
			if (a != null && b != null) return a.tag == b.tag && a.symbol == b.symbol;
			return args[0] == args[1];
		}
	}

	/// <summary>
	/// (no_tag x): t if x carries no tag.
	/// </summary>
	[Serializable]
	class StandardBuiltins_no_tag_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return !(args[0] is TaggedSymbol);
		}
	}

	/// <summary>
	/// (find_tag x): the tag of x, nil if it has none.
	/// </summary>
	[Serializable]
	class StandardBuiltins_find_tag_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			TaggedSymbol t = args[0] as TaggedSymbol;
			return t == null ? null : t.tag;
		}
	}

	/// <summary>
	/// (find_tag_on list tag): the first element of the list tagged with tag, else nil.
	/// </summary>
	[Serializable]
	class StandardBuiltins_find_tag_on_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			for (PCons l = (PCons)args[0]; l != null; l = l.tl) {
				TaggedSymbol t = l.hd as TaggedSymbol;
				if (t != null && t.tag == args[1]) return t;
			}
			return null;
		}
	}

	/// <summary>
	/// (set_tag x tag): x's symbol, untagged, tagged with tag.
	/// </summary>
	[Serializable]
	class StandardBuiltins_set_tag_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return new TaggedSymbol((Symbol)args[1], (Symbol)Tags.StripTag(args[0]));
		}
	}

	/// <summary>
	/// (_append list...): the lists joined; all but the last are copied.
	/// </summary>
	[Serializable]
	class StandardBuiltins__append_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			if (args.Length == 0) return null;
			PCons r = (PCons)args[args.Length - 1];
			for (int x = args.Length - 2; x >= 0; x--) {
				for (PCons l = PCons.reverse((PCons)args[x]); l != null; l = l.tl) r = new PCons(l.hd, r);
			}
			return r;
		}
	}

	/// <summary>
	/// (_clr_vec list): the list as a .NET object array.
	/// </summary>
	[Serializable]
	class StandardBuiltins__clr_vec_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			PCons l = (PCons)args[0];
			return l == null ? new object[0] : l.ToArray();
		}
	}

	/// <summary>
	/// (print x...): writes the arguments to the console; gives the last.
	/// </summary>
	[Serializable]
	class StandardBuiltins_print_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			Console.Write((string)new StrcatFunction().Invoke(args));
			return args.Length > 0 ? args[args.Length - 1] : null;
		}
	}

	/// <summary>
	/// (printn x...): print, then a new line.
	/// </summary>
	[Serializable]
	class StandardBuiltins_printn_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			object r = new StandardBuiltins_print_Builtin().Invoke(args);
			Console.WriteLine();
			return r;
		}
	}

	/// <summary>
	/// (debug_out x...): the arguments as a line of trace output.
	/// </summary>
	[Serializable]
	class StandardBuiltins_debug_out_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			System.Diagnostics.Trace.WriteLine(new StrcatFunction().Invoke(args));
			return null;
		}
	}

	/// <summary>
	/// (pass ...): does nothing.
	/// </summary>
	[Serializable]
	class StandardBuiltins_pass_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return null;
		}
	}

	/// <summary>
	/// (pquote x): writes x to the console as it would be read, a string in quotes.
	/// </summary>
	[Serializable]
	class StandardBuiltins_pquote_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			string s = args[0] as string;
			Console.Write(s != null ? "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"" : PCons._ToString(args[0]));
			return args[0];
		}
	}

	[Serializable]
	class StandardBuiltins_make_hash_table_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return new Hashtable();
		}
	}

	/// <summary>
	/// (make_hash_table1 n): a hash table with room for n entries.
	/// </summary>
	[Serializable]
	class StandardBuiltins_make_hash_table1_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return new Hashtable((int)args[0]);
		}
	}

	/// <summary>
	/// (set_hash table key value): gives value.
	/// </summary>
	[Serializable]
	class StandardBuiltins_set_hash_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return ((Hashtable)args[0])[args[1]] = args[2];
		}
	}

	[Serializable]
	class StandardBuiltins_get_hash_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return ((Hashtable)args[0])[args[1]];
		}
	}

	[Serializable]
	class StandardBuiltins_remove_hash_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			((Hashtable)args[0]).Remove(args[1]);
			return null;
		}
	}

	[Serializable]
	class StandardBuiltins_contains_hash_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return ((Hashtable)args[0]).ContainsKey(args[1]);
		}
	}

	/// <summary>
	/// (comparer f): an IComparer for .NET sorting that orders by (f a b), a negative, zero or
	/// positive integer.
	/// </summary>
	[Serializable]
	class StandardBuiltins_comparer_Builtin : FunctionBase
	{
		[Serializable]
		class FunctionComparer : IComparer
		{
			private Function m_f;
			public FunctionComparer(Function f)
			{
				m_f = f;
			}
			public int Compare(object a, object b)
			{
				return Convert.ToInt32(m_f.Invoke(a, b));
			}
		}

		public override object Invoke(params object[] args)
		{
			return new FunctionComparer((Function)args[0]);
		}
	}

	[Serializable]
	class Object_ToString_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return args[0].ToString();
		}
	}

	[Serializable]
	class Object_Equals_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return args[0].Equals(args[1]);
		}
	}

	[Serializable]
	class SafeMutex_WaitOne_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return ((SafeMutex)args[0]).WaitOne();
		}
	}

	[Serializable]
	class SafeMutex_ReleaseMutex_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			((SafeMutex)args[0]).ReleaseMutex();
			return null;
		}
	}

	/// <summary>
	/// (AddTask queue f): f is run later, with no arguments, on the queue's thread.
	/// </summary>
	[Serializable]
	class EngQueue_AddTask_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			((EngQueue)args[0]).AddTask((Function)args[1]);
			return null;
		}
	}

	/// <summary>
	/// (intern interpreter name)
	/// </summary>
	[Serializable]
	class Interpreter_intern_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return ((Interpreter)args[0]).intern((string)args[1]);
		}
	}

	[Serializable]
	class Tags_EqualsNoTags_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return Tags.EqualsNoTags(args[0], args[1]);
		}
	}

	[Serializable]
	class Tags_StripTag_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return Tags.StripTag(args[0]);
		}
	}

	[Serializable]
	class SafeMonitor_Enter_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			SafeMonitor.Enter(args[0]);
			return null;
		}
	}

	[Serializable]
	class SafeMonitor_Exit_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			SafeMonitor.Exit(args[0]);
			return null;
		}
	}

	[Serializable]
	class SafeMonitor_TryEnter_Builtin : FunctionBase
	{
		public override object Invoke(params object[] args)
		{
			return SafeMonitor.TryEnter(args[0]);
		}
	}
}
