using System;

namespace Engine
{
	public sealed partial class Factory
	{
		/// <summary>
		/// The engine class, created in each engine's own application domain.
		/// </summary>
		private const string EngineAssembly = "CalcEngine";
		private const string EngineType = "Engine.CalcEngine";

		public Factory()
		{
			m_desired_pool_size = 1;
		}

		/// <summary>
		/// Creates an engine in a new application domain, one creation at a time, and hands it
		/// the application data folder.
		/// </summary>
		private IEngine CreateEngine(bool threaded, string appData)
		{
			m_engine_creation_mutex.WaitOne();
			try
			{
				AppDomain d = AppDomain.CreateDomain("Engine", null, AppDomain.CurrentDomain.SetupInformation);
				IEngine e = (IEngine)d.CreateInstanceAndUnwrap(EngineAssembly, EngineType);
				e.EnableThreading(threaded);
				if (appData != null)
					e.SetOption("app_data_folder", appData);
				return new EngineWrapper(d, e);
			}
			finally
			{
				m_engine_creation_mutex.ReleaseMutex();
			}
		}
	}
}
