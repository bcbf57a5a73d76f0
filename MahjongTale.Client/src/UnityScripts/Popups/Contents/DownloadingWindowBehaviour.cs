/*
 * Runs a downloading popup that allows only one instance in the scene pool: on wake it registers
 * an entity flagged as the downloading window and shows its container, and on destroy it removes
 * that entity. It can also hold a deferred component. SetComponent stores a component, its id and
 * a target pool, and ProcessComponent later puts them on a new entity in that pool, so it must be
 * called after SetComponent.
 */
using Entitas;
using MahjongTaleClient.UnityScripts.Extensions;
using Mahjong.Shared;
using UnityEngine;

namespace Mahjong.Client
{
  public class DownloadingWindowBehaviour : MonoBehaviour, IWindow, IDestroyable, IComponentHolder
  {
    [SerializeField]
    private GameObject windowContainer;

    private IComponent onCompleteComponent;
    private int onCompleteComponentId;
    private Pool onCompletePool;

    public GameObject WindowContainer
    {
      get
      {
        return windowContainer;
      }
    }

    public Entity WindowEntity { get; set; }

    public bool IsOpened
    {
      get
      {
        return WindowEntity.isOpenedWindow;
      }
    }

    void Awake()
    {
      // If a downloading window entity already exists, this copy destroys itself before creating
      // an entity, so the existing window stays the only one.
      if (Pools.scene.isDownloadingWindow)
      {
        Destroy(gameObject);
        return;
      }

      WindowEntity = Pools.scene.CreateEntity()
                          .AddWindow(this)
                          .IsDownloadingWindow(true);
      OpenWindow();
    }

    public void OpenWindow()
    {
      WindowEntity.IsOpenedWindow(true);
      windowContainer.SetActive(true);
    }

    public void CloseWindow()
    {
      WindowEntity.IsOpenedWindow(false);
      windowContainer.SetActive(false);
    }

    public void DestroyElement()
    {
      Destroy(this.gameObject);
    }

    void OnDestroy()
    {
      Pools.scene.SafeDestroyEntity(WindowEntity);
    }

    #region IComponentHolder
    
    public void SetComponent(IComponent component, int componentId, Pool targetPool)
    {
      onCompleteComponent = component;
      onCompleteComponentId = componentId;
      onCompletePool = targetPool;
    }

    public void ProcessComponent()
    {
      // Each call creates a new entity carrying the same stored component instance, so calling it
      // twice gives two entities.
      onCompletePool.CreateEntity().AddComponent(onCompleteComponentId, onCompleteComponent);
    }
    
    #endregion
  }
}
