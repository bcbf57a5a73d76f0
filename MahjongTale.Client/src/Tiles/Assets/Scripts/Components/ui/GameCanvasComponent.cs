/*
 * Empty scene-pool marker component; entities are told apart only by whether they carry it.
 */
using Entitas;

namespace Mahjong.Client {

  [Scene]
  public class GameCanvasComponent : IComponent {}
}
