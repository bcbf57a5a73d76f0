/*
 * Returns the Prefabs component kept in the persistent pool's prefabs entity.
 */
namespace Mahjong.Client
{
    public static class PrefabsUtility
    {
        public static PrefabsComponent GetPrefabs()
        {
            return Pools.persistent.prefabs;
        }
    }
}
