// ClientNetworkManager.cs imports these namespaces but uses nothing from them; the types below only make them exist.
namespace MahjongTaleClient.ExtensionsMethods {
    internal static class NamespaceMarker { }
}

namespace MahjongTaleClient.SharedScripts.Utilities {
    internal static class NamespaceMarker { }
}
