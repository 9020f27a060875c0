/*
 * Kinds of dispatch request, numbered from zero in declaration order.
 */
namespace InternalInterface
{
    public enum DispatchRequestType : int
    {
        Item,
        Thumbnail,
        Folder,
        InitCollaboration,
        ModelNote,
        Viewable,
        ThumbnailUrl
    }
}
