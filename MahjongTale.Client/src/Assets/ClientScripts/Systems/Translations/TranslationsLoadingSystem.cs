using System.Collections.Generic;
using System.IO;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using Newtonsoft.Json;
using UnityEngine;

namespace MahjongTaleClient.SharedScripts.Systems.Translations
{
	// Answers an UpdateTranslationsFromStreamingAssets request: the translated texts of the English translations file
	// that ships with the client in StreamingAssets.
	public class TranslationsLoadingSystem : ReactiveSystem
	{
		private const string TRANSLATIONS_FOLDER = "Translations";

		public TranslationsLoadingSystem() : base(Pools.persistent, PersistentMatcher.UpdateTranslationsFromStreamingAssets)
		{
		}

		protected override void Execute(Entity entity)
		{
			// Only the English file is read here, whichever language is in use.
			var path = Path.Combine(Application.streamingAssetsPath, TRANSLATIONS_FOLDER, TranslationLanguage.English + ".json");
			Pools.persistent.ReplaceTranslatedTexts(
				JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)));
			// If the file is missing, ReadAllText throws before this line and the request entity
			// stays, but it is not collected again.
			Pools.persistent.DestroyEntity(entity);
		}
	}
}
