using System;
using System.Threading;

namespace Engine
{
	/// <summary>
	/// A mutex whose WaitOne also succeeds when the previous owner died holding it.
	/// </summary>
	public class SafeMutex
	{
		private Mutex m_mutex = new Mutex();

		public bool WaitOne()
		{
			try {
				return m_mutex.WaitOne();
			} catch (AbandonedMutexException) {
				return true;
			}
		}

		public void ReleaseMutex()
		{
			m_mutex.ReleaseMutex();
		}
	}

	/// <summary>
	/// Monitor locking on any object, callable from Lisp.
	/// </summary>
	public class SafeMonitor
	{
		public static void Enter(object o)
		{
			Monitor.Enter(o);
		}

		public static void Exit(object o)
		{
			Monitor.Exit(o);
		}

		public static bool TryEnter(object o)
		{
			return Monitor.TryEnter(o);
		}
	}
}
