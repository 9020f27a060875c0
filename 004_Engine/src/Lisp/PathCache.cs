using System;
using System.Collections;
using System.IO;

namespace Engine
{
	/// <summary>
	/// The directories searched, in the order added, for files named without a directory.
	/// </summary>
	[Serializable]
	public class PathCache
	{
		private ArrayList m_paths = new ArrayList();

		/// <summary>
		/// Adds each directory of a ';'-separated list.
		/// </summary>
		public void AddPaths(string paths)
		{
			foreach (string p in paths.Split(';')) {
				if (p.Length > 0 && !m_paths.Contains(p)) m_paths.Add(p);
			}
		}

		/// <summary>
		/// The first existing file of that name in the directories; else the name unchanged.
		/// </summary>
		public string FindFile(string name)
		{
			if (Path.IsPathRooted(name)) return name;
			foreach (string p in m_paths) {
				string f = Path.Combine(p, name);
				if (File.Exists(f)) return f;
			}
			return name;
		}
	}
}
