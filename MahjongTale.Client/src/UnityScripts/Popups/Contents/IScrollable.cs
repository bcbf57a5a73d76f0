/*
 * Declares scrolling to an element id or to a position, each returning a float.
 */
namespace Mahjong.Client
{
  public interface IScrollable
  {
    float ScrollToElement(int id);
    float ScrollToPosition(float position);
  }
}
