namespace Mahjong.Client
{
    public static class IdsUtility
    {
        // The translation of an IDS key, or the key itself when it has none.
        public static string GetTextFromIds(string ids)
        {
            // With no TranslatedTexts entity, every key is returned unchanged.
            var translationsEntity = Pools.persistent.GetGroup(PersistentMatcher.TranslatedTexts).GetSingleEntity();
            string text;
            if (translationsEntity != null && translationsEntity.translatedTexts.texts.TryGetValue(ids, out text))
            {
                return text;
            }

            return ids;
        }
    }
}
