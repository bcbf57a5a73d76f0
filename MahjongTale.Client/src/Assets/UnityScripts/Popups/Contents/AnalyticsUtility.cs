using System;
using Entitas;
using MahjongTaleLogic.Communication.Extensions;
using MahjongTaleLogic.Communication.Enumerations.Affiliate;
using MahjongTaleLogic.Communication.Models.GlobalConfig;

namespace Mahjong.Client
{
    public static class AnalyticsUtility
    {
        public static int GetCurrentAffiliateId()
        {
#if UNITY_ANDROID
            var affiliateType = AffiliateType.GooglePlay;
#elif UNITY_IOS
            var affiliateType = AffiliateType.AppStore;
#else
            var affiliateType = AffiliateType.Unknown;
#endif
            return AffiliateId.GetId(new AffiliateId.AffiliateKey(affiliateType, IntegrationType.Native));
        }

        public static string GetCurrentMissionId()
        {
            var progressEntity = Pools.persistent.GetGroup(
                    Matcher.AllOf(PersistentMatcher.CurrentPlayer, PersistentMatcher.PlayerProgress))
                .GetSingleEntity();
            if (progressEntity == null || !Pools.persistent.hasGlobalConfig)
            {
                return string.Empty;
            }

            var roomId = ProgressUtility.GetCurrentRoomId();
            var spotId = ProgressUtility.GetCurrentSpotId();
            var globalConfig = new MahjongTaleGlobalConfig { CastleConfiguration = Pools.persistent.globalConfig.castleConfig };
            var missionsCount = globalConfig.CastleConfiguration.Rooms[roomId].Spots[spotId].Missions.Count;
            var missionIndex = Math.Min(ProgressUtility.GetCurrentSpotProgress().CompletedMissions, missionsCount - 1);

            return MahjongTaleLogic.Communication.Utilities.ProgressUtility
                .GetMissionGlobalId(globalConfig, roomId, spotId, missionIndex)
                .ToString();
        }
    }
}
