/*
 * Castle configuration tree: rooms hold spots, spots hold missions, and missions hold game mode
 * strategies with string parameters. Room and spot access is gated by progress points, and
 * simplification rules are set castle-wide with an optional per-mission override. Cash pack
 * settings are also defined here, with a shallow Clone.
 */
using System;
using System.Collections.Generic;
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class CastleConfiguration
    {
        public SimplificationRules SimplificationRules { get; set; }
        public List<RoomConfiguration> Rooms { get; set; }
    }
    public class RoomConfiguration
    {
        public int ProgressPointsToNextRoom { get; set; }
        /// <summary>
        /// Defaults to 0.0.0, so a room with no version set compares as the lowest version rather
        /// than being null.
        /// </summary>
        public System.Version MinimumClientVersion { get; set; } = new System.Version(0,0,0);
        public List<SpotConfiguration> Spots { get; set; }
    }
    public class SpotConfiguration
    {
        public int Id { get; set; }
        public List<MissionConfiguration> Missions { get; set; }
        /// <summary>
        /// ProgressUtility.GetSpotState compares this with the room's ProgressPoints; the spot
        /// stays Locked while the room has fewer points than this.
        /// </summary>
        public int ProgressPointsToUnlock { get; set; }
        public int RewardProgressPoints { get; set; }
    }
    public class MissionConfiguration
    {
        public List<GameModeStrategyConfiguration> Strategies { get; set; }
        public string BoardName { get; set; }
        /// <summary>
        /// ProgressUtility.DidAlreadyUnlockAdRewards compares this id with
        /// EconomyConfiguration.FirstMissionWithAdReward.
        /// </summary>
        public int GlobalId { get; set; }
        /// <summary>
        /// Nullable, so a mission can leave out the onboarding trigger, element, bonus amount and
        /// bonus pack.
        /// </summary>
        public Enumerations.OverlayOnboardingTrigger? TriggeredOnboarding { get; set; }
        public Enumerations.PowerUpType? TriggeredOnboardingElement { get; set; }
        public int? BonusOnboardingPowerUpsAmount { get; set; }
        public Enumerations.PowerUpsPackType? BonusPowerUpsPack { get; set; }
        /// <summary>
        /// Per-mission rules that sit alongside the castle-wide SimplificationRules on
        /// CastleConfiguration.
        /// </summary>
        public SimplificationRules OverridenRules { get; set; }
    }
    public class PowerUpQuantity
    {
        public Enumerations.PowerUpType Type { get; set; }
        public int Quantity { get; set; }
    }
    public class GameModeStrategyConfiguration
    {
        public Enumerations.GameModeStrategyType Type { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
    }
    public class SimplificationRules
    {
        public int SimplifyEveryNumberOfAttempts { get; set; }
        public int MinimumSymbolsLeft { get; set; }
        public int RandomSimplificationSymbolsDecrease { get; set; }
        public int TimeToAggressiveSimplificationAfterLooseStreak { get; set; }
        public int LooseStreakAttemptsToAggresiveSimplification { get; set; }
        public int AggresiveSimplificationSymbolsDecrease { get; set; }
    }
    public class CashPackConfiguration : ICloneable
    {
        public int Id {get;set;}
        public string Item { get; set; }
        public Enumerations.ResourceType ItemInGame { get; set; }
        public double Value { get; set; }
        public string CurrencyCode { get; set; }
        public int Quantity { get; set; }
        public Enumerations.Affiliate.AffiliateType Affiliate { get; set; }
        public bool IsMostPopular { get; set; }
        public bool IsBestValue { get; set; }
        public int BonusQuantity { get; set; }
        public bool IsOneOfPopularOffers { get; set; }
        /// <summary>
        /// MemberwiseClone copies every field, and each field here is a value type or a string, so
        /// the copy and the original can be changed independently.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
