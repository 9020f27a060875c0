/*
 * Read-only upgrade outcome: recovery area, recovered files, an UpgradeResult disposition, and
 * from/to strings.
 */
namespace InternalInterface
{
    #region IUpgradeInfo
    public interface IUpgradeInfo
    {
        string RecoveryArea { get; }
        string[] RecoveredFiles { get; }
        UpgradeResult UpgradeDisposition { get; }
        string UpgradedFrom { get; }
        string UpgradedTo { get; }
    }
    #endregion
}
