/*
 * Immutable report on one bulk-load entry. It records the source path and name, the target name,
 * version and location, an optional release state, and whether the entry ended up loaded or
 * unloaded. The constructor fixes every value, and the IBulkLoadReport properties read them back.
 */
using System;

namespace InternalInterface
{
    /// <summary>
    /// Default implementation of an IBulkLoadReport interface.
    /// </summary>
    public class BulkLoadReport : IBulkLoadReport
    {
        #region Private instance fields
        private string _sourcePath;
        private string _sourceName;
        private string _targetName;
        private string _targetVersion;
        private string _targetLocation;
        /// <summary>
        /// Null when no release state applies. The getter returns it unchanged, so callers check
        /// HasValue.
        /// </summary>
        private Nullable<short> _targetReleaseState;
        private BulkLoadStatus _loadStatus;
        #endregion

        #region Public instance constructors
        public BulkLoadReport(string sourcePath, string sourceName, string targetName, string targetVersion,
            string targetLocation, Nullable<short> targetReleaseState, BulkLoadStatus loadStatus)
        {
            _sourcePath = sourcePath;
            _sourceName = sourceName;
            _targetName = targetName;
            // These assignments run in a different order from the parameters, but each field still
            // receives its matching argument. targetVersion and targetLocation are both strings,
            // so swapping them at a call site still compiles.
            _targetLocation = targetLocation;
            _targetVersion = targetVersion;
            _targetReleaseState = targetReleaseState;
            _loadStatus = loadStatus;
        }
        #endregion

        #region IBulkLoadReport Members
        public string SourcePath
        {
            get { return _sourcePath; }
        }

        public string SourceName
        {
            get { return _sourceName; }
        }

        public string TargetName
        {
            get { return _targetName; }
        }

        public string TargetVersion
        {
            get { return _targetVersion; }
        }

        public string TargetLocation
        {
            get { return _targetLocation; }
        }

        public Nullable<short> TargetReleaseState
        {
            get { return _targetReleaseState; }
        }

        public BulkLoadStatus LoadStatus
        {
            get { return _loadStatus; }
        }
        #endregion
    }
}
