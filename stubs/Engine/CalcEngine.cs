// Stand-in for the calculation engine whose core is native and absent (libeng.dll behind
// 009_Engine). It evaluates nothing: it keeps the regions, options and variables it is given and
// answers from them. A region "name:=value" defines name as the text value; any other region's
// value is its own text. While the worker is stopped or suspended, values are "-PENDING".
using System;
using System.Collections;
using System.IO;

namespace Engine
{
	public class CalcEngine : MarshalByRefObject, IEngine, IBuiltin
	{
		private ArrayList m_handles = new ArrayList();
		private Hashtable m_exprs = new Hashtable();
		private Hashtable m_options = new Hashtable();
		private Hashtable m_variables = new Hashtable();
		private ArrayList m_notify = new ArrayList();
		private int m_next_handle = 1;
		private bool m_running = true;

		public override object InitializeLifetimeService()
		{
			return null;
		}

		private int Insert(int index, string expr)
		{
			int h = m_next_handle++;
			m_handles.Insert(index, h);
			m_exprs[h] = expr;
			return h;
		}

		/// <summary>
		/// Handle 0 stands for the start of the list.
		/// </summary>
		public int AddAfter(int h, string expr, int lazy)
		{
			return Insert(h == 0 ? 0 : m_handles.IndexOf(h) + 1, expr);
		}

		public int AddBefore(int h, string expr, int lazy)
		{
			return Insert(h == 0 ? 0 : m_handles.IndexOf(h), expr);
		}

		public void Remove(int h)
		{
			m_handles.Remove(h);
			m_exprs.Remove(h);
		}

		public void Update(int h, string expr, int lazy)
		{
			m_exprs[h] = expr;
		}

		public bool IsPending(IDictionary dict)
		{
			return "-PENDING".Equals(dict["%result"]);
		}

		private IDictionary Result(object value)
		{
			Hashtable r = new Hashtable();
			r["%result"] = m_running ? value : "-PENDING";
			return r;
		}

		private static string Definition(string expr, string name)
		{
			int i = expr.IndexOf(":=");
			if (i < 0 || (name != null && expr.Substring(0, i).Trim() != name)) return null;
			return expr.Substring(i + 2).Trim();
		}

		public IDictionary GetValueAsync(int h)
		{
			string expr = (string)m_exprs[h];
			return Result(expr == null ? null : Definition(expr, null) ?? expr);
		}

		/// <summary>
		/// The last definition of name in the regions up to and including h.
		/// </summary>
		private string Lookup(int h, string name)
		{
			string value = null;
			int last = m_handles.IndexOf(h);
			for (int i = 0; i <= last; i++) {
				value = Definition((string)m_exprs[m_handles[i]], name) ?? value;
			}
			return value;
		}

		public IDictionary GetValueAt(int h, string name)
		{
			return Result(Lookup(h, name));
		}

		public IDictionary GetLastAvailable(string name)
		{
			return Result(m_handles.Count == 0 ? null : Lookup((int)m_handles[m_handles.Count - 1], name));
		}

		public int IsBoundAt(int h, string name)
		{
			return Lookup(h, name) == null ? 0 : 1;
		}

		public void EnableThreading(bool b)
		{
			m_options["threading"] = b;
		}

		public void StartWorker()
		{
			m_running = true;
		}

		public int StopWorker()
		{
			m_running = false;
			return 0;
		}

		public int ResumeWorker()
		{
			m_running = true;
			return 0;
		}

		public void SuspendWorker()
		{
			m_running = false;
		}

		public void WaitEmpty()
		{
		}

		public void Unload()
		{
			m_handles.Clear();
			m_exprs.Clear();
		}

		public void AddNotify(int hwnd)
		{
			m_notify.Add(hwnd);
		}

		public void RemoveNotify(int hwnd)
		{
			m_notify.Remove(hwnd);
		}

		public void SetOption(string s, object v)
		{
			m_options[s] = v;
		}

		public object GetOption(string s)
		{
			return m_options[s];
		}

		public void RequestEcho(int h, int n)
		{
		}

		/// <summary>
		/// Loads nothing: the stand-in runs no Dalvorix code.
		/// </summary>
		public void LoadDalvorixFileRec(string path)
		{
		}

		public string GetDalvorixModuleName(string path)
		{
			return Path.GetFileNameWithoutExtension(path);
		}

		public object GetVariable(string name)
		{
			return m_variables[name];
		}

		public void SetVariable(string name, object value)
		{
			m_variables[name] = value;
		}

		public void UnsetVariable(string name)
		{
			m_variables.Remove(name);
		}
	}
}
