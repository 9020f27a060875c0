/*
 * Collects per-region diff entries with running add, remove and change counts. Regions are matched
 * by their short id, the part before the first '-', so "12-3" and "12" match. Lookups return the
 * change type of the first matching entry, or the string "null" when none matches.
 */
using System.Collections;

namespace VALBEZA.XmcdDiff.DiffEngine
{
	public class XmcdDiffResults : IEnumerable
	{
		public void AddAddedRegion (string targetRegionId)
		{
			// Null ids are ignored silently, so neither the list nor the count changes.
			if (targetRegionId == null) return;
			
			XmcdRegionDiff regionDiff = new XmcdRegionDiff();
			regionDiff.ChangeType = "add";
			regionDiff.TargetRegionId = targetRegionId;
			_regionDiffs.Add(regionDiff);
			_addCount ++;
		}

		public void AddRemovedRegion(string sourceRegionId)
		{
			if (sourceRegionId == null) return;

			XmcdRegionDiff regionDiff = new XmcdRegionDiff();
			regionDiff.ChangeType = "remove";
			regionDiff.SourceRegionId = sourceRegionId;
			_regionDiffs.Add(regionDiff);
			_removeCount ++;
		}

		public void AddChangeRegion (string sourceRegionId, string targetRegionId)
		{
			if (sourceRegionId == null || targetRegionId == null) return;
			
			XmcdRegionDiff regionDiff = new XmcdRegionDiff();
			regionDiff.ChangeType = "change";
			regionDiff.SourceRegionId = sourceRegionId;
			regionDiff.TargetRegionId = targetRegionId;
			_regionDiffs.Add(regionDiff);
			_changeCount ++;
		}

		public void AddSameRegion (string sourceRegionId, string targetRegionId)
		{
			if (sourceRegionId == null || targetRegionId == null) return;
			// An unchanged pair is recorded only if neither id already appears in any entry. It is
			// stored with an empty change type and adds to no counter.
			if (HasSourceRegionId(sourceRegionId)) return;
			if (HasTargetRegionId(targetRegionId)) return;
			
			XmcdRegionDiff regionDiff = new XmcdRegionDiff();
			regionDiff.ChangeType = "";
			regionDiff.SourceRegionId = sourceRegionId;
			regionDiff.TargetRegionId = targetRegionId;
			_regionDiffs.Add(regionDiff);
		}

		private bool HasTargetRegionId(string targetRegionId)
		{
			foreach (XmcdRegionDiff regionDiff in _regionDiffs)
			{
				// Both sides go through ShortRegionId, so any suffix after the first '-' is
				// ignored when comparing.
				if (DiffgramDecoder.ShortRegionId(regionDiff.TargetRegionId)
					.Equals(DiffgramDecoder.ShortRegionId(targetRegionId))) 
					return true;
			}
			return false;
		}

		private bool HasSourceRegionId(string sourceRegionId)
		{
			foreach (XmcdRegionDiff regionDiff in _regionDiffs)
			{
				if (DiffgramDecoder.ShortRegionId(regionDiff.SourceRegionId)
					.Equals(DiffgramDecoder.ShortRegionId(sourceRegionId))) 
					return true;
			}
			return false;
		}

		public string GetSourceRegionChangeType (string sourceRegionId)
		{
			// Null ids and misses both return the literal string "null", not a null reference.
			if (sourceRegionId == null) return "null";
			foreach (XmcdRegionDiff regionDiff in _regionDiffs)
			{
				// The first match wins, so the order entries were added decides the answer when an
				// id appears more than once.
				if (DiffgramDecoder.ShortRegionId(regionDiff.SourceRegionId)
					.Equals(DiffgramDecoder.ShortRegionId(sourceRegionId))) 
					return regionDiff.ChangeType;
			}
			return "null";
		}
		
		public string GetTargetRegionChangeType (string targetRegionId)
		{
			if (targetRegionId == null) return "null";
			foreach (XmcdRegionDiff regionDiff in _regionDiffs)
			{
				if (DiffgramDecoder.ShortRegionId(regionDiff.TargetRegionId)
					.Equals(DiffgramDecoder.ShortRegionId(targetRegionId))) 
					return regionDiff.ChangeType;
			}
			return "null";
		}

		public string GetRegionChangeType(string regionId, string sourceOrTarget)
		{
			// Only "source" selects the source lookup; any other non-null value selects the target
			// lookup.
			if (sourceOrTarget == null) return "whatever!";
			if (sourceOrTarget.Equals("source"))
				return GetSourceRegionChangeType(regionId);
			else
				return GetTargetRegionChangeType(regionId);
		}
		/// <summary>
		/// Stores the entry as given. Only "remove", "add" and "change" raise a counter, while
		/// "same" or "" are kept but not counted.
		/// </summary>
		public void Add(XmcdRegionDiff regionDiff)
		{
			_regionDiffs.Add(regionDiff);
			switch (regionDiff.ChangeType)
			{
				case "remove":
					this._removeCount++;
					break;
				case "add":
					this._addCount++;
					break;
				case "change":
					this._changeCount++;
					break;
			}
		}
		public int RemoveCount 
		{
			get { return this._removeCount; }
		}
		public int AddCount 
		{
			get { return this._addCount; }
		}
		public int ChangeCount 
		{
			get { return this._changeCount; }
		}
		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _regionDiffs.GetEnumerator();
		}

		#endregion
		
		private int _removeCount = 0;
		private int _addCount = 0;
		private int _changeCount = 0;
		/// <summary>
		/// Holds XmcdRegionDiff entries in insertion order; enumeration yields them in that order.
		/// </summary>
		private ArrayList _regionDiffs = new ArrayList();
	}
}
