/*
 * Writes images to uniquely named files in the system temp folder and deletes those files when the
 * cache is disposed.
 */
using System.CodeDom.Compiler;
using System.IO;
using System;

namespace VALBEZA.XmcdDiff.DiffEngine
{
	public class TempImageCache : IImageCache, IDisposable
	{
		private TempFileCollection _tempFiles;
		private string _basePath;
		private string _baseFilename;

		public TempImageCache()
		{
			// keepFiles false means files added without their own keep flag are deleted on
			// dispose.
			_tempFiles = new TempFileCollection(Path.GetTempPath(), false);
		}

		public void Dispose()
		{
			// Disposing the collection deletes the registered temp files.
			using(_tempFiles)
			{
			}
		}

		public string WriteImage(string fileName, byte[] data)
		{
			// The first image fixes a generated temp name and folder, which all later images share
			// as a prefix.
			if (_baseFilename == null)
			{
				string tempFilePath = 
					_tempFiles.AddExtension(Path.GetExtension(fileName).Substring(1), false);
				_baseFilename = Path.GetFileNameWithoutExtension(tempFilePath);
				_basePath = Path.GetDirectoryName(tempFilePath);
			}
			string path = GetFilePath(fileName);
			try
			{
				// Registration errors, such as adding the same path twice, are ignored so the
				// image is still written.
				_tempFiles.AddFile(path, false);
			}
			catch (Exception)
			{
			}
			
			using (Stream s = File.OpenWrite(path))
			{
				s.Write(data, 0, data.Length);
			}
			return path;
		}

		private string GetFilePath(string fileName)
		{
			string path = 
				Path.Combine(_basePath, 
				             _baseFilename + Path.GetFileNameWithoutExtension(fileName) + Path.GetExtension(fileName));
			int i = 0;
			// The suffix accumulates on the full path. If "Xa.png" exists the next candidate is
			// "Xa.png_0", then "Xa.png_0_1".
			while(File.Exists(path))
			{
				path = string.Format("{0}_{1}", path, i++);
			}
			
			return path;
		}
	}
}
