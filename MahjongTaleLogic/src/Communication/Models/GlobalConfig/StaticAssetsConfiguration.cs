/*
 * Where static content comes from: a CDN base URL, prefixes for asset bundles and translations,
 * the languages offered and the asset bundles loaded at start.
 */
using System.Collections.Generic;
namespace MahjongTaleLogic.Communication.Models.GlobalConfig
{
    public class StaticAssetsConfiguration
    {
        public string CdnUrl { get; set; }
        public string AssetBundlesPrefix { get; set; }
        public string TranslationsPrefix { get; set; }
        public List<string> AvailableLanguages { get; set; }
        public List<AssetBundleIdentifier> StartingAssetBundles { get; set; }
    }
}
