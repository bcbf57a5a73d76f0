/*
 * Serializable enum of translation languages, with English as its only member.
 */
using System;

namespace Mahjong.Shared
{
	[Serializable]
	public enum TranslationLanguage
	{
        English
    }
}
