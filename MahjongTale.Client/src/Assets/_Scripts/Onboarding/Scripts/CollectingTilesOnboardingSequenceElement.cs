/*
 * Teaches matching by highlighting two interactive tiles of the same type in a tile overlay.
 * FetchElements groups the interactive tiles by type and takes the first two from the first group
 * with at least two. If no type has a pair, the result is null and Play reports finished without
 * showing anything.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleLogic.Communication.Enumerations;

namespace MahjongTaleClient.Onboarding
{
  public class CollectingTilesOnboardingSequenceElement : OverlayOnboardingSequenceElement
  {
    private IEnumerable<Entity> _fetchedElements;
    private bool _alreadyFetched;

    public CollectingTilesOnboardingSequenceElement()
      : base(OverlayOnboardingTrigger.CollectingTiles, null)
    {
    }

    public override void Play()
    {
      FetchElements();
      if (_fetchedElements == null)
      {
        ReportPlaybackFinished();
        return;
      }

      var onboardingBehaviour = OnboardingObject.AddComponent<TileOverlayOnboardingBehaviour>();

      onboardingBehaviour.Prepare(GetTranslatedOnboardingContent(), _fetchedElements.ToArray());
      onboardingBehaviour.OnCompleteAction += ReportPlaybackFinished;
    }

    private void FetchElements()
    {
      if (_alreadyFetched)
        return;

      // find a pair of interactive tiles
      _fetchedElements = Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.Tile, SceneMatcher.Interactive)).GetEntities()
        .GroupBy(e => e.tile.Type)
        .FirstOrDefault(g => g.Count() >= 2)
        ?.Take(2).ToArray();

      // Set even when no pair was found, so a later Play does not search again and keeps skipping.
      _alreadyFetched = true;
    }

    protected override string GetIdsForOnboarding()
    {
      return OnboardingTriggerNames.OverlayPatterns[_trigger];
    }
  }
}
