/*
 * On Awake, stores the inspector-set prefabs in the persistent pool's one Prefabs entity, adding
 * it the first time and replacing it after that; PrefabsUtility.GetPrefabs then reads it.
 */
using Entitas;
using UnityEngine;

namespace Mahjong.Client
{
    public class PrefabsEntityCreatorBehaviour : MonoBehaviour
    {
        public PrefabsComponent prefabs;

        private void Awake()
        {
            var prefabsEntity = Pools.persistent.GetGroup(Matcher.AllOf(PersistentComponentIds.Prefabs)).GetSingleEntity();
            if (prefabsEntity == null)
            {
                Pools.persistent.CreateEntity().AddComponent(PersistentComponentIds.Prefabs, prefabs);
            }
            else
            {
                prefabsEntity.ReplaceComponent(PersistentComponentIds.Prefabs, prefabs);
            }
        }
    }
}
