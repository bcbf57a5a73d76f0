using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Models.GlobalConfig;

namespace MahjongTaleClient.UnityScripts.UI
{
    // Parts of a window that show a spot: the briefing windows hand them the current spot's configuration and progress.
    public interface ISpotConfigReceiver
    {
        /// <summary>
        /// Called on each briefing Prepare or Initialize with the current spot's configuration.
        /// </summary>
        void LoadSpotConfig(SpotConfiguration spotConfiguration);
    }

    public interface ISpotProgressReceiver
    {
        /// <summary>
        /// Called alongside it with the current spot's progress.
        /// </summary>
        void LoadSpotProgress(SpotProgress spotProgress);
    }
}
