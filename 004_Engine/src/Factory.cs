/*
 * Hands out engines from a stack of pre-created ones, refilled by a background thread, and falls
 * back to creating an engine on demand when the stack is empty. The pool mutex guards the stack,
 * and a manual-reset event wakes the filler thread whenever an engine is taken. SetAppDataFolder
 * should come first, since m_appData is read each time an engine is created.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

namespace Engine
{
	[
	Guid("60EBA0BC-D6AF-41c2-9584-D48D3DA38032"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	public interface IFactory
	{
		void    SetAppDataFolder(string appData);
		void    StartPooling();
		IEngine NewEngine();
	}

	[
	Guid("60EBA0BC-D6AF-41c2-9584-D48D3DA39999")
	]
	public sealed partial class Factory : IFactory, IDisposable
	{
		/// <summary>
		/// StartPooling starts no filler thread unless this is above zero.
		/// </summary>
		private int		    m_desired_pool_size;
		private Stack		m_engpool     = new Stack();
		private SafeMutex	m_pool_mutex  = new SafeMutex();
		private ManualResetEvent m_pool_event  = new ManualResetEvent(false);
		private Thread		m_pool_thread = null;
		private SafeMutex	m_engine_creation_mutex = new SafeMutex();
		/// <summary>
		/// DateTime ticks of the latest NewEngine call, used by FillPool to hold off refilling
		/// while requests keep arriving.
		/// </summary>
		private long		m_engine_last_requested = 0;
		private string		m_appData = null;

		private int GetCurrentPoolSize()
		{
			int n;
			m_pool_mutex.WaitOne();
			try
			{
				n = m_engpool.Count;
			}
			finally
			{
				m_pool_mutex.ReleaseMutex();
			}
			return n;
		}

		private void AddNewEngineToPool()
		{
			IEngine e = CreateEngine(true, m_appData);
			m_pool_mutex.WaitOne();
			try
			{
				m_engpool.Push(e);
			}
			finally
			{
				m_pool_mutex.ReleaseMutex();
			}
		}

		private void FillPool()
		{
			while (true)
			{
				if (GetCurrentPoolSize() < m_desired_pool_size)
					do
						AddNewEngineToPool();
					while (GetCurrentPoolSize() < m_desired_pool_size);

				// The event is cleared before waiting, so the thread blocks until the next pop
				// signals it.
				m_pool_event.Reset();
				m_pool_event.WaitOne();
				// 30,000,000 ticks is 3 seconds. After a pop, refilling waits in 3-second sleeps
				// until 3 seconds pass with no new request.
				while (DateTime.Now.Ticks - m_engine_last_requested < 30000000L)
					Thread.Sleep(3000);
			}
		}

		private IEngine GetEngineFromPool()
		{
			IEngine e;
			m_pool_mutex.WaitOne();
			try
			{
				e = null;
				if (m_engpool.Count > 0)
				{
					e = (m_engpool.Pop() as IEngine);
					// This wakes FillPool so it can replace the engine just taken.
					m_pool_event.Set();
				}
			}
			finally
			{
				m_pool_mutex.ReleaseMutex();
			}

			return e;
		}

		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_pool_thread != null)
				{
					// The filler may be blocked on the event or sleeping, so it is aborted and
					// joined before the remaining pooled engines are unloaded.
					m_pool_thread.Abort();
					m_pool_thread.Join();
				}

				while (m_engpool.Count > 0)
				{
					(m_engpool.Pop() as IEngine).Unload();
				}
			}
		}

		public void SetAppDataFolder(string appData)
		{
			m_appData = appData;
		}

		public void StartPooling()
		{
			if (m_desired_pool_size > 0 && m_pool_thread == null)
			{
				m_pool_thread = new Thread(FillPool);
				m_pool_thread.Start();
			}
		}

		public IEngine NewEngine()
		{
			IEngine e;
			// The timestamp is taken before popping, so the filler's back-off also covers this
			// request.
			m_engine_last_requested = DateTime.Now.Ticks;
			e = GetEngineFromPool();
			if (e != null)
				return e;
			return CreateEngine(true, m_appData);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
