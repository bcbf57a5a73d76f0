using System.Collections.Generic;
using System.Linq;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleLogic.Communication.Enumerations;

namespace MahjongTaleClient.SharedScripts.Systems.Network
{
	// The shop configuration from the server into the cash packs, gacha costs (in hard currency), power-up packs,
	// in-game recovery and energy refill price that the shop and the offers read.
	public class ShopConfigurationProcessingSystem : ReactiveSystem
	{
		public ShopConfigurationProcessingSystem() : base(Pools.persistent, PersistentMatcher.ShopConfigurationMessage)
		{
		}

		protected override void Execute(Entity entity)
		{
			var message = entity.shopConfigurationMessage.message;
			// The gacha costs share the cash packs' entity, so a later shop message replaces both
			// on that one entity instead of making another.
			var shopEntity = Pools.persistent.GetSingleEntity(PersistentMatcher.CashPacks) ?? Pools.persistent.CreateEntity();
			shopEntity
				.ReplaceCashPacks(null, null, message.CashPacks.ToDictionary(pack => pack.Id))
				.ReplaceGachaCosts(message.GachaPrices.ToDictionary(
					price => price.Key,
					price => new ResourceBundle { type = ResourceType.HardCurrency, amount = price.Value }));
			// These three are single components of the pool, unlike the cash packs, which sit on
			// their own entity.
			Pools.persistent.ReplacePowerUpsPacks(message.PowerUpsPacks);
			Pools.persistent.ReplaceInGameRecovery(message.InGameRecovery);
			Pools.persistent.ReplaceEnergyRefillPrice(message.EnergyRefillCost);
		}
	}

	// An inventory update into the inventory entity's resources, power-ups and power-up packs; a value the message
	// leaves out stays as it was.
	public class InventoryUpdateProcessingSystem : ReactiveSystem
	{
		public InventoryUpdateProcessingSystem() : base(Pools.persistent, PersistentMatcher.InventoryUpdateMessage)
		{
		}

		protected override void Execute(Entity entity)
		{
			var message = entity.inventoryUpdateMessage.message;
			// The first update builds the inventory with empty maps, so the writes below can index
			// them without a key check.
			var inventoryEntity = ClientInventoryUtility.GetSingleInventoryEntity() ?? Pools.persistent.CreateEntity()
				.AddResources(new Dictionary<ResourceType, int>())
				.AddPowerUpsInventory(new Dictionary<PowerUpType, int>())
				.AddPowerUpPacksInventory(new Dictionary<PowerUpsPackType, int>());

			// The resources map is changed in place and then replaced, and the replace is what
			// makes the systems watching Resources collect the entity.
			var resources = inventoryEntity.resources.values;
			if (message.SoftCurrency.HasValue) resources[ResourceType.SoftCurrency] = message.SoftCurrency.Value;
			if (message.HardCurrency.HasValue) resources[ResourceType.HardCurrency] = message.HardCurrency.Value;
			if (message.EnergyPoints.HasValue) resources[ResourceType.EnergyPoints] = message.EnergyPoints.Value;
			inventoryEntity.ReplaceResources(resources);
			// A null map means the message leaves that part out, while an empty map clears it.
			if (message.PlayersPowerUps != null) inventoryEntity.ReplacePowerUpsInventory(message.PlayersPowerUps);
			if (message.PowerUpPacks != null) inventoryEntity.ReplacePowerUpPacksInventory(message.PowerUpPacks);
		}
	}

	// A profile update into the current player's nickname.
	public class ProfileUpdateProcessingSystem : ReactiveSystem
	{
		public ProfileUpdateProcessingSystem() : base(Pools.persistent, PersistentMatcher.ProfileUpdateMessage)
		{
		}

		protected override void Execute(Entity entity)
		{
			// This relies on the current player entity that the client's start creates in Awake.
			Pools.persistent.GetSingleEntity(PersistentMatcher.CurrentPlayer)
				.ReplaceNickname(entity.profileUpdateMessage.message.Nickname);
		}
	}

	// The player's collections into the gachas the player can claim, counted by type.
	public class PlayersCollectionsProcessingSystem : ReactiveSystem
	{
		public PlayersCollectionsProcessingSystem() : base(Pools.persistent, PersistentMatcher.PlayersCollectionsMessage)
		{
		}

		protected override void Execute(Entity entity)
		{
			// Entries of the same type add up, e.g. amounts 2 and 3 of one type give 5, and each
			// sum is cast to int.
			Pools.persistent.GetSingleEntity(PersistentMatcher.CurrentPlayer)
				.ReplaceGachasToClaim(entity.playersCollectionsMessage.message.GachasToClaim
					.GroupBy(gacha => gacha.Type)
					.ToDictionary(gachas => gachas.Key, gachas => (int)gachas.Sum(gacha => gacha.Amount)));
		}
	}
}
