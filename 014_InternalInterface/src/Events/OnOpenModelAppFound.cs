/*
 * Event arguments for opening a model once an authoring application has been found. They carry
 * that application plus the model name and ID, server URL and name, and configuration name, all
 * fixed at construction.
 */
namespace InternalInterface.Events
{
	public class OnOpenModelAppFound : IEventArgs
	{
		public OnOpenModelAppFound(IPDMAuthoringAppInfo app, string mName,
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
