/*
 * Event arguments pairing a server with the upgrade information it reported.
 */
namespace InternalInterface.Events
{
	public class OnUpgrade : IEventArgs
	{
		public OnUpgrade(IPDMServerInfo s, IUpgradeInfo u)
		{
			srvInfo = s;
			upgradeInfo = u;
		}

		public readonly IPDMServerInfo srvInfo;
		public readonly IUpgradeInfo upgradeInfo;
	}
}
