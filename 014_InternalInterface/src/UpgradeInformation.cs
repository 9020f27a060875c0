/*
 * Immutable result of an upgrade: its disposition, the versions it moved from and to, and where
 * recovered files were placed. The constructor sets all of these, and IUpgradeInfo exposes them.
 */
namespace InternalInterface
{
    public class UpgradeInformation : IUpgradeInfo
    {
        #region Constructor

        public UpgradeInformation(UpgradeResult upgradeResult, string upgradeFrom, string upgradeTo, string recoveryAreaLocation, string[] recoveredFiles)
        {
            _upgradeResult = upgradeResult;
            _upgradeFrom = upgradeFrom;
            _upgradeTo = upgradeTo;

            // The recovery area and recovered files may be null, since no check is made.
            _recoveryAreaLocation = recoveryAreaLocation;
            // Keeps the caller's array reference rather than a copy, so changing that array also
            // changes RecoveredFiles, even though the field is readonly.
            _recoveredFiles = recoveredFiles;
        }
        #endregion

        #region IUpgradeInfo Members

        public string RecoveryArea
        {
            get { return _recoveryAreaLocation; }
        }

        public string[] RecoveredFiles
        {
            get { return _recoveredFiles; }
        }

        public UpgradeResult UpgradeDisposition
        {
            get { return _upgradeResult; }
        }

        public string UpgradedFrom
        {
            get { return _upgradeFrom; }
        }

        public string UpgradedTo
        {
            get { return _upgradeTo; }
        }

        #endregion

        #region Variables
        private readonly UpgradeResult _upgradeResult;
        private readonly string _upgradeFrom;
        private readonly string _upgradeTo;
        private readonly string _recoveryAreaLocation;
        private readonly string[] _recoveredFiles;
        #endregion
    }
}
