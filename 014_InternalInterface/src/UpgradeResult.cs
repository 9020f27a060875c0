namespace InternalInterface
{

/// <summary>
/// Reports the conclusion of a upgrade session.
/// </summary>
public enum UpgradeResult
{
/// <summary>
/// Zero is the default, so an unset field reads as a success.
/// </summary>
Upgrade_Successful = 0,
Upgrade_Unsuccessful = 1
}
}
