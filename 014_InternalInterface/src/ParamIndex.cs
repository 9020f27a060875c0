using System;

namespace InternalInterface
{

// Parameters used by Session::getParam/setParam routines
[Serializable]
public enum ParamIndex
{
	/// <summary>
	/// Members number up from 1 in declaration order, so a new parameter must go at the end to keep
	/// earlier indexes stable.
	/// </summary>
	SyncStatus = 1, // PackageDispositions Set/Get (1 = Startup, 2 = Shutdown)
	/// <summary>
	/// The value meanings given for this and the previous entry are 1 and 2, both starting at 1,
	/// not 0.
	/// </summary>
	SyncDemandMode, // Set to get PackageDisposition or TRUE if disposition modified (1 = Autosync, 2 = SyncOnDemand)
	TableConfigName, // Table Configuration Name to use to "make-up" server result sets (Choose client friendly names)
	RootFolder, // Where to put the local cache on the local disk. Defaults to >alot< in Windoze.
	SyncOnDisconnect, // Do we need to sync-up before terminating?
	ServerBusy, // Used within attempt() function to set transaction return value
	CacheMaxSize, // Used to set maximum size of local cache on disk.
	CacheBackup, // Used to indicate that a query to the server should escape to the backup server if the primary is unreachable.
	/// <summary>
	/// The remarks for CacheBackup, CacheCopy and BackupExt are the same text; go by how each is
	/// used, not by these remarks.
	/// </summary>
	CacheCopy, // Used to indicate a query to the server should escape to the backup server if the primary is unreachable.
	BackupExt, // Used to indicate that a query to the server should escape to the backup server if the primary is unreachable.
	SessionID, // For returning the session Id if on the server (for debug)
	BuildLabel, // For debug - does a software version check between client and server.
	ServerInfo, // For ModelspaceARs. Describes variable server quirks
	AuthoringAppInfo, // For configuring the session fr specific authoring application;
	UserInfo, // For returning an instance of the L01_UserInfo structured object
	SaveReport, // Set Flag for Return/Clear the result of last full save operation
	UploadReport, // Set Flag for Return/Clear the result of last full uploadSelected operation
	SyncAndDisconnect, // Perform Sync session setting with disconnect. Used for reading packages after connecting in Sync mode.
	/// <summary>
	/// Name kept as spelt, since callers refer to it by this name.
	/// </summary>
	QueueLangth, // For returning number of packages in queue at the server.
	AgentVersion, // For returning the major/minor version of the agent.
	/// <summary>
	/// AgentVersion and ServerVersion both report major and minor parts; compare the two to detect
	/// a mismatch.
	/// </summary>
	ServerVersion, // For returning the major/minor version of the server.
	ModelStatusRefreshInterval, // Indicates how often to refresh the screen when getting model status.
	StandAlone, // Set/get the stand alone mode
	InterfaceVersion, // Get the interface RTA version for supporting B2B transition change.
	/// <summary>
	/// Order here fixes the numeric index, for example MergePackagesOnCommit is 25.
	/// </summary>
	MergePackagesOnCommit, // Set/Get flag indicating to merge packages with transactions rather than send two or more same model packages.
	DefaultSaveLocation, // Set/Get to get/set the default file save location for blank files, etc.
	AllowUploadWithMissingRequiredDependents, // Do not disallow uploading parent models that have required dependents missing
	DispatchRequestDefinition, // Describe job being sent to client service
	AgentId, // Client agent session's ID
	MyPresenceInfo, // Instance of MsoPresenceInfo for the current user
	ProePrefs, // Instance of the L01_SessionConfiguration structured object
	AllowMessaging, // Display transition and conflict notifications
	/// <summary>
	/// Last member, value 33; new parameters go after it.
	/// </summary>
	ValbezaNotifyInterval // By User Config to set notify interval in Workspace
}
}
