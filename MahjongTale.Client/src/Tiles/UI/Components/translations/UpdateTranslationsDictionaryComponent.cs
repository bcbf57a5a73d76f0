/*
 * Component with no pool attribute carrying one translation path string.
 */
using Entitas;
using Mahjong.Shared;

namespace Mahjong.Client {
  [PersistentAttribute]
  public class UpdateTranslationsDictionaryComponent : IComponent {
    public string translationPath;
  }
}
