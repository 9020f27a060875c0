/*
 * Options for an application session, where zero means no special options.
 */
namespace InternalInterface
{
    public enum AppSessionOptions
    {
        NoSpecialOptions = 0,
        SupportsMultiActionConflictDialogues = 1
    }
}
