// NetworkErrorComponent.cs imports this namespace but uses nothing from it; the type below only makes it exist.
namespace Pelsara.NetMessage {

    internal static class NamespaceMarker { }
}
