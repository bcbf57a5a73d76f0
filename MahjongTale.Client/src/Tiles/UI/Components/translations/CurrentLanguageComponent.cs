/*
 * Single-entity component that holds the currently chosen TranslationLanguage value.
 */
using Entitas;
using Entitas.CodeGenerator;
using Eppy;
using Mahjong.Shared;

namespace Mahjong.Client {
	[PersistentAttribute]
	[SingleEntity]
    public class CurrentLanguageComponent : IComponent {

        public TranslationLanguage language;
	}
}
