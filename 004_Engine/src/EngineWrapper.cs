/*
 * Wraps an existing engine and passes every IEngine call to it and every IBuiltin call to the same
 * object viewed as IBuiltin. The one exception is IsPending, which inspects a result dictionary
 * itself rather than asking the engine. Every member is virtual, so a subclass can intercept
 * single calls while the rest keep forwarding.
 */
using System;

namespace Engine
{
	class EngineWrapper : IEngine, IBuiltin
	{
		IEngine   m_eng = null;
		IBuiltin  m_builtin = null;
		AppDomain m_domain = null;

		public EngineWrapper(AppDomain d, IEngine e)
		{
			m_eng = e;
			// The `as` cast leaves m_builtin null when the engine does not implement IBuiltin, and
			// GetVariable, SetVariable and UnsetVariable then throw NullReferenceException.
			m_builtin = e as IBuiltin;
			m_domain = d;
		}

		public virtual int AddAfter
			(int h, string expr, int lazy)
		{
			return m_eng.AddAfter(h, expr, lazy);
		}

		public virtual int AddBefore
			(int h, string expr, int lazy)
		{
			return m_eng.AddBefore(h, expr, lazy);
		}

		public virtual void Remove(int h)
		{
			m_eng.Remove(h);
		}

		public virtual void Update
			(int h, string expr, int lazy)
		{
			m_eng.Update(h, expr, lazy);
		}

		/// <summary>
		/// A result counts as pending only when its "%result" entry is a string equal to
		/// "-PENDING". A missing entry or a non-string value reads as not pending.
		/// </summary>
		public virtual bool IsPending(System.Collections.IDictionary dict)
		{
			string s = dict["%result"] as string;
			return (s != null && s.Equals("-PENDING"));
		}

		public virtual System.Collections.IDictionary GetValueAsync(int h)
		{
			return m_eng.GetValueAsync(h);
		}

		public virtual System.Collections.IDictionary GetValueAt
			(int h, string name)
		{
			return m_eng.GetValueAt(h, name);
		}

		public virtual System.Collections.IDictionary GetLastAvailable(string name)
		{
			return m_eng.GetLastAvailable(name);
		}

		public virtual int IsBoundAt(int h, string name)
		{
			return m_eng.IsBoundAt(h, name);
		}

		public virtual void EnableThreading(bool b)
		{
			m_eng.EnableThreading(b);
		}

		public virtual void StartWorker()
		{
			m_eng.StartWorker();
		}

		public virtual int StopWorker()
		{
			return m_eng.StopWorker();
		}

		public virtual int ResumeWorker()
		{
			return m_eng.ResumeWorker();
		}

		public virtual void SuspendWorker()
		{
			m_eng.SuspendWorker();
		}

		public virtual void WaitEmpty()
		{
			m_eng.WaitEmpty();
		}

		public virtual void Unload()
		{
			m_eng.Unload();
		}

		public virtual void AddNotify(int hwnd)
		{
			m_eng.AddNotify(hwnd);
		}

		public virtual void RemoveNotify(int hwnd)
		{
			m_eng.RemoveNotify(hwnd);
		}

		public virtual void SetOption(string s, object v)
		{
			m_eng.SetOption(s, v);
		}

		public virtual object GetOption(string s)
		{
			return m_eng.GetOption(s);
		}

		public virtual void RequestEcho(int h, int n)
		{
			m_eng.RequestEcho(h, n);
		}

		public virtual void LoadDalvorixFileRec(string path)
		{
			m_eng.LoadDalvorixFileRec(path);
		}

		public virtual string GetDalvorixModuleName(string path)
		{
			return m_eng.GetDalvorixModuleName(path);
		}

		/// <summary>
		/// The variable accessors go to the IBuiltin view of the engine, not to m_eng, so they
		/// depend on the cast made in the constructor.
		/// </summary>
		public virtual object GetVariable(string name)
		{
			return m_builtin.GetVariable(name);
		}

		public virtual void SetVariable(string name, object value)
		{
			m_builtin.SetVariable(name, value);
		}

		public virtual void UnsetVariable(string name)
		{
			m_builtin.UnsetVariable(name);
		}
	}
}
