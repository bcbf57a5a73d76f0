using MahjongTaleLogic.Communication.Messages;
using MahjongTaleLogic.Communication.Messages.Gamestate.Connection;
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
            Assert.Null(catalog["no/such_message/1"]);
        }
    }
}
