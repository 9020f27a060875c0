/*
 * Event arguments for a model open started from the browser, holding the model name and ID, server
 * URL and name, configuration, and the application's name and path as plain strings.
 */
namespace InternalInterface.Events
{
	public class OnOpenModelFromBrowser : IEventArgs
	{
		public OnOpenModelFromBrowser(string mName,
			                          string mID,
                                      string srvURL,
                                      string srvName,
                                      string configName,
			                          string appName,
			                          string applPath)
		{
			modelName = mName;
			modelID = mID;
			serverURL = srvURL;
            serverName = srvName;
            configuration = configName;
			applicationName = appName;
			// The application path argument is stored in proeBasePath.
			proeBasePath = applPath;
		}

		public readonly string modelName;
		public readonly string modelID;
		public readonly string serverURL;
        public readonly string serverName;
        public readonly string configuration;
		public readonly string applicationName;
		public readonly string proeBasePath;

	}
}
