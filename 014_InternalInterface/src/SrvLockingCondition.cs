namespace InternalInterface
{

/// <summary>
/// Not used in Nimbus (MsoInterface)
/// </summary>
public enum SrvLockingCondition
{
/// <summary>
/// Implicit values 0 to 9 follow declaration order.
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
NoPermissionToUpdateLockStatus
}
}
