/*
 * Checks MessageCatalog.Build: message ids resolve to their message types, unknown ids give null,
 * every type carrying PelsaraMessageAttribute in the library is registered under its own id and
 * nothing else is, and Deserialize turns a JSON payload into the message type its id names.
 */
using System.Linq;
using MahjongTaleLogic.Communication.Messages;
using MahjongTaleLogic.Communication.Messages.Gameplay.PowerUps;
using MahjongTaleLogic.Communication.Messages.Gamestate.Connection;
using MahjongTaleLogic.Communication.Messages.Gamestate.Progress;
using MahjongTaleLogic.Communication.Pelsara;
using Xunit;

namespace MahjongTale.Tests.Logic
{
    public class MessageCatalogTests
    {
        [Fact]
        public void MapsMessageIdsToTheirTypes()
        {
            var catalog = MessageCatalog.Build();
            Assert.Equal(typeof(InitializationCompletedMessage), catalog["connection/initialization_completed/1"]);
            Assert.Equal(typeof(ClientUpgradeRequiredMessage), catalog["connection/client_upgrade_required/1"]);
            Assert.Equal(typeof(ClientRedirectRequiredMessage), catalog["connection/client_redirect_required/1"]);
            Assert.Equal(typeof(ReconnectMessage), catalog["connection/reconnect/1"]);
            Assert.Equal(typeof(BuyInGameRecoveryMessage), catalog["powerups/buy_in_game_recovery/1"]);
            // The indexer returns null for an unknown id rather than throwing.
            Assert.Null(catalog["no/such_message/1"]);

            // Every [PelsaraMessage] type of the library, under its own id. The duplicate-id refusal in Build() cannot be
            // reached: it scans only its own assembly, inline, with no seam to hand it other types.
            var attributed = typeof(MessageCatalog).Assembly.GetTypes()
                .Where(t => t.IsDefined(typeof(PelsaraMessageAttribute), false)).ToList();
            // Each attributed type must be exactly what the catalog returns for its own id.
            Assert.All(attributed, t => Assert.Equal(t, catalog[((PelsaraMessageAttribute) t.GetCustomAttributes(typeof(PelsaraMessageAttribute), false)[0]).MessageId]));
            // Equal counts, together with the check above, mean the catalog holds no ids beyond
            // the attributed types.
            Assert.Equal(attributed.Count, catalog.MessageIds.Count());
        }

        [Fact]
        public void DeserializesAPayloadIntoItsMessage()
        {
            // The id picks CompleteMissionMessage and the JSON fields fill its properties by name.
            var message = MessageCatalog.Build().Deserialize("progress/mission_completed/1", "{\"RoomId\":1,\"SpotId\":2,\"SpotProgress\":3,\"IsTestFlight\":true}");
            var mission = Assert.IsType<CompleteMissionMessage>(message);
            Assert.Equal(1, mission.RoomId);
            Assert.Equal(2, mission.SpotId);
            Assert.Equal(3, mission.SpotProgress);
            Assert.True(mission.IsTestFlight);
        }
    }
}
