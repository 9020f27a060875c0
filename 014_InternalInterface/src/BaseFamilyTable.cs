/*
 * Holds a named family table of item infos keyed by local name, together with a fixed ID. The
 * constructor that takes an array loads it once, and Set later adds entries or replaces them one
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Security.Permissions;

namespace InternalInterface
{
	[Serializable]
	public class BaseFamilyTable : IFamilyTable
	{
		public BaseFamilyTable(long id)
		{
			_id = id;
			// Tables built from an ID alone have a null Name.
			_name = null;
		}

		public BaseFamilyTable(ILocalName name, long id, IItemInfo[] infos)
		{
			_id = id;
			_name = name;

			foreach (IItemInfo item in infos)
			{
				// Add throws on a duplicate local name, unlike Set, which overwrites; `as` yields
				// null for a non-ILocalName value, and a null key also throws.
				_content.Add(item[PDMAttrIndex.LocalName] as ILocalName, item);
			}
		}

		public ILocalName Name
		{
			get
			{
				return _name;
			}
		}

		public long PivId
		{
			get
			{
				return _id;
			}
		}

		public bool IsAvailable(IItemInfo info)
		{
			return _content.ContainsKey((ILocalName)info[PDMAttrIndex.LocalName]);
		}

		public void Set(IItemInfo info)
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

		public IEnumerator GetEnumerator()
		{
			// Yields key-value pairs of name and info, not IItemInfo values.
			return (IEnumerator)_content.GetEnumerator();
		}

		private readonly long _id;
		private readonly ILocalName _name;
		private Dictionary<ILocalName, IItemInfo> _content = new Dictionary<ILocalName, IItemInfo>();
	}
}
