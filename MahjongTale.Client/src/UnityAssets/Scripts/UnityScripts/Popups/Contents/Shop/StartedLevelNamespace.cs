// ShopBehaviour.cs imports this namespace but uses nothing from it; the type below only makes it exist.
namespace MahjongTaleClient.UnityScripts.Popups.Contents.StartedLevel
{
    internal static class NamespaceMarker { }
}
