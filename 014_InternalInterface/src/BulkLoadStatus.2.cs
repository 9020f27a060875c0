namespace InternalInterface
{
	/// <summary>
	/// Zero means loaded, so a default-initialized value reads as loaded.
	/// </summary>
	public enum BulkLoadStatus
	{
		loaded = 0,
		unloaded = 1
	}
}
