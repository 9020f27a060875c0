/*
 * Event arguments for a model open when no server is available. They carry the authoring
 * application plus the model name and ID, server URL and name, and configuration.
 */
namespace InternalInterface.Events
{
	public class OnOpenModelNoServer : IEventArgs
	{
		public OnOpenModelNoServer(IPDMAuthoringAppInfo app,string mName,
            string mID,
            string srvURL,
            string srvName,
            string configName)
		{
			appInfo = app;
            modelName = mName;
            modelID = mID;
            serverURL = srvURL;
            serverName = srvName;
            configuration = configName;
		}
		public readonly IPDMAuthoringAppInfo appInfo;
		public readonly string modelName;
		public readonly string modelID;
		public readonly string serverURL;
		public readonly string serverName;
        public readonly string configuration;
	}
}
