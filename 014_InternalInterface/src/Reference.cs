#pragma warning disable 1591

namespace InternalInterface {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;


#if false // left out of the build: these 16 types are built from their own files (PDMServerInfo.cs is the fuller copy)
    public class PDMErrorStatus : IErrorStatus {
        private ErrorType _errType;
        private string _msg;
        private long _serverTime;

        public PDMErrorStatus() : this(ErrorType.NoError, null) {
        }

        public PDMErrorStatus(ErrorType errType) : this(errType, null) {
        }

        public PDMErrorStatus(ErrorType errType, string errMsg) {
            _errType = errType;
            _msg = errMsg;
        }

        public override string ToString() {
            return string.Format(" {0} {1}", _errType, string.IsNullOrEmpty(_msg) ? "" : _msg);
        }

        /// <summary>
        /// Returns a new instance on each call, so callers can change it without affecting others.
        /// </summary>
        public static PDMErrorStatus NoError {
            get { return new PDMErrorStatus(ErrorType.NoError); }
        }

        public ErrorType ErrorCode {
            get { return _errType; }
            set { _errType = value; }
        }

        public string Message {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// Success means NoError; the message is ignored.
        /// </summary>
        public bool Succeed {
            get { return _errType == ErrorType.NoError; }
        }

        public long ServerOperTime {
            get { return _serverTime; }
            set { _serverTime = value; }
        }
    }

    public class PDMTableConfigColumn : IPDMTableConfigColumn {
        protected string _name;
        protected string _label;
        protected int _width;
        protected PDMTableConfigColumnType _type;

        public PDMTableConfigColumn(string name, string label, int width, PDMTableConfigColumnType type) {
            _name = name;
            _label = label;
            _width = width;
            _type = type;
        }

        public string Name {
            get { return _name; }
        }

        public string Label {
            get { return _label; }
        }

        public int Width {
            get { return _width; }
        }

        public PDMTableConfigColumnType Type {
            get { return _type; }
        }
    }

    public struct PDMBrowserOpenRes {
        private string _id;
        private int _count;
        private readonly PDMBrowserType _type;

        public PDMBrowserOpenRes(string id, int count, PDMBrowserType type) {
            _id = id;
            _count = count;
            _type = type;
        }

        /// <summary>
        /// Formats the Guid without hyphens and wraps it in slashes, giving a 34-character token.
        /// </summary>
        public PDMBrowserOpenRes(Guid id, int count, PDMBrowserType type) : this(string.Format("/{0}/", id.ToString("N")), count, type) {
        }

        public string Token {
            get { return _id; }
            set { _id = value; }
        }

        public int Count {
            get { return _count; }
            set { _count = value; }
        }

        public PDMBrowserType Type {
            get { return _type; }
        }
    }

    public class PDMTransactionMessage {
        public string Message;
        public PDMTransMsgType Type;
        public string Object;
        public ErrorType ConflictType;

        public PDMTransactionMessage(string Message, PDMTransMsgType Type, string Object) {
            this.Message = Message;
            this.Type = Type;
            // A null object name is stored as an empty string.
            this.Object = Object ?? string.Empty;
        }

        public PDMTransactionMessage(ErrorType confType, string Message, PDMTransMsgType Type, string Object) {
            this.Message = Message;
            this.Type = Type;
            ConflictType = confType;
            this.Object = Object ?? string.Empty;
        }
    }

    public class PDMTableConfig : IPDMTableConfig {
        protected string _name;
        protected string _label;
        protected List<IPDMTableConfigColumn> _columns = new List<IPDMTableConfigColumn>();

        public PDMTableConfig(string _name, string _label) {
            this._name = _name;
            this._label = _label;
        }

        public string Name {
            get { return _name; }
        }

        public string Label {
            get { return _label; }
            set { _label = value; }
        }

        public ICollection<IPDMTableConfigColumn> Columns {
            get { return _columns; }
        }

        public IPDMTableConfigColumn this[int index] {
            get { return _columns[index]; }
        }
    }

    public class BaseUserInfo : IUserData {
        private string _loginName;
        private string _displayName;
        private string _SID;
        private int _sharePointId;

        public BaseUserInfo(string loginName, string displayName, string SID, int sharePointId) {
            _loginName = loginName;
            _displayName = displayName;
            _SID = SID;
            _sharePointId = sharePointId;
        }

        public string LoginName {
            get { return _loginName; }
        }

        public string DisplayName {
            get { return _displayName; }
        }

        public string SID {
            get { return _SID; }
        }

        public int SharePointId {
            get { return _sharePointId; }
        }
    }

    public class BaseAttrInfo : IAttrData {
        private string _internalName;
        private string _displayName;
        private string _description;
        private string _typeName;

        public BaseAttrInfo(string internalName, string displayName, string description, string typeName) {
            _internalName = internalName;
            _displayName = displayName;
            _description = description;
            _typeName = typeName;
        }

        public string InternalName {
            get { return _internalName; }
        }

        public string DisplayName {
            get { return _displayName; }
        }

        public string Description {
            get { return _description; }
        }

        public string TypeName {
            get { return _typeName; }
        }
    }

    public class BulkLoadReport : IBulkLoadReport {
        private string _sourcePath;
        private string _sourceName;
        private string _targetName;
        private string _targetVersion;
        private string _targetLocation;
        private short? _targetReleaseState;
        private BulkLoadStatus _loadStatus;

        public BulkLoadReport(string sourcePath, string sourceName, string targetName, string targetVersion, string targetLocation, short? targetReleaseState, BulkLoadStatus loadStatus) {
            _sourcePath = sourcePath;
            _sourceName = sourceName;
            _targetName = targetName;
            _targetLocation = targetLocation;
            _targetVersion = targetVersion;
            _targetReleaseState = targetReleaseState;
            _loadStatus = loadStatus;
        }

        public string SourcePath {
            get { return _sourcePath; }
        }

        public string SourceName {
            get { return _sourceName; }
        }

        public string TargetName {
            get { return _targetName; }
        }

        public string TargetVersion {
            get { return _targetVersion; }
        }

        public string TargetLocation {
            get { return _targetLocation; }
        }

        public short? TargetReleaseState {
            get { return _targetReleaseState; }
        }

        public BulkLoadStatus LoadStatus {
            get { return _loadStatus; }
        }
    }

    public class BulkSessionInfo : IBulkSessionInfo {
        private Guid _guid;
        private string _name;
        private string _description;
        private DateTime _timestamp;
        private string _extensionData;
        private Stream _stream;

        public BulkSessionInfo(Guid guid, string name, string description, DateTime timestamp, string extensionData, Stream stream) {
            _guid = guid;
            _name = name;
            _description = description;
            _timestamp = timestamp;
            _extensionData = extensionData;
            _stream = stream;
        }

        public Guid ID {
            get { return _guid; }
        }

        public string Name {
            get { return _name; }
        }

        public string Description {
            get { return _description; }
        }

        public DateTime Timestamp {
            get { return _timestamp; }
        }

        public string ExtensionData {
            get { return _extensionData; }
        }

        public Stream Stream {
            get { return _stream; }
        }
    }

    [Serializable]
    public struct PDMAuthoringAppInfo : IPDMAuthoringAppInfo {
        public readonly string _applName;
        public readonly string _applDateCode;
        public readonly string _applVersion;
        public readonly string _applProcessId;
        public readonly string _applPath;
        public readonly string _applConnectionString;
        public readonly StringComparison _strComparison;
        public readonly PDMAuthoringApplicationType _defaultAuthApp;

        public PDMAuthoringAppInfo(string name, string code, string ver, string processId, string path, string applConnectionString, StringComparison strComparison, PDMAuthoringApplicationType defaultAuthApp) {
            _applName = name;
            _applDateCode = code;
            _applVersion = ver;
            _applProcessId = processId;
            _applPath = path;
            _applConnectionString = applConnectionString;
            _strComparison = strComparison;
            _defaultAuthApp = defaultAuthApp;
        }

        public PDMAuthoringApplicationType DefaultAuthoringAppType {
            get { return _defaultAuthApp; }
        }

        public StringComparison StrComparison {
            get { return _strComparison; }
        }

        public string ApplName {
            get { return _applName; }
        }

        public string ApplDateCode {
            get { return _applDateCode; }
        }

        public string ApplVersion {
            get { return _applVersion; }
        }

        public string ApplProcessId {
            get { return _applProcessId; }
        }

        public string ApplPath {
            get { return _applPath; }
        }

        public string ApplConnectionString {
            get { return _applConnectionString; }
        }

        /// <summary>
        /// Equality and hashing use only the process id; a null id throws.
        /// </summary>
        public override int GetHashCode() {
            return _applProcessId.GetHashCode();
        }

        public override bool Equals(object id) {
            return id is IPDMAuthoringAppInfo && _applProcessId.Equals(((IPDMAuthoringAppInfo)id).ApplProcessId);
        }
    }

    [Serializable]
    public struct PDMUserInfo : IPDMUserInfo {
        public readonly string _applUserId;
        public readonly string _applUserPw;

        public PDMUserInfo(string name, string psw) {
            _applUserId = name;
            _applUserPw = psw;
        }

        public string ApplUserId {
            get { return _applUserId; }
        }

        public string ApplUserPw {
            get { return _applUserPw; }
        }

        /// <summary>
        /// Identity is the user id alone; the password takes no part in equality.
        /// </summary>
        public override int GetHashCode() {
            return _applUserId.GetHashCode();
        }

        public override bool Equals(object id) {
            return id is IPDMUserInfo && _applUserId.Equals(((IPDMUserInfo)id).ApplUserId);
        }
    }

    [Serializable]
    public struct PDMUserPresenceInfo : IPDMPresenceInfo {
        public readonly string _displayName;
        public readonly string _presenceId;

        public PDMUserPresenceInfo(string displayName, string presenceId) {
            _displayName = displayName;
            _presenceId = presenceId;
        }

        public string DisplayName {
            get { return _displayName; }
        }

        public string PresenceId {
            get { return _presenceId; }
        }
    }

    [Serializable]
    public struct PDMServerInfo : IPDMServerInfo {
        public readonly string _serverName;
        public readonly string _serverURL;
        public readonly string _context;

        public PDMServerInfo(string name, string url, string context) {
            _serverName = name;
            _serverURL = url;
            _context = context;
        }

        public string ServerName {
            get { return _serverName; }
        }

        public string ServerURL {
            get { return _serverURL; }
        }

        public string ServerContext {
            get { return _context; }
        }

        /// <summary>
        /// Identity is the URL alone; the name and context do not count.
        /// </summary>
        public override int GetHashCode() {
            return _serverURL.GetHashCode();
        }

        public override bool Equals(object id) {
            return id is IPDMServerInfo && _serverURL.Equals(((IPDMServerInfo)id).ServerURL);
        }
    }

    public class UpgradeInformation : IUpgradeInfo {
        private readonly UpgradeResult _upgradeResult;
        private readonly string _upgradeFrom;
        private readonly string _upgradeTo;
        private readonly string _recoveryAreaLocation;
        private readonly string[] _recoveredFiles;

        public UpgradeInformation(UpgradeResult upgradeResult, string upgradeFrom, string upgradeTo, string recoveryAreaLocation, string[] recoveredFiles) {
            _upgradeResult = upgradeResult;
            _upgradeFrom = upgradeFrom;
            _upgradeTo = upgradeTo;
            _recoveryAreaLocation = recoveryAreaLocation;
            _recoveredFiles = recoveredFiles;
        }

        public string RecoveryArea {
            get { return _recoveryAreaLocation; }
        }

        public string[] RecoveredFiles {
            get { return _recoveredFiles; }
        }

        public UpgradeResult UpgradeDisposition {
            get { return _upgradeResult; }
        }

        public string UpgradedFrom {
            get { return _upgradeFrom; }
        }

        public string UpgradedTo {
            get { return _upgradeTo; }
        }
    }

    public class AuditInformation : IAuditInfo {
        private string _recoveryArea;
        private string[] _recoveredFiles;
        private AuditStatus _auditStatus;
        private Dictionary<Guid, List<IAuditItemInfo>> _auditInfo = new Dictionary<Guid, List<IAuditItemInfo>>();

        public AuditInformation() {
        }

        /// <summary>
        /// Adds results only for a package not seen before and returns false for a duplicate,
        /// keeping the first list. The list is stored by reference, not copied.
        /// </summary>
        public bool addPackageAuditResults(Guid packageId, List<IAuditItemInfo> auditInfo) {
            if (!_auditInfo.ContainsKey(packageId)) {
                _auditInfo.Add(packageId, auditInfo);
                return true;
            }
            return false;
        }

        public Dictionary<Guid, List<IAuditItemInfo>> AuditInfo {
            get { return _auditInfo; }
        }

        public string RecoveryArea {
            get { return _recoveryArea; }
            set { _recoveryArea = value; }
        }

        public string[] RecoveredFiles {
            get { return _recoveredFiles; }
            set { _recoveredFiles = value; }
        }

        public AuditStatus Status {
            get { return _auditStatus; }
            set { _auditStatus = value; }
        }
    }

    public class AuditItemInfo : IAuditItemInfo {
        private IItemInfo _packageItem;
        private IItemInfo _serverItem;
        private AuditItemStatus _itemStatus;
        private ILocalName _itemName;

        public AuditItemInfo(IItemInfo packageItem, IItemInfo serverItem, AuditItemStatus itemStatus) {
            _packageItem = packageItem;
            _serverItem = serverItem;
            _itemStatus = itemStatus;
            // packageItem must carry an ILocalName under LocalName. If packageItem is null this
            // throws; if the attribute is missing, ItemName is null.
            _itemName = (ILocalName)packageItem[PDMAttrIndex.LocalName];
        }

        public ILocalName ItemName {
            get { return _itemName; }
        }

        public IItemInfo PackageItem {
            get { return _packageItem; }
        }

        public IItemInfo ServerItem {
            get { return _serverItem; }
        }

        public AuditItemStatus Status {
            get { return _itemStatus; }
        }
    }
#endif

    [Serializable]
    public class BaseLocalName : ILocalName, ICloneable {
        [NonSerialized]
        private string _nameExt;
        private string _path;
        protected string _name;
        protected string _ext;
        protected ILocalName _secondaryContent;
        protected string _libraryName;
        protected string _nameVersion;
        protected bool _isFolder;

        protected static readonly char[] pathSeparatorArray = new char[] { '\\', '/' };

        public BaseLocalName(string path) {
            parse(path);
        }

        /// <summary>
        /// Appends a trailing slash when the stored path lacks one, so setPath takes the whole
        /// value as the directory and leaves no name part. The name and extension are then set
        /// directly; here the extension is the contentType argument rather than the stored Ext. The
        /// Status attribute must be present, because unboxing null throws.
        /// </summary>
        public BaseLocalName(IItemInfo name, string contentType) {
            string path = name[PDMAttrIndex.Path] as string;
            if (!string.IsNullOrEmpty(path) && path.LastIndexOfAny(pathSeparatorArray) != path.Length - 1) {
                path = path + "/";
            }
            setPath(path);
            _name = (string)name[PDMAttrIndex.Name];
            _ext = contentType;
            _libraryName = (string)name[PDMAttrIndex.LibraryName];
            _isFolder = ((PDMItemInfoStatus)name[PDMAttrIndex.Status] & PDMItemInfoStatus.isFolder) == PDMItemInfoStatus.isFolder;
        }

        public BaseLocalName(string path, ILocalName secondary) {
            parse(path);
            _secondaryContent = secondary;
        }

        /// <summary>
        /// Copies the parts of name but not its folder flag, so the result always reports IsFolder
        /// as false.
        /// </summary>
        public BaseLocalName(ILocalName name, ILocalName secondary) {
            _path = name.Path;
            _name = name.Name;
            _ext = name.Ext;
            _libraryName = name.LibraryName;
            _nameVersion = name.NameVersion;
            _secondaryContent = secondary;
        }

        public BaseLocalName(ILocalName name) : this(name, (ILocalName)null) {
        }

        /// <summary>
        /// Same as the contentType overload, but the extension comes from the item's Ext attribute.
        /// </summary>
        public BaseLocalName(IItemInfo name) {
            string path = name[PDMAttrIndex.Path] as string;
            if (!string.IsNullOrEmpty(path) && path.LastIndexOfAny(pathSeparatorArray) != path.Length - 1) {
                path = path + "/";
            }
            setPath(path);
            _name = (string)name[PDMAttrIndex.Name];
            _ext = (string)name[PDMAttrIndex.Ext];
            _libraryName = (string)name[PDMAttrIndex.LibraryName];
            _isFolder = ((PDMItemInfoStatus)name[PDMAttrIndex.Status] & PDMItemInfoStatus.isFolder) == PDMItemInfoStatus.isFolder;
        }

        /// <summary>
        /// name is parsed for name and extension, and pathNoName then overwrites any path found in
        /// it, without any normalisation.
        /// </summary>
        public BaseLocalName(string pathNoName, string name, ILocalName instance) {
            parse(name);
            _path = pathNoName;
            _secondaryContent = instance;
        }

        protected BaseLocalName() {
        }

        /// <summary>
        /// Splits off everything up to and including the last separator as the path, normalised to
        /// forward slashes and a leading slash, and returns the remainder. For example,
        /// "a\\b\\c.txt" sets _path to "/a/b/" and returns "c.txt". An input ending in a separator
        /// leaves an empty remainder and marks the name as a folder. A null or empty input marks it
        /// as a folder too, with _path kept as given. Input with no separator leaves _path
        /// unchanged and is returned whole.
        /// </summary>
        protected virtual string setPath(string path) {
            if (!string.IsNullOrEmpty(path)) {
                int separatorIndex = path.LastIndexOfAny(pathSeparatorArray);
                if (separatorIndex >= 0) {
                    separatorIndex++;
                    _path = path.Substring(0, separatorIndex).Replace('\\', '/');
                    if (!_path.StartsWith("/")) {
                        _path = "/" + _path;
                    }
                    path = path.Substring(separatorIndex);
                    if (string.IsNullOrEmpty(path)) {
                        _isFolder = true;
                    }
                }
            } else {
                _path = path;
                _isFolder = true;
            }
            return path;
        }

        protected virtual string setVersion(string path) {
            return path;
        }

        /// <summary>
        /// The text after the last dot becomes the extension. For example, "a.b.txt" gives "txt"
        /// and returns "a.b". Without a dot, _ext is left unchanged.
        /// </summary>
        protected virtual string setExtension(string path) {
            int dotIndex = path.LastIndexOf('.');
            if (dotIndex >= 0) {
                _ext = path.Substring(dotIndex + 1);
                path = path.Substring(0, dotIndex);
            }
            return path;
        }

        protected virtual void setName(string path) {
            _name = path;
        }

        /// <summary>
        /// setPath has to run first because it decides _isFolder. Folders skip version and
        /// extension parsing, so their whole remainder becomes the name.
        /// </summary>
        protected void parse(string path) {
            path = setPath(path);
            if (!string.IsNullOrEmpty(path)) {
                if (!_isFolder) {
                    path = setVersion(path);
                    path = setExtension(path);
                }
                setName(path);
            }
        }

        public bool IsFolder {
            get { return _isFolder; }
        }

        /// <summary>
        /// A path of "/" and a null or empty path both count as empty.
        /// </summary>
        public bool IsEmptyPath {
            get { return "/".Equals(Path) || string.IsNullOrEmpty(Path); }
        }

        public virtual bool IsRoot {
            get { return IsFolder && IsEmptyPath; }
        }

        public virtual string Path {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Computed once and cached, and not serialized, so it is rebuilt after deserialization.
        /// Later changes to Path or any other field do not refresh it. A folder uses its path; any
        /// other name becomes Name.Ext, and a missing extension still leaves the trailing dot, for
        /// example "readme.".
        /// </summary>
        public string NameExt {
            get {
                if (_nameExt == null) {
                    if (IsFolder) {
                        _nameExt = _path;
                    } else {
                        _nameExt = new StringBuilder(_name ?? string.Empty).Append('.').Append(_ext ?? string.Empty).ToString();
                    }
                }
                return _nameExt;
            }
        }

        public virtual string EntryName {
            get { return NameExt; }
        }

        public string Name {
            get { return _name; }
        }

        public string Ext {
            get { return _ext; }
        }

        public string LibraryName {
            get { return _libraryName; }
            set { _libraryName = value; }
        }

        public string NameVersion {
            get { return _nameVersion; }
        }

        public ILocalName Content {
            get { return _secondaryContent; }
        }

        /// <summary>
        /// Equality and hashing use only NameExt, so two files with the same name and extension in
        /// different folders are equal. They would collide as dictionary keys.
        /// </summary>
        public override int GetHashCode() {
            return NameExt.GetHashCode();
        }

        /// <summary>
        /// Shallow copy: the secondary content is shared, and the cached NameExt is copied as it
        /// stands.
        /// </summary>
        public object Clone() {
            return MemberwiseClone();
        }

        public override bool Equals(object name) {
            return name is ILocalName && NameExt.Equals(((ILocalName)name).NameExt);
        }

        public override string ToString() {
            return NameExt;
        }
    }

    [Serializable]
    public class BaseItemInfo : IItemInfo {
        protected Dictionary<PDMAttrIndex, object> _indexAttrs = new Dictionary<PDMAttrIndex, object>();

        public BaseItemInfo(IEnumerator enumerator, ItemInfoClone attrOnly) {
            copy(enumerator, attrOnly);
        }

        /// <summary>
        /// Parses the path into a BaseLocalName and fills the attributes from it with no status
        /// flags.
        /// </summary>
        public BaseItemInfo(string path) : this((ILocalName)new BaseLocalName(path)) {
        }

        public BaseItemInfo(IEnumerator enumerator) : this(enumerator, ItemInfoClone.AllItems) {
        }

        public BaseItemInfo(IItemInfo info) {
            if (info != null) {
                copy(info.GetEnumerator(), ItemInfoClone.AllItems);
            }
        }

        public BaseItemInfo(IItemInfo info, ItemInfoClone attrOnly) {
            if (info != null) {
                copy(info.GetEnumerator(), attrOnly);
            }
        }

        /// <summary>
        /// Copies infoToKeep first, then adds only the attributes of infoToAdd that are not present
        /// yet. On a shared key, the value from infoToKeep wins.
        /// </summary>
        public BaseItemInfo(IItemInfo infoToKeep, IItemInfo infoToAdd) : this(infoToKeep) {
            Merge(infoToAdd, ItemInfoClone.AllItems | ItemInfoClone.KeepOld);
        }

        public BaseItemInfo(ILocalName name) : this(name, PDMItemInfoStatus.noStatus) {
        }

        public BaseItemInfo(PDMItemInfoStatus status) : this((ILocalName)null, status) {
        }

        /// <summary>
        /// Status is always set, even when name is null. Each name part is copied only if it is
        /// non-null, so its attribute key stays absent otherwise.
        /// </summary>
        public BaseItemInfo(ILocalName name, PDMItemInfoStatus status) {
            this[PDMAttrIndex.Status] = status;
            if (name == null) {
                return;
            }
            this[PDMAttrIndex.LocalName] = name;
            if (name.NameExt != null) {
                this[PDMAttrIndex.NameExt] = name.NameExt;
            }
            if (name.Name != null) {
                this[PDMAttrIndex.Name] = name.Name;
            }
            if (name.Ext != null) {
                this[PDMAttrIndex.Ext] = name.Ext;
            }
            if (name.Path != null) {
                this[PDMAttrIndex.Path] = name.Path;
            }
            if (name.EntryName != null) {
                this[PDMAttrIndex.EntryName] = name.EntryName;
            }
        }

        public void Merge(IItemInfo info, ItemInfoClone attrOnly) {
            if (info != null) {
                copy(info.GetEnumerator(), attrOnly);
            }
        }

        /// <summary>
        /// Builds a copy of info and refreshes Name, Ext, Path and LibraryName from its LocalName.
        /// Path and LibraryName are written only when non-empty, so an empty value keeps whatever
        /// the copy already had. info must carry an ILocalName under LocalName, otherwise
        /// localName.Path throws.
        /// </summary>
        public static BaseItemInfo NewInfo(IItemInfo info, PDMItemInfoStatus status) {
            BaseItemInfo newInfo = new BaseItemInfo(info);
            ILocalName localName = (ILocalName)info[PDMAttrIndex.LocalName];
            newInfo[PDMAttrIndex.LocalName] = localName;
            if (!string.IsNullOrEmpty(localName.Path)) {
                newInfo[PDMAttrIndex.Path] = localName.Path;
            }
            if (!string.IsNullOrEmpty(localName.LibraryName)) {
                newInfo[PDMAttrIndex.LibraryName] = localName.LibraryName;
            }
            newInfo[PDMAttrIndex.Name] = localName.Name;
            newInfo[PDMAttrIndex.Ext] = localName.Ext;
            // The status passed in is ORed with the existing status, so flags are only added and
            // never cleared. For example, an existing isNew passed with isReadOnly ends as isNew |
            // isReadOnly.
            if (newInfo.IsAvailable(PDMAttrIndex.Status)) {
                status |= (PDMItemInfoStatus)newInfo[PDMAttrIndex.Status];
            }
            newInfo[PDMAttrIndex.Status] = status;
            return newInfo;
        }

        /// <summary>
        /// Produces one item per name, in the same order. A null array throws.
        /// </summary>
        public static BaseItemInfo[] ItemsFromLocalNames(ILocalName[] names) {
            BaseItemInfo[] items = new BaseItemInfo[names.Length];
            for (int i = 0; i < names.Length; i++) {
                items[i] = new BaseItemInfo(names[i]);
            }
            return items;
        }

        /// <summary>
        /// Copies every pair from the enumerator into this item, cloning values that implement
        /// ICloneable so the copy does not share them with the source. It stops at the first null
        /// Current as well as at the end. Each entry must be a KeyValuePair&lt;PDMAttrIndex,
        /// object&gt;, or the cast throws.
        /// </summary>
        private void copy(IEnumerator enumerator, ItemInfoClone attrOnly) {
            while (enumerator.MoveNext() && enumerator.Current != null) {
                KeyValuePair<PDMAttrIndex, object> pair = (KeyValuePair<PDMAttrIndex, object>)enumerator.Current;
                // With AllItems set, every key is copied. Otherwise NoServerParameters copies only
                // keys whose numeric value is above 4000, so a key of 4001 is copied and 4000 is
                // not. With neither flag set, nothing is copied.
                if ((attrOnly & ItemInfoClone.AllItems) == ItemInfoClone.AllItems
                    || ((attrOnly & ItemInfoClone.NoServerParameters) == ItemInfoClone.NoServerParameters && (long)pair.Key > 4000L)) {
                    object value = pair.Value is ICloneable ? ((ICloneable)pair.Value).Clone() : pair.Value;
                    // KeepOld leaves existing keys untouched and only adds missing ones. Without
                    // it, incoming values overwrite existing ones.
                    if ((attrOnly & ItemInfoClone.KeepOld) == ItemInfoClone.KeepOld) {
                        if (!_indexAttrs.ContainsKey(pair.Key)) {
                            _indexAttrs.Add(pair.Key, value);
                        }
                    } else {
                        _indexAttrs[pair.Key] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Setting these to null removes the three lock attributes, so IsAvailable reports false
        /// for them afterwards.
        /// </summary>
        public void ClearLockInfo() {
            this[PDMAttrIndex.LockingConditionErr] = null;
            this[PDMAttrIndex.LockingConditionWrn] = null;
            this[PDMAttrIndex.UserLockGuid] = null;
        }

        /// <summary>
        /// Assumes a LocalName attribute is present; without one this throws. A missing PiId or
        /// PivId shows as 0, and a missing version or release state shows as NA.
        /// </summary>
        public override string ToString() {
            ILocalName localName = (ILocalName)this[PDMAttrIndex.LocalName];
            return string.Format("{0}{1} Piis/pivid={2}/{3} FTName={4}, version/release={5}/{6}, Status={7}, Locked By {8}",
                localName.Path,
                localName.EntryName,
                IsAvailable(PDMAttrIndex.PiId) ? this[PDMAttrIndex.PiId] : 0,
                IsAvailable(PDMAttrIndex.PivId) ? this[PDMAttrIndex.PivId] : 0,
                localName.LibraryName,
                IsAvailable(PDMAttrIndex.Version) ? this[PDMAttrIndex.Version] : "NA",
                IsAvailable(PDMAttrIndex.ReleaseState) ? this[PDMAttrIndex.ReleaseState] : "NA",
                IsAvailable(PDMAttrIndex.Status) ? this[PDMAttrIndex.Status] : "",
                this[PDMAttrIndex.LockedBy]);
        }

        /// <summary>
        /// A missing attribute reads as null rather than throwing.
        /// </summary>
        public virtual object this[PDMAttrIndex idx] {
            get {
                object value;
                _indexAttrs.TryGetValue(idx, out value);
                return value;
            }
            set {
                // Assigning null removes the key, so the dictionary never holds a null value.
                // IsAvailable then means the attribute is present and non-null.
                if (value == null) {
                    _indexAttrs.Remove(idx);
                    return;
                }
                _indexAttrs[idx] = value;
            }
        }

        public bool IsAvailable(PDMAttrIndex idx) {
            return _indexAttrs.ContainsKey(idx);
        }

        public IEnumerator GetEnumerator() {
            return _indexAttrs.GetEnumerator();
        }

        /// <summary>
        /// PivId must be stored as a boxed long, or the unboxing cast throws. Zero or a negative
        /// value counts as absent.
        /// </summary>
        public bool HasPIVId {
            get { return IsAvailable(PDMAttrIndex.PivId) && (long)this[PDMAttrIndex.PivId] > 0L; }
        }

        /// <summary>
        /// PiId must be stored as a boxed long; zero or a negative value counts as absent.
        /// </summary>
        public bool HasPIId {
            get { return IsAvailable(PDMAttrIndex.PiId) && (long)this[PDMAttrIndex.PiId] > 0L; }
        }

        public bool IsClientLocked {
            get {
                bool locked = false;
                if (IsAvailable(PDMAttrIndex.TypeOfLock)) {
                    PDMTypeOfLock lockType = (PDMTypeOfLock)this[PDMAttrIndex.TypeOfLock];
                    if ((lockType & PDMTypeOfLock.ClientLock) != 0) {
                        locked = true;
                    }
                }
                return locked;
            }
        }

        /// <summary>
        /// Requires a client lock, and also a ClientLockGuid stored as a Guid that is not
        /// Guid.Empty.
        /// </summary>
        public bool IsClientLockedWithLockGuid {
            get {
                return IsClientLocked && IsAvailable(PDMAttrIndex.ClientLockGuid) && (Guid)this[PDMAttrIndex.ClientLockGuid] != Guid.Empty;
            }
        }

        public bool IsUserLocked {
            get {
                bool locked = false;
                if (IsAvailable(PDMAttrIndex.TypeOfLock)) {
                    PDMTypeOfLock lockType = (PDMTypeOfLock)this[PDMAttrIndex.TypeOfLock];
                    if ((lockType & PDMTypeOfLock.UserLock) != 0) {
                        locked = true;
                    }
                }
                return locked;
            }
        }

        /// <summary>
        /// A missing Status reads as no flags set.
        /// </summary>
        private PDMItemInfoStatus CurrentStatus {
            get { return IsAvailable(PDMAttrIndex.Status) ? (PDMItemInfoStatus)this[PDMAttrIndex.Status] : default(PDMItemInfoStatus); }
        }

        /// <summary>
        /// Either isNew or isNameLock makes the item count as new.
        /// </summary>
        public bool IsNew {
            get { return (CurrentStatus & (PDMItemInfoStatus.isNew | PDMItemInfoStatus.isNameLock)) != 0; }
        }

        public bool IsReadOnly {
            get { return (CurrentStatus & PDMItemInfoStatus.isReadOnly) != 0; }
        }

        public bool IsLocked {
            get { return (CurrentStatus & PDMItemInfoStatus.isLocked) == PDMItemInfoStatus.isLocked; }
        }

        public bool IsLockOwner {
            get { return (CurrentStatus & PDMItemInfoStatus.isLockOwner) == PDMItemInfoStatus.isLockOwner; }
        }

        /// <summary>
        /// The null check is redundant given the indexer, but the cast requires a
        /// SrvLockingCondition[] value. An empty array counts as no error.
        /// </summary>
        public bool HasLockError {
            get {
                return IsAvailable(PDMAttrIndex.LockingConditionErr) && this[PDMAttrIndex.LockingConditionErr] != null && ((SrvLockingCondition[])this[PDMAttrIndex.LockingConditionErr]).Length > 0;
            }
        }

        public bool HasLockWarning {
            get {
                return IsAvailable(PDMAttrIndex.LockingConditionWrn) && this[PDMAttrIndex.LockingConditionWrn] != null && ((SrvLockingCondition[])this[PDMAttrIndex.LockingConditionWrn]).Length > 0;
            }
        }
    }

    [Serializable]
    public class BaseContentInfo : IContentInfo {
        private readonly ILocalName _name;
        private readonly IItemInfo _parentItem;
        private readonly Guid _uniqueId;
        private readonly string _type;
        private readonly bool _isUpdated;

        /// <summary>
        /// The public constructor always marks the content as updated.
        /// </summary>
        public BaseContentInfo(ILocalName name, string type, IItemInfo parentItem, Guid uniqueId) : this(name, type, parentItem, uniqueId, true) {
        }

        protected BaseContentInfo(ILocalName name, string type, IItemInfo parentItem, Guid uniqueId, bool isUpdated) {
            _name = name;
            _parentItem = parentItem;
            _uniqueId = uniqueId;
            _type = type;
            _isUpdated = isUpdated;
        }

        public bool IsUpdated {
            get { return _isUpdated; }
        }

        public string Type {
            get { return _type; }
        }

        public ILocalName Name {
            get { return _name; }
        }

        public IItemInfo ParentItem {
            get { return _parentItem; }
        }

        public Guid UniqueId {
            get { return _uniqueId; }
        }

        /// <summary>
        /// The server path is the unique id in the default hyphenated Guid format.
        /// </summary>
        public virtual string ServerPath {
            get { return _uniqueId.ToString(); }
        }
    }

    [Serializable]
    public class BaseContent : IContent, ICloneable {
        private Dictionary<string, IContentInfo> _content = new Dictionary<string, IContentInfo>();

        public BaseContent() {
        }

        /// <summary>
        /// Returns a new array on each call, so changing the array does not change this content.
        /// Order follows the dictionary.
        /// </summary>
        public IContentInfo[] Content {
            get {
                IContentInfo[] contents = new IContentInfo[_content.Count];
                _content.Values.CopyTo(contents, 0);
                return contents;
            }
        }

        public bool IsAvailable(string type) {
            return _content.ContainsKey(type);
        }

        /// <summary>
        /// An unknown type returns null. Setting null stores a null entry, which IsAvailable still
        /// reports as present.
        /// </summary>
        public IContentInfo this[string type] {
            get {
                IContentInfo info;
                if (!_content.TryGetValue(type, out info)) {
                    info = null;
                }
                return info;
            }
            set {
                _content[type] = value;
            }
        }

        /// <summary>
        /// Copies only the map; the IContentInfo entries are shared with the original.
        /// </summary>
        public object Clone() {
            IContent copy = new BaseContent();
            foreach (KeyValuePair<string, IContentInfo> entry in _content) {
                copy[entry.Key] = entry.Value;
            }
            return copy;
        }

        /// <summary>
        /// An empty map shows as &lt;Empty&gt;, otherwise the types are listed space-separated
        /// inside brackets. A null entry throws here.
        /// </summary>
        public override string ToString() {
            StringBuilder builder = new StringBuilder("[");
            foreach (KeyValuePair<string, IContentInfo> entry in _content) {
                builder.Append(entry.Value.Type).Append(' ');
            }
            if (builder.Length > 1) {
                return builder.Append("]").ToString();
            }
            return "<Empty>";
        }
    }
}

#pragma warning restore 1591
