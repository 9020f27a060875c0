namespace InternalInterface
{
	/// <summary>
	/// Specifies content type.
	/// </summary>
	/// <remarks>
	/// Available Content Types
	/// </remarks>
	public enum PDMContentType
	{
		#region Add to PA

		/// <summary>
		/// Members take implicit values 0 to 8, so inserting one in the middle renumbers every
		/// later member.
		/// </summary>
		isPrimaryContent = 0, // 1 of these for most files except simple viewables

		isExtendedAttributes, // Used for JT like files, 1 per dataset

		isViewable, // Auto generated files.

		isImage, // Rendered image

		isPDF, // Rendered PDF

		isFolder, // This is a folder (or directory) object

		isAccelerator, // Means this data file can be used to accelerate processing of other types of data files.

		isSecondary, // This is a secondary file belonging to an associate (like the .sw preview image)

		#endregion

		/// <summary>
		/// Must stay the highest value, so any member added goes above it.
		/// </summary>
		isUnknown // Leave last
	}
}
