using Entitas;
using Mahjong.Client;

namespace MahjongTaleClient.SharedScripts.Systems.Network
{
	// The connecting window's reconnect button flags Reconnect: the flag is cleared and the client connects again.
	public class ReconnectingSystem : ReactiveSystem
	{
		public ReconnectingSystem() : base(Pools.persistent, PersistentMatcher.Reconnect)
		{
		}

		protected override void Execute(Entity entity)
		{
			// The flag is cleared first, so the next press of the button adds it again and is
			// collected anew.
			Pools.persistent.isReconnect = false;
			ClientConnectionUtility.PerformReconnect();
		}
	}
}
