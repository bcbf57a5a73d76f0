/*
 * Declares a window with a settable entity and methods to open and close it.
 */
using Entitas;

namespace Mahjong.Client
{
  public interface IWindow
  {
    Entity WindowEntity { get; set; }

    void OpenWindow();
    void CloseWindow();
  }
}
