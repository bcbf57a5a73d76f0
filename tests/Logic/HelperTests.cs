/*
 * Checks small helpers of the game logic library: affiliate id lookup in both directions, escaped
 * Base64 round trips, dictionary lookup with a fallback, and the enum classifiers for resource
 * gacha items and weather power-ups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Enumerations.Affiliate;
using MahjongTaleLogic.Communication.Extensions;
using Xunit;

namespace MahjongTale.Tests.Logic
{
    public class HelperTests
    {
        [Fact]
        public void HelpersGiveTheGameItsValues()
        {
            var googlePlay = new AffiliateId.AffiliateKey(AffiliateType.GooglePlay, IntegrationType.Native);
            Assert.Equal(400356, AffiliateId.GetId(googlePlay));
            // FromId inverts GetId for a known key; an unknown key maps to -1 and an unknown id to
            // null.
            Assert.Equal(googlePlay, AffiliateId.FromId(400356));
            Assert.Equal(AffiliateType.AppStore, AffiliateId.FromId(400355).AffiliateType);
            Assert.Equal(-1, AffiliateId.GetId(new AffiliateId.AffiliateKey(AffiliateType.Unknown, IntegrationType.Native)));
            Assert.Null(AffiliateId.FromId(12345));

            var escaped = "Mahjong é".ToEscapedBase64();
            // The Base64 padding '=' characters come out percent-escaped as %3D.
            Assert.EndsWith("%3D%3D", escaped);
            Assert.Equal("Mahjong é", escaped.FromEscapedBase64());

            var names = new Dictionary<int, string> { { 1, "one" } };
            Assert.Equal("one", names.GetByKeyOrDefault(1));
            // Without a fallback argument, a missing key yields null.
            Assert.Null(names.GetByKeyOrDefault(2));
            Assert.Equal("none", names.GetByKeyOrDefault(2, "none"));

            // Filtering in declaration order fixes both which values qualify and their order.
            Assert.Equal("EnergyPoints SoftCurrency HardCurrency",
                string.Join(" ", Enum.GetValues(typeof(GachaItemType)).Cast<GachaItemType>().Where(t => t.IsResourceItemType())));
            Assert.Equal("Fire Rain Tornado", string.Join(" ", Enum.GetValues(typeof(PowerUpType)).Cast<PowerUpType>().Where(t => t.IsWeather())));
        }
    }
}
