using MahjongTaleLogic.Communication.Models.GlobalConfig;
using UnityEngine;

namespace MahjongTaleClient.UnityScripts.UI
{
    // The view of one collect goal of a mission (a GameModeStrategyConfiguration of the collect types); its art is the
    // prefab's.
    public class CollectStrategyView : MonoBehaviour
    {
        private GameModeStrategyConfiguration _configuration;

        /// <summary>
        /// Called by the briefing windows with one collect goal per view.
        /// </summary>
        public void Initialize(GameModeStrategyConfiguration configuration)
        {
            _configuration = configuration;
        }
    }
}
