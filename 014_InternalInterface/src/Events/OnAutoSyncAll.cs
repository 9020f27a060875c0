/*
 * Two-phase event arguments holding a root path and a list of session parameters, which starts
 * empty and can be filled in.
 */
using System.Collections.Generic;

namespace InternalInterface.Events
{
	public class OnAutoSyncAll : OnTwoPhase
	{
		public readonly List<IIndexedParameter> sessionParams = new List<IIndexedParameter>();
		public readonly string rootPath;

		public OnAutoSyncAll(string r)
		{
			rootPath = r;
		}
	}
}
