/*
 * Event arguments for a model open when no application is available. They have the same fields as
 * OnOpenModelFromBrowser, so handlers tell the two cases apart only by type.
 */
namespace InternalInterface.Events
{
	public class OnOpenModelNoApplication : IEventArgs
	{
		public OnOpenModelNoApplication(string mName,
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
			// As in the browser case, the application path ends up in proeBasePath.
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
