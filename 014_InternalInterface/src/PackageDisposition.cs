namespace InternalInterface
{

/// <summary>
/// State of a package.
/// </summary>
public enum PackageDisposition
{
/// <summary>
/// Zero is the default of an uninitialised field and means neither discarded nor retained.
/// </summary>
Unset = 0,

/// <summary>
/// Indicates that the package has been committed to the message server and the client package storage
/// has been (or will be) cleared of the content files.
/// </summary>
PackageDiscarded = 1,

/// <summary>
/// Indicates the package hasn't been committed to the message server (yet) and the contents of the
/// package live in local storage. Files in the package will not benefit the local cache until the
/// package is committed.
/// </summary>
PackageRetained = 2
}
}
