using System;
using System.Runtime.Serialization;

namespace InternalInterface
{
    #region Enums

    #region AuthoringAppTypes

    /// <summary>
    /// Values are explicit and have gaps: there is no member for 2, and the list jumps to 99 and
    /// 1000. Casting an unlisted number gives an unnamed value, and Enum.IsDefined returns false
    /// for it.
    /// </summary>
    public enum PDMAuthoringApplicationType
    {
        Unknown             = 0,
        ProEngineer         = 1,
        Mathcad             = 3,
        AutoCad             = 4,
        BulkLoader          = 99,
        StandAloneService   = 1000
    }

    /// <summary>
    /// The display string for ProE differs from its client application name, while Mathcad and
    /// AutoCad use the same text for both.
    /// </summary>
    public static class PDMGlobalExternalConst
    {
        public const string ProE = "PRO/Engineer";
        public const string ProEClientAppName = "ProE";
        public const string Mathcad = "Mathcad";
        public const string MathcadClientAppName = "Mathcad";
        public const string AutoCad = "AutoCad";
        public const string AutoCadClientAppName = "AutoCad";
    }
    #endregion

    #region TransMsgType

    /// <summary>
    /// The type of message returned from transaction responses (transaction creation, transaction data, commits and ends)
    /// </summary>
    public enum PDMTransMsgType
    {
        /// <summary>
        /// default(PDMTransMsgType) is INFO (0), not UNKNOWN, so an unassigned field reads as an
        /// informational message.
        /// </summary>
        UNKNOWN = -1,

        /** The transaction operation resulted in an informational message */
        INFO = 0, 

        /** The transaction operation resulted in an warning message */
        WARNING = 1, 

        /** The transaction operation resulted in an overconf condition */
        OVERCONF = 2, 

        /** The transaction operation resulted in a conflict */
        CONFLICT = 3, 

        /** The transaction operation resulted in an error */
        ERROR = 4, 

        /** The transaction operation reults in a "not found" message */
        UPDFTND = 5
    } 
    #endregion
    #region ItemInfoClone

    /// <summary>
    /// The items in the item info set to clone from.
    /// </summary>
    [Flags]
    public enum ItemInfoClone
    {
        /// <summary>
        /// The flag used to create a copy of all items as entries in this item info set.
        /// </summary>
        AllItems = 1,
        /// <summary>
        /// The bits are 1, 2 and 4 and may be combined, e.g. AllItems | KeepOld = 5. No member is
        /// zero, so default(ItemInfoClone) has no name and every HasFlag test on it is false.
        /// </summary>
        NoServerParameters = 2,
        /// <summary>
        /// The flag used to create a copy of item that the client is currently aware of as entries in this item info set.
        /// </summary>
        KeepOld = 4
    }
    #endregion
    #region IActiveConfigStatusTypes 

    /// <summary>
    /// The model status type.
    /// </summary>
    public enum PDMModelStatusType
    {
        /// <summary>
        /// unknown
        /// </summary>
        UNKNOWN = -1,
        /// <summary>
        /// ProE model erasure completed
        /// </summary>
        RTA_PROEMS_ERASED = 0, 
        /// <summary>
        /// Mathcad model erasure completed
        /// </summary>
        RTA_MATHCADMS_ERASED = 1, 
        /// <summary>
        /// AutoCad model erasure completed
        /// </summary>
        RTA_AUTOCADMS_ERASED = 2
    }
    #endregion
    #region MdlChangeType

    /// <summary>
    /// The type of model change.
    /// </summary>
    public enum PDMMdlChangeType
    {
        /// <summary>
        /// unknown
        /// </summary>
        PDM_CHANGE_TYPE_UNKNOWN = 0,
        /// <summary>
        /// A previously unlocked item is locked.
        /// </summary>
        PDM_CHANGE_TYPE_LOCKED = 1, 
        /// <summary>
        /// A previously locked item is unlocked.
        /// </summary>
        PDM_CHANGE_TYPE_UNLOCKED = 2,
        /// <summary>
        /// A released item has been created.
        /// </summary>
        PDM_CHANGE_TYPE_RELEASED = 3, 
        /// <summary>
        /// A new version of the item has been created.
        /// </summary>
        PDM_CHANGE_TYPE_NEWVERSION = 4, 
        /// <summary>
        /// A new team version of the item has been created.
        /// </summary>
        PDM_CHANGE_TYPE_NEWTEAMVERSION = 5, 
        /// <summary>
        /// The model has been renamed.
        /// </summary>
        PDM_CHANGE_TYPE_RENAMED = 6, 
        /// <summary>
        /// The model has been deleted.
        /// </summary>
        PDM_CHANGE_TYPE_DELETED = 7, 
        /// <summary>
        /// The model has been moved to a new folder.
        /// </summary>
        PDM_CHANGE_TYPE_MOVED = 8
    }
    #endregion
    #region PDMAuthorizationTypes

    /// <summary>
    /// Indicates the level of service that will be provided to the named session's user on this session.
    /// </summary>
    [Serializable]
    public enum UserPermission
    {
        /// <summary>
        /// No permission for the user.
        /// </summary>
        None            = 0,
        /// <summary>
        /// The user has the ReadOnly privileges.
        /// </summary>
        ReadOnly        = 1,
        /// <summary>
        /// The user has the UploadStructures privileges.
        /// </summary>
        UploadStructures = 2,
        /// <summary>
        /// The user has the SiteUser privileges.
        /// </summary>
        SiteUser        = 3
    }

    /// <summary>
    /// Prefetch mode flags.
    /// </summary>
    [Flags]
    public enum PreFetchMode
    {
        /// <summary>
        /// Request flags occupy the low bits and result flags start at 0x1000, so request and
        /// result bits never overlap.
        /// </summary>
        FetchRequired     = 0x0001,              // fetch all required items
        NoSecondaryFiles  = 0x0002,              // exclude any secondary files.
        FetchInstances    = 0x0004,              // fetch all instances if applicable
        FetchFromTSOnly   = 0x0008,              // fetch data from the ts server only
        FetchMask         = 0x000b,              // bit mask to get at the fetch mode info

        // the following are not for use for the prefetch option, but are to pass along the *results* of
        // the pre-fetch

        FetchInstancesDone = 0x1000,    // this type of item id is now an *actual* instance id

        FetchOptional     = 0x2000,              // single-use flag! item is not required -- fetch if possible

    } 

    #endregion
    #region OpenConfig

    /// <summary>
    /// DataContractSerializer serializes only members marked EnumMember, and a value without such a
    /// member fails to serialize. Any new member therefore needs the attribute.
    /// </summary>
    [DataContract]
    public enum OpenConfig
    {
        [EnumMember]
        Latest          = 0,
        [EnumMember]
        AsStored        = 1,
        [EnumMember]
        LatestReleased  = 2,
        [EnumMember]
        PIVIEW          = 3,
        [EnumMember]
        PIVIEW_WITHOUT_PART = 4
    }
    #endregion
    #region PropertyDescr

    /// <summary>
    /// Property types.
    /// </summary>
    [Serializable]
    public enum ParamIndex
    {
        #region Syncronization properties

        /// <summary>
        /// External property. Session Property for indicating the synchronization status of a session.
        /// </summary>
        SyncStatus          = 0X0001,
        /// <summary>
        /// External property. Session Propery for indicating the synchronization mode of a session.
        /// </summary>
        SyncDemandMode      = 0X0002  ,

        #endregion

        #region Local property

        /// <summary>
        /// Agent Property for indicating the table configuration that is being used by the client-side agent.
        /// </summary>
        TableConfigName     = 0x0003,
        /// <summary>
        /// Agent Property for indicating the root of the informational folder structure.
        /// </summary>
        RootFolder          = 0X0004,
        /// <summary>
        /// Agent Property for indicating whether to syncronize the session on shutting down the session or not.
        /// </summary>
        SyncOnDisconnect    = 0X0005,
        /// <summary>
        /// Agent property for indicating the presence of a busy server
        /// </summary>
        ServerBusy          = 0x0006,
        /// <summary>
        /// Agent Property for indicating the maximum size of the local cache.
        /// </summary>
        CacheMaxSize        = 0X0007,
        /// <summary>
        ///	Setting to have the cache backup to the cache.backup file.
        /// </summary>
        CacheBackup         = 0X0008,
        /// <summary>
        ///	Setting to have the cache written to the temp file.
        /// </summary>
        CacheCopy           = 0X0009,
        /// <summary>
        ///	Setting to determine file operation of extended attributes.
        /// </summary>
        BackupExt           = 0X000A,
        /// <summary>
        ///	Agent Property for indicating the session id of the current session.
        /// </summary>
        SessionID           = 0X000B,
        BuildLabel          = 0X000C,
        /// <summary>
        ///	Agent Property for indicating the server information of the current session.
        /// </summary>
        ServerInfo          = 0X000D,
        /// <summary>
        ///	Agent Property for indicating the authoring application informatiln of the current session.
        /// </summary>
        AuthoringAppInfo    = 0X000E,
        /// <summary>
        ///	Agent Property for indicating the user information of the current session.
        /// </summary>
        UserInfo            = 0X000F,
        SaveReport          = 0x0010,
        UploadReport        = 0x0011,
        /// <summary>
        ///	Agent Property for indicating syncronization setting of the current session.
        /// </summary>
        SyncAndDisconnect   = 0x0012,

        QueueLangth         = 0x0013,
        AgentVersion        = 0x0014,
        ServerVersion       = 0x0015,
        ModelStatusRefreshInterval = 0x0016,
        StandAlone          = 0x0017,
        InterfaceVersion    = 0x0018,

        MergePackagesOnCommit = 0x0019,

        // Public Properties
        DefaultSaveLocation = 0x001A,
        AllowUploadWithMissingRequiredDependents = 0x001B,

        DispatchRequestDefinition = 0x001C,
        /// <summary>
        /// Public local property that provides the userid to the client class.
        /// </summary>
        AgentId = 0x001D,
        MyPresenceInfo = 0x001E,
        ProePrefs = 0x001F,

        AllowMessaging = 0x0020,

        ValbezaNotifyInterval = 0x0021,
        /// <summary>
        /// Private local property
        /// </summary>
        CachePath           = 0x0022,
        /// <summary>
        /// Every member has an explicit value, running without gaps from 0x0001 to 0x0023, so a new
        /// property takes 0x0024. There is no zero member, so default(ParamIndex) is unnamed.
        /// </summary>
        CmPort              = 0x0023
        
        #endregion
    } 




    #endregion
    #region PDMItemInfoAttributes_Enum

    /// <summary>
    /// Attribute indices of an item info.
    /// </summary>
    public enum PDMAttrIndex : long
    {

        /// <summary>
        /// Values in this band are implicit. Path = 1 and each following member adds one, ending
        /// with MainWindowTitle = 23. Inserting or reordering a member shifts every later value.
        /// </summary>
        Path = 1,
        Name,
        Ext,
        LibraryName,
        TimeStamp,
	    SubType,
        UnixLocalTime,
        Status,
        LockStatus,
        ConflictMessage,
        StatusString,
        TypeOfLock,
        Title,
        PartNumber,
        Version,
        ReleaseState,
        LastModifier,
        LockedBy,
        Description,
        LockDescription,
        ValbezaCommonName,
        ValbezaApprovedBy,
        MainWindowTitle,

        /// <summary>
        /// Explicit marker at 4000; EntryName through AsStoredName follow as 4001 to 4008.
        /// </summary>
        EndServerParameters = 4000,
	    EntryName,
	    MsaVersion,
	    ActionKey,
	    ActionName,
	    NameExt,
	    Valbeza_Modified,
	    AsStoredGenericName,
	    AsStoredName,

        /// <summary>
        /// Explicit marker at 8001; ServerUrl is 8002 and each member after it adds one.
        /// </summary>
        BeginNotEnumMember= 8001,

        /// <summary>
        /// The server URL.
        /// </summary>
        ServerUrl,
        /// <summary>
        /// The Guid for this file.
        /// </summary>
        FileGuid,
        /// <summary>
        /// The Server-Side content that does not necessarily exist in the local area.
        /// </summary>
        Content,
        /// <summary>
        /// The Local-Side content that may not necessarily exist in the local area.
        /// </summary>
        LocalName,
        /// <summary>
        /// The Error number for this this file.
        /// </summary>
        Error,
        /// <summary>
        /// Unique piid for this file.
        /// </summary>
        PiId,
        /// <summary>
        /// Unique PIV_ID for this file.
        /// </summary>
        PivId,
        /// <summary>
        /// User lock token.
        /// </summary>
        UserLockGuid,
        /// <summary>
        /// Client lock token
        /// </summary>
        ClientLockGuid,
        /// <summary>
        /// Synchronization lock token.
        /// </summary>
        SynchLockGuid,
        /// <summary>
        /// System lock token.
        /// </summary>
        SystemLockGuid,
        /// <summary>
        /// Information about locking conditions.
        /// </summary>
        LockingConditionErr,
        /// <summary>
        /// Information about locking warnings.
        /// </summary>
        LockingConditionWrn,
        /// <summary>
        /// Table configuration.
        /// </summary>
        TableConfig, 
        /// <summary>
        /// The parent item info
        /// </summary>
        ParentItemInfo,
        /// <summary>
        /// A dependent item.
        /// </summary>
        Dependency,
        /// <summary>
        /// The type of dependency.
        /// </summary>
        DependencyType,
        /// <summary>
        /// A required dependency.
        /// </summary>
        IsRequired,
        /// <summary>
        /// FamilyTable information.
        /// </summary>
        FamilyTable,

        /// <summary>
        /// Continues the same run: GenContent is 8021.
        /// </summary>
        GenContent,
        FTVersionId,
        GenLocalName,
        GenPiid,
        GenPiVid,
        LockedOn,
        PDMData,
        AuthApplType,
        LastModifierEMail,
        LockedByEMail,
        ModelChangeType,
        ChangeTime,
        ChangeOwner,
        ChangeOwnerEMail,
        PrimaryContentSize,

        /// <summary>
        /// Revision is 8036 and Site is 8046.
        /// </summary>
        Revision,
        Iteration,
        LastModifiedByMe,
        TeamModified,
        LastChangeInfo,
        NewLocalName,
        CreatedOn,
        ReleasedOn,
        CreatedBy,
        Owner,
        Site,

        /// <summary>
        /// This value is explicit. Site above is 8046, so a member added before this line becomes
        /// 8047 and collides with EndNotEnumMember unless this value is raised.
        /// </summary>
        EndNotEnumMember = 8047
    }

    /// <summary>
    /// Each member is a distinct single bit, so states combine, e.g. isLocked | isLockOwner = 0x30.
    /// noStatus is zero, so HasFlag(noStatus) is true for every value; test it with ==.
    /// </summary>
    [Flags]
    public enum PDMItemInfoStatus
    {
        noStatus				= 0x00000000,
        isNew					= 0x00000001,
        isGeneric				= 0x00000002,
        isFolder				= 0x00000004,
        isReadOnly				= 0x00000008,
        isLocked				= 0x00000010,
        isLockOwner				= 0x00000020,
        isInstance				= 0x00000040,
        isNameLock				= 0x00000080,
        isLockOwnerForEdit		= 0x00000100,
        isAbsentInMS			= 0x00000200,
        isParentAbsent			= 0x00000400,
        isOutOfDate				= 0x00000800,
        isGIR					= 0x00001000,
        isDependent				= 0x00002000,
        isRequired				= 0x00004000,
        isDeletedFromServer		= 0x00008000,
    } 


    #endregion
    #region SrvSyncStatus

    /// <summary>
    /// Not a flags enum. The first three members are implicit 0, 1 and 2, and OFFLINE is set apart
    /// at 0x8000. Inserting a member before SRV_STATUS_SYNCHRONIZING shifts that member's value but
    /// not OFFLINE's.
    /// </summary>
    public enum PDMSrvSyncState
    {
        SRV_STATUS_SYNCHRONIZED = 0,
        SRV_STATUS_UNSYNCHRONIZED,
        SRV_STATUS_SYNCHRONIZING,
        SRV_STATUS_OFFLINE = 0x8000,
    }
    #endregion
    #region PDMContentType

    /// <summary>
    /// The content type of the content of an object.
    /// </summary>
    public enum PDMContentType
    {
        /// <summary>
        /// Explicit values 0 to 8; default(PDMContentType) is isPrimaryContent.
        /// </summary>
        isPrimaryContent		= 0,
        isExtendedAttributes	= 1,
        isViewable				= 2,
        isImage					= 3,
        isPDF					= 4,
        isFolder				= 5,
        isAccelerator			= 6,
        isSecondary				= 7,
        isUnknown				= 8
    }
    #endregion

    #region PDMTypeOfLock

    /// <summary>
    /// The type of lock that needs to be applied. 
    /// </summary>
    [Flags]
    public enum PDMTypeOfLock
    {
        /// <summary>
        /// The composite lock values all carry the ClientLock bit: OnBehalfOfUserLock 0x05 = 0x01 |
        /// 0x04, TransactClientLock 0x09 = 0x01 | 0x08, and OnBehalfOfUserUnLock 0x11 = 0x01 |
        /// 0x10. HasFlag(ClientLock) is therefore true for each of them, and none of them includes
        /// UserLock (0x02). OnBehalfOfUserAllowEdit (0x20) has no ClientLock bit.
        /// </summary>
        NoAction =                  0x00000000,
        /// <summary>
        /// Place a Client Lock on the item to indicate to the server that the current local name is in use on the client.
        /// </summary>
        ClientLock =                0x00000001,
        /// <summary>
        /// Place a User Lock on the item to indicate to the server that the item is checked out.
        /// </summary>
        UserLock =                  0x00000002,
        /// <summary>
        /// Place a User Lock on the item on behalf of a user.
        /// </summary>
        OnBehalfOfUserLock =        0x00000005,

        /// <summary>
        /// Implicitly lock the item so that no one changes it during the transaction.
        /// </summary>
        TransactClientLock =        0x00000009,

        /// <summary>
        /// Remove a User Lock from the item (for Check In operations).
        /// </summary>
        OnBehalfOfUserUnLock =      0x00000011,
        /// <summary>
        /// Allow an item to remain as locked by previous user, but is no longer with the current user's sessions.
        /// </summary>
        OnBehalfOfUserAllowEdit =   0x00000020,
    } 
    #endregion
    #region PDMTypeOfStatus

    /// <summary>
    /// Specifies which type of status request is to be performed.
    /// </summary>
    [Flags]
    public enum PDMTypeOfStatus
    {
        /// <summary>
        /// Single-bit values that can be ORed to request several kinds of status at once, e.g.
        /// LockStatus | OutOfDateStatus = 0x30.
        /// </summary>
        L01_RTA = 0x00000001,
        L01_RTA_EXTENSION = 0x00000002,
        LockStatus = 0x00000010,
        OutOfDateStatus = 0x00000020,
        ConflictsResolution = 0x00000040,
        UserLockStatus = 0x00000080,
        Exists = 0x00000100,
        UpdateWStoCS = 0x00000200,
        ListOutOfDateWS = 0x00000400,
        GetModelDBStatus = 0x00000800,
        GetTransientInfo = 0x00001000,
    }
    #endregion
    #region PDMSyncMode

    /// <summary>
    /// No zero member, so default(PDMSyncMode) is 0, which is neither AutoSync nor SyncOnDemand.
    /// </summary>
    public enum PDMSyncMode
    {
        AutoSync = 0x0001,
        SyncOnDemand = 0x0002
    }  

    #endregion
    #region PackageTypes

    /// <summary>
    /// Type markers are single high bits, and each concrete type adds one to its marker.
    /// </summary>
    public enum PackageTypes
    {
        UndefinedPackageType = 0,
        DataPackageType = 0x4000,
        ControlPackageType = 0x8000,
        /// <summary>
        /// BulkLoadPackage = 0x8001 and DataPackage = 0x4001, so type &amp; ControlPackageType is
        /// nonzero for BulkLoadPackage and zero for DataPackage.
        /// </summary>
        BulkLoadPackage = ControlPackageType + 1,
        DataPackage = DataPackageType + 1
    }
    #endregion

    #region UpgradeResult
    /// <summary>
    /// Upgrade_Successful is zero, so an unassigned result reads as successful.
    /// </summary>
    public enum UpgradeResult
    {
        Upgrade_Successful = 0,
        Upgrade_Unsuccessful
    } 
    #endregion
    #region PDMFileOperationActions_enum

    /// <summary>
    /// The file action type in the Virtual Directory Organization
    /// </summary>
    public enum PDMFileOperationActions
    {

        /// \brief The specified line number is a virtual directory
        IsVirtualDir = 0,

        /// \brief The file operation of making virtual directories
        MakeDir = 1,

        /// \brief The file operation of removing virtual directories
        RemoveDir = 2,

        /// \brief The file operation of removing files
        RemoveFile = 3,

        /// \brief The file operation of closing files
        FileClose = 4,

        /// \brief  Unknown file operation types
        Unknown = 5

    } // enum PDMFileOperationActions
    #endregion
    #region PackageState enum
    /// <summary>
    /// default(PhaseState) is One.
    /// </summary>
    public enum PhaseState
    {
        One = 0,
        Two = 1
    }
    #endregion

    #region PDMRtaMsaVersions

    /// <summary>
    /// Implicit values 0 to 4 in declaration order; inserting a member renumbers every member after
    /// it.
    /// </summary>
    public enum PDMRtaMsaVersions
    {
        RTA_MSA_VER_SAME = 0,                     //Model Space Access Version same as client
        RTA_MSA_VER_NOTSURE,                    //Model has not been opened in any PVS
        RTA_MSA_VER_OTHER,                      //Model Space Access Version lower than client, and client needs open files.
        RTA_MSA_VER_NEEDSUPDATESYMBOLS,		    //Model Space Access Version lower than client, and client does not need open files.
        RTA_MSA_VER_NEEDSUPDATESYMBOLS_WITHINST	//Field update required, contains instances to be updated
    }
    #endregion

    #region TransactionTypes

    /// <summary>
    /// NoTransaction is zero, so HasFlag(NoTransaction) is true for any value; test it with ==
    /// instead. The other bits combine, e.g. Write | BatchTransaction = 0x104.
    /// </summary>
    [Flags]
    public enum TransactionTypes
    {
        NoTransaction           = 0x00000000,
        Unknown                 = 0x00000001,

        Read                    = 0x00000002,
        Write                   = 0x00000004,
        Aborted                 = 0x00000008,
        AtomicRead              = 0x00000010,
        AtomicWrite             = 0x00000020,
        Preview                 = 0x00000040,
        BatchTransaction        = 0x00000100,
        BulkLoadTransaction     = 0x00001000,
        Copy_Associates         = 0x00002000, // only associates are copied
        Copy_Viewables          = 0x00004000, // only viewables are copied
    } 
    #endregion

    #region PDMSystemParameterName
    /// <summary>
    /// Implicit values from VALBEZA_PP_REVISION = 0 through VALBEZA_COMMON_NAME = 13.
    /// </summary>
    public enum PDMSystemParameterName
    {
        VALBEZA_PP_REVISION = 0,
        VALBEZA_PP_ITERATION,
        VALBEZA_PP_VERSION,
        VALBEZA_PP_RELEASE_STATE,
        VALBEZA_PP_RELEASED_ON,
        VALBEZA_PP_RELEASE_APPROVED_BY,
        VALBEZA_PP_LOCATION,
        VALBEZA_PP_CREATED_BY,
        VALBEZA_PP_CREATED_ON,
        VALBEZA_PP_MODIFIED_BY,
        VALBEZA_PP_MODIFIED_ON,
        VALBEZA_PP_OWNER,
        VALBEZA_PP_SITE,
        VALBEZA_COMMON_NAME,
    }

    /// <summary>
    /// The numbers do not match PDMSystemParameterName: VALBEZA_PP_SITE is 0 here but 12 there, and
    /// VALBEZA_COMMON_NAME is 1 here but 13 there. Convert between the two enums by name, not by
    /// casting.
    /// </summary>
    public enum IgnoredPDMSystemParameterName
    {
        VALBEZA_PP_SITE = 0,
        VALBEZA_COMMON_NAME = 1,
    }

    #endregion

    #region NotificationType
    /// <summary>
    /// Explicit values 0 to 4.
    /// </summary>
    public enum NotificationType
    {
        Upgrade=0,
        AuditResult=1,
        PackageSyncComplete=2,
        MessagingStatus=3,
        MessagingError = 4,
    }
    #endregion

    #region MessageType
    /// <summary>
    /// NA is 0, so an unassigned MessageType reads as not applicable.
    /// </summary>
    public enum MessageType
    {
        NA,         // Not Applicable
        Info,
        Warning,
        Conflict,
        Error,
        FatalError
    }
    #endregion

    #region PDMBrowserOpenMode

    /// <summary>
    /// CE_DIROPENMODE_RET_ALL is zero, so it cannot be tested with HasFlag; compare with ==
    /// instead. RET_INSTANCES and NO_INSTANCES are separate bits that can both be set, and this
    /// enum does not define what that combination means.
    /// </summary>
    [Flags]
    public enum PDMBrowserOpenMode
    {
        CE_DIROPENMODE_RET_ALL               =       0x00,
        CE_DIROPENMODE_RET_INSTANCES         =	     0x01,	// include instances in list
        CE_DIROPENMODE_NO_INSTANCES          =	     0x02,	// If set, do not include instances in list
        CE_DIROPENMODE_PREP_DETAILS          =       0x04,
        CE_DIROPENMODE_RET_DIRS              =       0x08,
        CE_DIROPENMODE_RET_FILES             =       0x10,
        CE_DIROPENMODE_REFRESH_CACHE         =	     0x20,
        CE_DIR_SEARCH                        =       0x1000,
        CE_DIR_CACHE_ONLY                    =       0x2000,
        CE_SELF_PREFETCH                     =       0x4000,
        CE_DIROPENMODE_PARTIAL_REFRESH_CACHE = 	     0x8000,	// Refresh only top level of cache, not all expanded dirs.
    }
    #endregion

    #region PDMBrowserType

    public enum PDMBrowserType
    {
        DEFAULT,    // = 0
        SEARCH,
    }
    #endregion

    #region  syncStatus

    /// <summary>
    /// NotSure is 0 and is the value of an unassigned field.
    /// </summary>
    public enum SynchStatus
    {
        NotSure,
        IntendToSynchronize,
        SynchronizationNotNeeded,
        ReadyToSynchronize,
        SynchronizationInProgress,
    }
    #endregion
    #region SyncItemState

    /// <summary>
    /// The values are bit-shaped, but the enum has no [Flags] attribute, so a combined value such
    /// as 0x0003 prints as 3 from ToString rather than as member names.
    /// </summary>
    public enum SyncItemState
    {
        UnInitialized = 0x0000,
        IsSynchronizedInThisPackage = 0x0001,
        IsToBeSynchronized = 0x0002,
        IsAsStored = 0x0004
    }
    #endregion

    #region PDMTableConfigColumnType

    /// <summary>
    /// Values 0 to 3 sit low and PDC_STRING and PDC_ICON sit at 991 and 992. The values are
    /// explicit, so the numbers in between have no members.
    /// </summary>
    public enum PDMTableConfigColumnType
    {

        /// \brief Column value is unset
        PDC_NOT_SET			= 0,

        /// \brief Column value is a size_t
        PDC_SIZE_T			= 1,

        /// \brief Column value is a time_t
        PDC_TIME_T			= 2,

        /// \brief Column value is a revision
        PDC_VERSION_T		= 3,

        /// \brief The column value is a string
        PDC_STRING			= 991,
        /// \brief The column value is an icon
        PDC_ICON			= 992,
    }
    #endregion

    #region PDMRtaMsiLocks

    /// <summary>
    /// The class of OPtional Lock Condition.
    /// </summary>
    public enum SrvLockingCondition
    {
        /// <summary>
        /// Implicit values 0 to 11 in declaration order; inserting a member renumbers every member
        /// after it.
        /// </summary>
        AlreadyLocked = 0,
        SetLockDenied,
        LaterVersionExists,
        AnotherItemWithThisNameExists,
        AnotherGhostWithThisNameExists,
        LatestVersionNameIsDifferent,
        NameAlreadyReserved,
        InvalidLockGuid,
        NotLockedByRequester,
        NoPermissionToUpdateLockStatus,
        InvalidFileName,
        FileNameTooLong
    }


    /// <summary>
    /// An enumeration specifying the allowable action to be performed on an object with regard to its lock status.
    /// </summary>
    public enum PDMRtaMsiLocks
    {
        RTA_MSI_STATUS_UNLOCKED = 0,//!< unlocked
        RTA_MSI_STATUS_HARDLOCK = 1,//!< file not supposed to be modified
        RTA_MSI_STATUS_SOFTLOCK = 2,//!< file required for modification, file can be written over in CS
        /// <summary>
        /// Same value as RTA_MSI_STATUS_SOFTLOCK, so a switch cannot list both as case labels, and
        /// ToString of 2 returns only one of the two names. The implicit members after it continue
        /// from 2: OUTOFDATE is 3 and READONLY is 4.
        /// </summary>
        RTA_MSI_STATUS_MAXK03	= 2,//!<FULL valid K03 range
        RTA_MSI_STATUS_OUTOFDATE,	//!< item is not the latest version
        RTA_MSI_STATUS_READONLY,	//!< item is readonly
        /// <summary>
        /// Explicit 8, so the values 5 to 7 have no name.
        /// </summary>
        RTA_MSI_STATUS_UNKNOWN	= 8	//!< unknown status value 
    }
    #endregion

    #region ServerUrlForm

    /// <summary>
    /// The form of url that is being requested.
    /// </summary>
    public enum ServerUrlForm
    {
        /// <summary>
        /// Short form of URL.
        /// </summary>
        Short, 

        /// <summary>
        /// Full form of URL, including the item identifiers.
        /// </summary>
        Full
    } 
    #endregion

    #endregion
}
