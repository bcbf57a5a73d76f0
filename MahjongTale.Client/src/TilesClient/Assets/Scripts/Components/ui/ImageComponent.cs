/*
 * Scene-pool component that links an entity to a Unity UI Image.
 */
using Entitas;
using UnityEngine.UI;
using Mahjong.Shared;

namespace Mahjong.Client {
  
  [Scene]
  public class ImageComponent : IComponent {
    public Image image;
  }
}
