using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;


/// <summary>
///  Callback service contract through which the server peer
///  calls back the client peer.
/// </summary>
[GeneratedCode("System.ServiceModel", "3.0.0.0")]
[ServiceContract(Name="IMathcadAppServiceCallback", Namespace="obvitec.mathcadservices", ConfigurationName="IMathcadAppServiceCallback1")]
public interface IMathcadAppServiceCallback1
{

	[OperationContract(IsOneWay=true, Action="obvitec.mathcadservices/IMathcadAppServiceCallback/ModelsModifiedOnServer")]
	void ModelsModifiedOnServer(MathCadOBVITECClientLib.MCItemInfo [] mcItems, MathCadOBVITECClientLib.MCNotificationReason reason);
}

namespace MathCadOBVITECClientLib
{
	using System;
	using System.CodeDom.Compiler;
	using System.Runtime.Serialization;
	
	
	[GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
	[DataContract(Name="MCAuthoringApplicationType", Namespace="obvitec.mathcadservices")]
	public enum MCAuthoringApplicationType
	{
		
		[EnumMember()]
		BulkLoader = 99,
		
		[EnumMember()]
		ProEngineer = 1,
		
		[EnumMember()]
		Unknown = 0,
		
		[EnumMember()]
		Mathcad = 3,
	}
	
	
	[GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
	[DataContract(Name="MCContentType", Namespace="obvitec.mathcadservices")]
	public enum MCContentType
	{
		
		[EnumMember()]
		isExtendedAttributes = 1,
		
		[EnumMember()]
		isPrimaryContent = 0,
	}
	
	
	[GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
	[DataContract(Name="MCErrorCode", Namespace="obvitec.mathcadservices")]
	public enum MCErrorCode
	{
		
		[EnumMember()]
		NotImplemented = 30016,
		
		[EnumMember()]
		AgentStartError = 30015,
		
		[EnumMember()]
		InstanceHasNoFile = 30014,
		
		[EnumMember()]
		FileTypeIsAbsent = 30013,
		
		[EnumMember()]
		CannotWriteInRoot = 30012,
		
		[EnumMember()]
		InvalidFilePath = 30011,
		
		[EnumMember()]
		ContextIsNotSet = 30010,
		
		[EnumMember()]
		ExceptionOccured = 30009,
		
		[EnumMember()]
		NotSupported = 30008,
		
		[EnumMember()]
		FileCreateError = 30007,
		
		[EnumMember()]
		Killed = 30006,
		
		[EnumMember()]
		HttpListenerFailed = 30005,
		
		[EnumMember()]
		HandlerIsNull = 30004,
		
		[EnumMember()]
		HandlerNotFound = 30003,
		
		[EnumMember()]
		MethodNotFound = 30002,
		
		[EnumMember()]
		Critical = 30001,
		
		[EnumMember()]
		DownloadInstallAgentError = 16009,
		
		[EnumMember()]
		OffLine = 16008,
		
		[EnumMember()]
		UpdateStatusError = 16007,
		
		[EnumMember()]
		Unauthorized = 16006,
		
		[EnumMember()]
		SearchError = 16005,
		
		[EnumMember()]
		AutoNumberError = 16004,
		
		[EnumMember()]
		UploadError = 16003,
		
		[EnumMember()]
		LockError = 16002,
		
		[EnumMember()]
		DownloadError = 16001,
		
		[EnumMember()]
		OptionalMissingDependencyConflict = 15026,
		
		[EnumMember()]
		RequiredMissingDependencyConflict = 15025,
		
		[EnumMember()]
		DependencyItemLockedConflict = 15024,
		
		[EnumMember()]
		DependencyNameReservedConflict = 15023,
		
		[EnumMember()]
		InconsistencyInMS = 15021,
		
		[EnumMember()]
		RequiredFileIsMissing = 15020,
		
		[EnumMember()]
		InstanceWithFT = 15019,
		
		[EnumMember()]
		NewGenericWithoutInstances = 15018,
		
		[EnumMember()]
		LOVinTSConflict = 15017,
		
		[EnumMember()]
		LOVinMSConflict = 15016,
		
		[EnumMember()]
		RetrieveAborted = 15015,
		
		[EnumMember()]
		LOVConflict = 15014,
		
		[EnumMember()]
		RenamedOnServer = 15013,
		
		[EnumMember()]
		OutOfDate = 15012,
		
		[EnumMember()]
		GenericHasInstanceName = 15011,
		
		[EnumMember()]
		RequiredMissed = 15010,
		
		[EnumMember()]
		CannotSyncUnlockedModel = 15009,
		
		[EnumMember()]
		SecondaryWithoutParent = 15008,
		
		[EnumMember()]
		AtomicTransactionInProgress = 15007,
		
		[EnumMember()]
		UploadNotComplete = 15006,
		
		[EnumMember()]
		MemberSpaceIsInTransaction = 15005,
		
		[EnumMember()]
		NoPIVisFound = 15004,
		
		[EnumMember()]
		HardLocked = 15003,
		
		[EnumMember()]
		SoftLocked = 15002,
		
		[EnumMember()]
		Conflict = 15001,
		
		[EnumMember()]
		NoPermissionToUpdateLockStatus = 33,
		
		[EnumMember()]
		NotLockedByRequester = 32,
		
		[EnumMember()]
		InvalidLockGuid = 31,
		
		[EnumMember()]
		NameAlreadyReserved = 30,
		
		[EnumMember()]
		LatestVersionNameIsDifferent = 29,
		
		[EnumMember()]
		AnotherGhostWithThisNameExists = 28,
		
		[EnumMember()]
		AnotherItemWithThisNameExists = 27,
		
		[EnumMember()]
		LaterVersionExists = 26,
		
		[EnumMember()]
		SetLockDenied = 25,
		
		[EnumMember()]
		AlreadyLocked = 24,
		
		[EnumMember()]
		ReplaceGhostWithItemWarning = 23,
		
		[EnumMember()]
		OptionalMissingDependencyExistsWarning = 22,
		
		[EnumMember()]
		RequiredMissingDependencyExistsWarning = 21,
		
		[EnumMember()]
		OptionalMissingDependencyWarning2 = 20,
		
		[EnumMember()]
		OptionalMissingDependencyWarning = 19,
		
		[EnumMember()]
		RequiredMissingDependencyWarning = 18,
		
		[EnumMember()]
		RequiredGhost = 17,
		
		[EnumMember()]
		ProeLocalInstallPathNotFound = 16,
		
		[EnumMember()]
		InvalidProcessorArchitecture = 15,
		
		[EnumMember()]
		ProeInstallDirDoesNotExist = 14,
		
		[EnumMember()]
		ProeNotSupported = 13,
		
		[EnumMember()]
		ProeInstallDoesNotExist = 12,
		
		[EnumMember()]
		DuplicateServerURL = 11,
		
		[EnumMember()]
		DuplicateServerName = 10,
		
		[EnumMember()]
		TheNameExists = 9,
		
		[EnumMember()]
		StandAloneOverridingInstance = 8,
		
		[EnumMember()]
		InstanceOverridingStandAlone = 7,
		
		[EnumMember()]
		InstanceBelongsToOtherGeneric = 6,
		
		[EnumMember()]
		OptionDepObjOnServer = 5,
		
		[EnumMember()]
		SnapObject = 4,
		
		[EnumMember()]
		GhostObject = 3,
		
		[EnumMember()]
		NoTransactionIsOpened = 2,
		
		[EnumMember()]
		Warning = 1,
		
		[EnumMember()]
		NoError = 0,
		
		[EnumMember()]
		BrowserError = -1,
		
		[EnumMember()]
		RepeatDownload = -29985,
		
		[EnumMember()]
		Busy = -29986,
		
		[EnumMember()]
		CancelPhaseTwo = -29987,
		
		[EnumMember()]
		NothingToUnlock = -29988,
		
		[EnumMember()]
		LockFailed = -29989,
		
		[EnumMember()]
		LockWarning = -29990,
		
		[EnumMember()]
		NotReadyToSynchronize = -29991,
		
		[EnumMember()]
		NoConflictsToResolve = -29992,
		
		[EnumMember()]
		NothingToSynchronize = -29993,
		
		[EnumMember()]
		EmptyList = -29994,
		
		[EnumMember()]
		TransactionIsStillOpened = -29995,
		
		[EnumMember()]
		TransactionIsAlreadyOpened = -29996,
		
		[EnumMember()]
		InvalidIndex = -29997,
		
		[EnumMember()]
		NotFound = -29998,
		
		[EnumMember()]
		StartIgnored = -29999,
		
		[EnumMember()]
		ReadOnly = 15022,
		
		[EnumMember()]
		Info = -30000,
	}
	
	
	[GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
	[DataContract(Name="MCNotificationReason", Namespace="obvitec.mathcadservices")]
	public enum MCNotificationReason
	{
		
		[EnumMember()]
		ServerNotAvailable = 5,
		
		[EnumMember()]
		ModifiedOnServer = 4,
		
		[EnumMember()]
		LockedOnServer = 3,
		
		[EnumMember()]
		IteratedOnServer = 2,
		
		[EnumMember()]
		RenamedOnServer = 1,
		
		[EnumMember()]
		UploadCompleted = 0,
	}
	
	
	[Flags()]
	[GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
	[DataContract(Name="MCTransactionTypes", Namespace="obvitec.mathcadservices")]
	public enum MCTransactionTypes
	{
		
		[EnumMember()]
		Preview = 64,
		
		[EnumMember()]
		AtomicWrite = 32,
		
		[EnumMember()]
		AtomicRead = 16,
		
		[EnumMember()]
		Write = 4,
		
		[EnumMember()]
		Read = 2,
		
		[EnumMember()]
		NoTransaction = 0,
		
		[EnumMember()]
		Aborted = 8,
	}
	
	
	[Flags()]
	[GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
	[DataContract(Name="MCTypeOfLock", Namespace="obvitec.mathcadservices")]
	public enum MCTypeOfLock
	{
		
		[EnumMember()]
		UserLock = 2,
		
		[EnumMember()]
		ClientLock = 1,
		
		[EnumMember()]
		NoAction = 0,
	}
	
	
	[GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
	[DataContract(Name="MCTypeOfStatus", Namespace="obvitec.mathcadservices")]
	[Flags()]
	public enum MCTypeOfStatus
	{
		
		[EnumMember()]
		UserLockStatus = 128,
		
		[EnumMember()]
		ConflictsResolution = 64,
		
		[EnumMember()]
		OutOfDateStatus = 32,
		
		[EnumMember()]
		LockStatus = 16,
		
		[EnumMember()]
		Exists = 256,
	}
}
