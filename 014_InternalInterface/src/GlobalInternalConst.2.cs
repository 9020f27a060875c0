using System;
using Valbeza.Nimbus.ClientServices.DataContract.Info;


namespace InternalInterface
{
	/// <summary>
	/// Process-wide holder for the agent. It is null until something assigns it.
	/// </summary>
	public static class GlobalInternalConst
	{
		public static IAgent Agent
		{
			get
			{
				return _agent;
			}
			set
			{
				_agent = value;
			}
		}

		public const string Version = @"some version";
		private static IAgent _agent;
	}
}
