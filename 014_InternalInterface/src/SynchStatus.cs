namespace InternalInterface
{

/// <summary>
/// For sync state management.
/// </summary>
public enum SynchStatus
{
	/// <summary>
	/// Unknown state.
	/// </summary>
	NotSure = 0,

	/// <summary>
	/// Model "intends_to_synchronize" relation has been set to the "My Model" object.
	/// </summary>
	IntendToSynchronize,

	/// <summary>
	/// No "intends_to_synchronize" and no  "is_to_be_synchronized" relation exists on the model.
	/// </summary>
	SynchronizationNotNeeded,

	/// <summary>
	/// "is_to_be_synchronized" relation has been set to the model indicating that something changed on the
	/// server and the state of these changes needs to be communicated during the next send/receive.
	/// </summary>
	ReadyToSynchronize,

	/// <summary>
	/// A status that is assigned to the model while it is being synchronized. It is a transient state.
	/// </summary>
	SynchronizationInProgress
}
}
