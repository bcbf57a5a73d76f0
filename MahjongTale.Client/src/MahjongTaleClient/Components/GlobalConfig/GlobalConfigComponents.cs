/*
 * Persistent single-entity configuration holders: the server's ClientConfig, a LocalConfig and the
 * global values for energy refill, the castle and power-up prices.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGenerator;
using MahjongTaleClient.Configuration;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models.GlobalConfig;

namespace SharedScripts.Components.GlobalConfig {

	[PersistentAttribute]
	[SingleEntity]
	public class ClientConfigComponent : IComponent {
		public MahjongTaleLogic.Communication.Models.GlobalConfig.ClientConfig ClientConfig;
	}

	[PersistentAttribute]
	[SingleEntity]
	public class GlobalConfigComponent : IComponent {
		/// <summary>
		/// Number of seconds needed to refill one energy point.
		/// </summary>
		public int SecondsToRefillEnergyPoint;
		public CastleConfiguration castleConfig;
		/// <summary>
		/// Price of each in-game PowerUpType; a type with no entry has no price listed.
		/// </summary>
		public Dictionary<PowerUpType, int> InGamePowerUpsPrices;
	}

	[PersistentAttribute]
	[SingleEntity]
	public class LocalConfigComponent : IComponent {
		public LocalConfig Config;
	}
}
