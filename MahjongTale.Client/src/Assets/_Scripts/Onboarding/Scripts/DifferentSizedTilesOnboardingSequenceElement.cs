/*
 * Highlights an interactive tile that differs from the default size, together with another
 * interactive tile of the same type. FetchElements goes through the custom-sized interactive tiles
 * in order and stops at the first one that has a partner. Play skips the overlay when none is
 * found.
 */
using System.Linq;
using Entitas;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Client;
using UnityScripts.Onboarding.OnboardingBehaviours;

namespace MahjongTaleClient.Onboarding
{
  public class DifferentSizedTilesOnboardingSequenceElement : OverlayOnboardingSequenceElement
  {
    private Entity _interactiveCustomSizedTileEntity;
    private Entity _pairEntity;
    private bool _alreadyFetched;

    public DifferentSizedTilesOnboardingSequenceElement()
      : base(OverlayOnboardingTrigger.CollectingTilesOfDifferentSizes, null)
    {
    }

    public override void Play()
    {
      FetchElements();
      if (_pairEntity == null)
      {
        ReportPlaybackFinished();
        return;
      }

      var onboardingBehaviour = OnboardingObject.AddComponent<TileOverlayOnboardingBehaviour>();

      onboardingBehaviour.Prepare(GetTranslatedOnboardingContent(), _interactiveCustomSizedTileEntity, _pairEntity);
      onboardingBehaviour.OnCompleteAction += ReportPlaybackFinished;
    }

    private void FetchElements()
    {
      if (_alreadyFetched)
        return;
      // Marked as fetched before searching, so a search that finds nothing is not repeated on a
      // later Play.
      _alreadyFetched = true;

      var interactiveTileEntities = Pools.scene.GetEntities(Matcher.AllOf(SceneMatcher.Tile, SceneMatcher.Interactive));

      // A tile counts as custom-sized when either its width or its height differs from the
      // default.
      var sizedTilesEntities = interactiveTileEntities.Where(e => e.tile.sizeX != (int)TileDefinitionUtility.DefaultTileSize.x
        || e.tile.sizeY != (int)TileDefinitionUtility.DefaultTileSize.y);

      foreach (var interactiveCustomSizedTile in sizedTilesEntities)
      {
        // The partner can be custom-sized as well; only identity and type are compared.
        var pairEntity = interactiveTileEntities.FirstOrDefault(
          e => e != interactiveCustomSizedTile && e.tile.Type == interactiveCustomSizedTile.tile.Type);
        if (pairEntity == null)
          continue;

        _interactiveCustomSizedTileEntity = interactiveCustomSizedTile;
        _pairEntity = pairEntity;
        return;
      }
    }

    protected override string GetIdsForOnboarding()
    {
      return OnboardingTriggerNames.OverlayPatterns[_trigger];
    }
  }
}
