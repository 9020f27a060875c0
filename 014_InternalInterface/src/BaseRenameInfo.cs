/*
 * Pairs an old and a new local name and renders each as text for display. Each name is rendered on
 * its own, and a null name gives null.
 */
using System;
using System.Security.Permissions;
using System.Text;

namespace InternalInterface
{
	public class BaseRenameInfo : IRenameInfo
	{
		public BaseRenameInfo(ILocalName oldName, ILocalName newName)
		{
			_oldName = oldName;
			_newName = newName;
		}

		public ILocalName OldName
		{
			get
			{
				return _oldName;
			}
		}

		public ILocalName NewName
		{
			get
			{
				return _newName;
			}
		}

		public string OldNameAsString
		{
			get
			{
				return getNameAsString(_oldName);
			}
		}

		public string NewNameAsString
		{
			get
			{
				return getNameAsString(_newName);
			}
		}

		/// <summary>
		/// With no library name the entry name is returned as is; otherwise, for example, Name
		/// "bolt", LibraryName "std" and Ext "prt" give "bolt&lt;std&gt;.prt".
		/// </summary>
		private string getNameAsString(ILocalName name)
		{
			string ret = null;

			string format = "{0}<{1}>.{2}";

			if (name != null)
			{
				if (String.IsNullOrEmpty(name.LibraryName))
				{
					ret = name.EntryName;
				}
				else
				{
					ret = new StringBuilder()
						.AppendFormat(format, name.Name, name.LibraryName, name.Ext)
						.ToString();
				}
			}

			return ret;
		}

		private ILocalName _oldName;
		private ILocalName _newName;
	}
}
