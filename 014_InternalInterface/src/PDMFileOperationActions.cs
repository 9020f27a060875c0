/*
 * Lists file and directory operations with implicit values zero through five; Unknown is last.
 */
namespace InternalInterface
{

public enum PDMFileOperationActions
{
	IsVirtualDir,

	MakeDir,

	RemoveDir,

	RemoveFile,

	FileClose,

	Unknown
}
}
