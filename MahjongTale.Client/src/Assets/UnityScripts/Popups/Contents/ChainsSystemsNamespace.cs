// PowerUpsMigrationContentBehaviour.cs imports this namespace but uses nothing from it; the type below only makes it
// exist.
namespace SharedScripts.Systems.Chains
{
    internal static class NamespaceMarker { }
}
