/*
 * Plays a sound by creating a new scene-pool entity that carries PlaySound with the given
 * SoundInfo, one entity for each call.
 */
namespace Mahjong.Client
{
	public static class SoundsUtility
	{
		public static void PlaySound(SoundInfo sound)
		{
			Pools.scene.CreateEntity().AddComponent(SceneComponentIds.PlaySound, new PlaySoundComponent { sound = sound });
		}
	}
}
