/*
 * Declares passing in a component with its id and target pool, then processing it.
 */
using Entitas;

namespace Mahjong.Client
{
  public interface IComponentHolder
  {
    void SetComponent(IComponent component, int componentId, Pool targetPool);
    void ProcessComponent();
  }
}
