/*
 * Single-entity, Unity-serializable catalogue of SoundInfo entries, one for each game event. It
 * adds two PowerUpType-keyed tables, one for using a power-up and one for taking one. The entries
 * are only data; no playback happens here.
 */
using Entitas;
using Entitas.CodeGenerator;
using System;
using Mahjong.Shared;

namespace Mahjong.Client {

	[Serializable]
	[PersistentAttribute]
	[SingleEntity]
	public class SoundsComponent : IComponent {

		public SoundInfo Music;
		/// <summary>
		/// An array holding several sounds for one event; code choosing among them must stay within
		/// its length.
		/// </summary>
		public SoundInfo[] Marking;
		public SoundInfo Miss;
		public SoundInfo Match;
		public SoundInfo ButtonClick;
		public SoundInfo OnboardingOpening;
		public SoundInfo LevelUp;
		public SoundInfo Win;
		public SoundInfo SpotAnimation;
		public SoundInfo OpenShop;
		public SoundInfo PadlockUnlocking;
		public SoundInfo GachaOpen;
		public SoundInfo IntroMusic;
        public SoundInfo GameStart;
        public SoundInfo GameEnd;
		public SoundInfo GachaElementShown;
	    /// <summary>
	    /// An entry is missing for any power-up type not assigned in the inspector.
	    /// </summary>
	    public DictionaryOfSoundInfos PowerUpUsing;
        public DictionaryOfSoundInfos PowerUpTaking;
        public SoundInfo BombBlast;
    }
}
