/*
 * Defines the sound components: two empty scene markers, a scene request that carries one
 * SoundInfo, and a single-entity flag. Also declares a PowerUpType-keyed SoundInfo table and
 * SoundInfo itself.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;
using System;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Shared;

namespace Mahjong.Client {

	[Scene]
	public class AudioSourceComponent : IComponent { }

	[Scene]
	public class MusicClipComponent : IComponent { }

	[Scene]
	public class PlaySoundComponent : IComponent {

		public SoundInfo sound;
	}

	[PersistentAttribute]
	[SingleEntity]
	public class SoundEnabledComponent : IComponent {}

	[Serializable]
	public class DictionaryOfSoundInfos : SerializableDictionary<PowerUpType, SoundInfo> { }

	/// <summary>
	/// A plain serializable value object holding a clip with its volume and loop flag; nothing here
	/// clamps Volume.
	/// </summary>
	[Serializable]
	public class SoundInfo {

		public AudioClip Clip;
		public float Volume;
		public bool IsLooped;
	}
}
