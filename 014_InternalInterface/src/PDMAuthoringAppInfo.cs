using System;

namespace InternalInterface
{
    /// <summary>
    /// Data class to maintain information about the authoring application
    /// that is trying to access PDM services.
    /// </summary>
    /// <remarks>
    /// Info class holds information about the name/version/processId/connection string
    /// of the calling application. It also holds the string comparison and the default
    /// authoring application type to be used for the current application.
    /// </remarks>
    [Serializable]
    public struct PDMAuthoringAppInfo : IPDMAuthoringAppInfo
    {
        /// <summary>
        /// Application name.
        /// </summary>
        public readonly string _applName;
        /// <summary>
        /// Date code of the application.
        /// </summary>
        public readonly string _applDateCode;
        /// <summary>
        /// Application version.
        /// </summary>
        public readonly string _applVersion;
        /// <summary>
        /// The unique identifier for the process.
        /// </summary>
        public readonly string _applProcessId;
        /// <summary>
        /// The install path of the application.
        /// </summary>
        public readonly string _applPath;
        /// <summary>
        /// Application connection string.
        /// </summary>
        public readonly string _applConnectionString;
        /// <summary>
        /// String comparison modifier based on the application.
        /// </summary>
        public readonly StringComparison _strComparison;
        /// <summary>
        /// The default type of the app that our framework uses for handling legacy request.
        /// </summary>
        public readonly PDMAuthoringApplicationType _defaultAuthApp;

        /// <summary>
        /// Constructor of the appInfo
        /// </summary>
        /// <param name="name">Application name</param>
        /// <param name="code">Application date code</param>
        /// <param name="ver">Application version</param>
        /// <param name="processId">Process id of the application</param>
        /// <param name="path">Applicatio path</param>
        /// <param name="applConnectionString">Authoring Connection String</param>
        /// <param name="strComparison">String comparison modifier.</param>
        /// <param name="defaultAuthApp">Default authoring application</param>
        public PDMAuthoringAppInfo(string name, string code, string ver, string processId, string path, 
            string applConnectionString, StringComparison strComparison, PDMAuthoringApplicationType defaultAuthApp)
        {
            // All fields are readonly, so this is the only place they are set; no argument is
            // checked.
            _applName = name;
            _applDateCode = code;
            _applVersion = ver;
            _applProcessId = processId;
            _applPath = path;
            _applConnectionString = applConnectionString;
            // Carried for callers; this struct's own Equals does not use it.
            _strComparison = strComparison;
            _defaultAuthApp = defaultAuthApp;
        }

        /// <summary>
        /// Default authoring Application type
        /// </summary>
        public PDMAuthoringApplicationType DefaultAuthoringAppType
        {
            get { return _defaultAuthApp; }
        }

        /// <summary>
        /// String comparison property
        /// </summary>
        public StringComparison StrComparison
        {
            get { return _strComparison; }
        }

        /// <summary>
        /// Gets application name.
        /// </summary>
        public string ApplName
        {
            get { return _applName; }
        }

        /// <summary>
        /// Gets application date code.
        /// </summary>
        public string ApplDateCode
        {
            get { return _applDateCode; }
        }

        /// <summary>
        /// Gets application version.
        /// </summary>
        public string ApplVersion
        {
            get { return _applVersion; }
        }

        /// <summary>
        /// Gets application Process id
        /// </summary>
        public string ApplProcessId
        {
            get { return _applProcessId; }
        }

        /// <summary>
        /// Get application path
        /// </summary>
        public string ApplPath
        {
            get { return _applPath; }
        }

        /// <summary>
        /// Get authoring application connection string
        /// </summary>
        public string ApplConnectionString
        {
            get { return _applConnectionString; }
        }

        /// <summary>
        /// Requires a non-null process id; a default-constructed value has every field null, so
        /// hashing it throws NullReferenceException.
        /// </summary>
        public override int GetHashCode()
        {
            return _applProcessId.GetHashCode();
        }

        /// <summary>
        /// Determine pdm user equality based on Process Id
        /// </summary>
        public override bool Equals(object id)
        {
            // Equality rests on the process id alone, compared ordinally and case-sensitively;
            // name, version, path and the rest are ignored, and any IPDMAuthoringAppInfo
            // implementation can match.
            if (id is IPDMAuthoringAppInfo)
            {
                // Only this side's id is dereferenced; a null id on the other side simply fails to
                // match.
                if (_applProcessId.Equals(((IPDMAuthoringAppInfo)id).ApplProcessId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
