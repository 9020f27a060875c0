/*
 * Two-phase event arguments carrying a team message and the server that message relates to.
 */
using Valbeza.Nimbus.ClientServices.DataContract.Messaging;

namespace InternalInterface.Events
{
	public class OnMessage : OnTwoPhase
	{
		public OnMessage(TeamMessage a_message, IPDMServerInfo s)
		{
			message = a_message;
			serverInfo = s;
		}

		public readonly IPDMServerInfo serverInfo;
		public readonly TeamMessage message;
	}
}
