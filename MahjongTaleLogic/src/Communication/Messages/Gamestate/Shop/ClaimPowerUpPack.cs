/*
 * Four messages about power-up packs, each carrying only the pack type. The client ones use shop/
 * ids to ask to buy or claim a pack, and the server ones use content/ ids to report a pack bought
 * or claimed.
 */
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Pelsara;
namespace MahjongTaleLogic.Communication.Messages.Gamestate.Shop
{
    [PelsaraMessage("shop/claim_powerup_pack/1")]
    [ClientMessage]
    public struct ClaimPowerUpPackMessage : IPelsaraMessage
    {
        public PowerUpsPackType Type { get; set; }
    }
    [PelsaraMessage("content/powerup_pack_bought/1")]
    [ServerMessage]
    public struct PowerUpPackBoughtMessage : IPelsaraMessage
    {
        public PowerUpsPackType Type { get; set; }
    }
    [PelsaraMessage("content/powerup_pack_claimed/1")]
    [ServerMessage]
    public struct PowerUpPackClaimedMessage : IPelsaraMessage
    {
        public PowerUpsPackType Type { get; set; }
    }
    [PelsaraMessage("shop/buy_powerup_pack/1")]
    [ClientMessage]
    public struct BuyPowerUpPackMessage : IPelsaraMessage
    {
        /// <summary>
        /// Named PackType, unlike the Type property of the other three messages, so its serialized
        /// field name differs.
        /// </summary>
        public PowerUpsPackType PackType { get; set; }
    }
}
