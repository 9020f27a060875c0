using System;
using System.Collections;

namespace Engine
{
	/// <summary>
	/// A calculation engine: an ordered list of regions, each an expression known by a
	/// handle, evaluated by a worker.
	/// </summary>
	public interface IEngine
	{
		int AddAfter(int h, string expr, int lazy);
		int AddBefore(int h, string expr, int lazy);
		void Remove(int h);
		void Update(int h, string expr, int lazy);
		bool IsPending(IDictionary dict);
		IDictionary GetValueAsync(int h);
		IDictionary GetValueAt(int h, string name);
		IDictionary GetLastAvailable(string name);
		int IsBoundAt(int h, string name);
		void EnableThreading(bool b);
		void StartWorker();
		int StopWorker();
		int ResumeWorker();
		void SuspendWorker();
		void WaitEmpty();
		void Unload();
		void AddNotify(int hwnd);
		void RemoveNotify(int hwnd);
		void SetOption(string s, object v);
		object GetOption(string s);
		void RequestEcho(int h, int n);
		void LoadDalvorixFileRec(string path);
		string GetDalvorixModuleName(string path);
	}

	/// <summary>
	/// The engine's built-in variables.
	/// </summary>
	public interface IBuiltin
	{
		object GetVariable(string name);
		void SetVariable(string name, object value);
		void UnsetVariable(string name);
	}
}
