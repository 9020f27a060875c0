/*
 * Opens assembly-embedded resources and wraps any failure in an ApplicationException that names
 * the resource.
 */
using System.IO;

namespace VALBEZA.XmcdDiff.DiffEngine
{
	/// <summary>
	/// Summary description for ResourceFileLoader.
	/// </summary>
	public static class ResourceFileLoader
	{
		public static Stream LoadResourceFile(System.Type caller, string resName)
		{
			try
			{
				// The resource name is scoped by the caller type's namespace. A missing resource
				// yields null rather than an exception.
				Stream stream = caller.Assembly.GetManifestResourceStream(caller, resName);
				return stream;
			}
			catch (System.Exception ex)
			{
				throw new System.ApplicationException("Could not load resource " + resName, ex);
			}
		}
	}
}
