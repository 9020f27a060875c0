/*
 * Whether a bulk-load entry ended up loaded or unloaded.
 */
namespace InternalInterface
{
    public enum BulkLoadStatus
    {
        loaded,
        unloaded
    }
}
