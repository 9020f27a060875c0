/*
 * Keeps a set of item infos keyed by the local name each one carries under PDMAttrIndex.LocalName.
 * Adding an info whose name is already present replaces the earlier entry, and Items returns a
 * fresh array of the stored infos in dictionary order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Security.Permissions;


namespace InternalInterface
{
	[Serializable]
	public class BaseDependency : IDependency
	{
		public bool IsAvailable(IItemInfo info)
		{
			// The cast throws if the LocalName attribute is not an ILocalName, and a null name
			// makes the dictionary lookup throw.
			return _content.ContainsKey((ILocalName)info[PDMAttrIndex.LocalName]);
		}

		public void Add(IItemInfo info)
		{
			_content[(ILocalName)info[PDMAttrIndex.LocalName]] = info;
		}

		public IItemInfo[] Items
		{
			get
			{
				IItemInfo[] items = new IItemInfo[_content.Count];
				_content.Values.CopyTo(items, 0);
				return items;
			}
		}

		public IItemInfo GetByLocalName(ILocalName name)
		{
			if (_content.ContainsKey(name))
			{
				return _content[name];
			}

			return null;
		}

		public IEnumerator GetEnumerator()
		{
			// The enumerator yields name/info key-value pairs, not bare IItemInfo objects; use
			// Items to get the infos alone.
			return (IEnumerator)_content.GetEnumerator();
		}

		private Dictionary<ILocalName, IItemInfo> _content = new Dictionary<ILocalName, IItemInfo>();
	}
}
