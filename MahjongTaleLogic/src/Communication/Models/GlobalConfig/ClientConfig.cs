/*
 * Client-side setting holding one integer interval for opening the ad gacha.
 */
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class ClientConfig
    {
        public int AdGachaOpenInterval { get; set; }
    }
}
