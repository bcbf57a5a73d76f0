/*
 * Adds an element to the scene's single playable sequence and creates the holding entity on the
 * first call. Elements go into the same sequence in the order of the calls.
 */
using Assets.Scripts.SharedScripts.Components;
using Entitas;
using MahjongTaleClient.UnityScripts.Tools.Sequences;

namespace MahjongTaleClient.Utilities
{
  // The scene's playable sequence lives in the scene pool (PlayableSequenceComponent), so it goes with the scene.
  public static class PlayableSequenceUtility
  {
    public static void AddElementToSceneSequence(PlayableSequenceElement element)
    {
      // GetSingleEntity gives null when no entity matches, which is the case the next check
      // handles.
      var sequenceEntity = Pools.scene.GetSingleEntity(Matcher.AllOf(SceneComponentIds.PlayableSequence));
      if (sequenceEntity == null)
      {
        // The first call creates the holder and an empty PlayableSequence; later calls reuse that
        // same entity.
        sequenceEntity = Pools.scene.CreateEntity()
          .AddComponent(SceneComponentIds.PlayableSequence, new PlayableSequenceComponent { PlayableSequence = new PlayableSequence() });
      }

      var sequenceComponent = (PlayableSequenceComponent)sequenceEntity.GetComponent(SceneComponentIds.PlayableSequence);
      // Appends to the shared sequence, so two calls add two elements in call order.
      sequenceComponent.PlayableSequence.AddElement(element);
    }
  }
}
