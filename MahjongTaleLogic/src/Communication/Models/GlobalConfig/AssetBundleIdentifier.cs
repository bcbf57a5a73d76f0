/*
 * Names an asset bundle and its bundle type, as listed in the starting bundles of the static
 * assets config.
 */
using MahjongTaleLogic.Communication.Enumerations;
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class AssetBundleIdentifier
    {
        public string Name { get; set; }
        public AssetBundleType BundleType { get; set; }
    }
}
