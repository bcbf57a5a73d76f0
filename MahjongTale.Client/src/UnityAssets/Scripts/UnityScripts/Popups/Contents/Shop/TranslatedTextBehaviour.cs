/*
 * Each frame, copies the translation of textKey from the single TranslatedTexts entity into the
 * attached Text, and leaves the text unchanged while that entity, the key or its translation is
 * missing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Client
{
    [RequireComponent(typeof(Text))]
    public class TranslatedTextBehaviour : MonoBehaviour
    {
        public string textKey;

        private void Update()
        {
            var translationsEntity = Pools.persistent.GetGroup(PersistentMatcher.TranslatedTexts).GetSingleEntity();
            string translation;
            if (translationsEntity == null || textKey == null
                || !translationsEntity.translatedTexts.texts.TryGetValue(textKey, out translation))
            {
                return;
            }

            var text = GetComponent<Text>();
            // Assigning only on change avoids rewriting the text every frame.
            if (text.text != translation)
            {
                text.text = translation;
            }
        }
    }
}
