// ForceComponent.cs imports this namespace but uses nothing from it; the type below only makes it exist.
namespace MahjongTaleClient.SharedScripts.Services.Physics {

	internal static class NamespaceMarker { }
}
