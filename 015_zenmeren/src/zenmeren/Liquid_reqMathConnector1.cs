namespace zenmeren
{
	/// <summary>
	/// Same shape as the one-way ModelsModifiedOnServer callback, so it can forward server
	/// notifications.
	/// </summary>
	public delegate void ModelsModifiedHandler(MathCadOBVITECClientLib.MCItemInfo[] items, MathCadOBVITECClientLib.MCNotificationReason reason);

}  /* End of namespace zenmeren */
