// DownloadingWindow.cs, NicknameWindow.cs, TimeAndMovesOfferWindowBehaviour.cs and ToDoListWindowBehaviour.cs import
// these namespaces but use nothing from them; the types below only make them exist.
namespace MahjongTaleClient.SharedScripts.Components.DataFramework.Persistent {
  internal static class NamespaceMarker { }
}

namespace MahjongTaleClient.SharedScripts.Components.DataFramework.Scene {
  internal static class NamespaceMarker { }
}

namespace MahjongTaleClient.SharedScripts.Components.DataFramework.Scene.Window {
  internal static class NamespaceMarker { }
}

namespace MahjongTaleClient.SharedScripts.Enums.Connectivity {
  internal static class NamespaceMarker { }
}

namespace MahjongTaleClient.SharedScripts.Enums.Gameplay {
  internal static class NamespaceMarker { }
}

namespace MahjongTaleClient.UnityScripts.HelperScripts {
  internal static class NamespaceMarker { }
}

namespace MahjongTaleClient.UnityScripts.Popups.Utilities {
  internal static class NamespaceMarker { }
}
