using System;
using System.Collections;
using System.Threading;

namespace Engine
{
	/// <summary>
	/// Runs the functions it is given one after another, in order, on its own thread.
	/// </summary>
	public class EngQueue
	{
		private Queue m_tasks = new Queue();
		private Thread m_thread;

		public void AddTask(Function f)
		{
			lock (m_tasks) {
				m_tasks.Enqueue(f);
				if (m_thread == null) {
					m_thread = new Thread(Run);
					m_thread.IsBackground = true;
					m_thread.Start();
				}
				Monitor.Pulse(m_tasks);
			}
		}

		private void Run()
		{
			for (;;) {
				Function f;
				lock (m_tasks) {
					while (m_tasks.Count == 0) Monitor.Wait(m_tasks);
					f = (Function)m_tasks.Dequeue();
				}
				try {
					f.Invoke();
				} catch (Exception e) {
					// a failed task must not end the queue's thread.
					System.Diagnostics.Trace.WriteLine(e);
				}
			}
		}
	}
}
