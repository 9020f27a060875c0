/*
 * Collects audit results for each package, keyed by the package Guid, along with a recovery area
 * path, a list of recovered files and an overall status. addPackageAuditResults stores a package's
 * item list only the first time its id is seen. A duplicate id returns false and leaves the
 * earlier list in place. AuditInfo hands out the live dictionary, so callers can change it
 * directly. Status starts as NoError, and nothing here derives it from the items.
 */
using System;
using System.Collections.Generic;

namespace InternalInterface
{
    public class AuditInformation : IAuditInfo
    {
        #region Constructor

        public AuditInformation()
        {
        }
        #endregion
        #region IAuditInfo Members

        public bool addPackageAuditResults(Guid packageId, List<IAuditItemInfo> auditInfo)
        {
            if (!_auditInfo.ContainsKey(packageId))
            {
                _auditInfo.Add(packageId, auditInfo);
                return true;
            }

            return false;
        }

        public Dictionary<Guid, List<IAuditItemInfo>> AuditInfo
        {
            get { return _auditInfo; }
        }

        public string RecoveryArea
        {
            get
            {
                return _recoveryArea;
            }
            set
            {
                _recoveryArea = value;
            }
        }

        public string[] RecoveredFiles
        {
            get
            {
                return _recoveredFiles;
            }
            set
            {
                _recoveredFiles = value;
            }
        }

        public AuditStatus Status
        {
            get
            {
                return _auditStatus;
            }
            set
            {
                _auditStatus = value;
            }
        }
        #endregion
        #region Variables
        /// <summary>
        /// Created with the instance and never reassigned, so AuditInfo is never null.
        /// </summary>
        Dictionary<Guid, List<IAuditItemInfo>> _auditInfo = new Dictionary<Guid, List<IAuditItemInfo>>();
        /// <summary>
        /// RecoveryArea and RecoveredFiles stay null until a caller sets them.
        /// </summary>
        string _recoveryArea = null;
        string[] _recoveredFiles = null;
        AuditStatus _auditStatus = AuditStatus.NoError;
        #endregion
    }
}
