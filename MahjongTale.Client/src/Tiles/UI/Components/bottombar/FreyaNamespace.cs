// ResourcesBarComponent.cs imports this namespace but uses nothing from it; the type below only makes it exist.
namespace Freya {

	internal static class NamespaceMarker { }
}
