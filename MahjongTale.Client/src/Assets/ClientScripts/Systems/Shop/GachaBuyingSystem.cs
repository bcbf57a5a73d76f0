using Entitas;
using Mahjong.Client;
using MahjongTaleLogic.Communication.Messages.Gamestate.Shop;

namespace MahjongTaleClient.SharedScripts.Systems.Shop
{
	// A chest bought in the shop (GachaBuy, from ChestShopItemBehaviour.BuyChest) goes to the server as BuyGachaMessage;
	// the chest then waits for the server's CompleteGachaPurchaseMessage.
	public class GachaBuyingSystem : ReactiveSystem
	{
		public GachaBuyingSystem() : base(Pools.scene, SceneMatcher.GachaBuy)
		{
		}

		protected override void Execute(Entity entity)
		{
			ClientConnectionUtility.SendMessageToServer(new BuyGachaMessage { Type = entity.gachaBuy.type });
			// Destroyed once sent, so each buy sends exactly one message, and another purchase
			// needs a new GachaBuy entity.
			Pools.scene.DestroyEntity(entity);
		}
	}
}
