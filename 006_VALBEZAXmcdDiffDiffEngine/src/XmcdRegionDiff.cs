/*
 * Plain holder for one region's diff. It defaults to empty ids and change type "same", while
 * XmcdDiffResults writes "add", "remove", "change" or "".
 */
namespace VALBEZA.XmcdDiff.DiffEngine
{
	/// <summary>
	/// Summary description for XmcdRegionDiff.
	/// </summary>
	public class XmcdRegionDiff
	{
		private string _sourceRegionId = "";
		private string _targetRegionId = "";
		private string _changeType = "same";

		public string SourceRegionId
		{
			get { return _sourceRegionId; }
			set { _sourceRegionId = value; }
		}
		public string TargetRegionId
		{
			get { return _targetRegionId; }
			set { _targetRegionId = value; }
		}
		public string ChangeType
		{
			get { return _changeType; }
			set { _changeType = value; }
		}
	}
}
