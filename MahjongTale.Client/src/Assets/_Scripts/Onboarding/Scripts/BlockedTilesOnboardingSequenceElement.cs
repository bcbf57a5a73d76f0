/*
 * Shows the player a tile that cannot be picked because other tiles block it. FetchElements takes
 * the highest non-interactive tile, an interactive tile of the same type and two of its blocking
 * tiles. Play highlights them in a blocked-tiles overlay. If no usable blocking pair or partner is
 * found, Play reports finished at once and nothing is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Client;
using Mahjong.Shared;

namespace MahjongTaleClient.Onboarding
{
  public class BlockedTilesOnboardingSequenceElement : OverlayOnboardingSequenceElement
  {
    private IEnumerable<Entity> _blockingTiles;
    private IEnumerable<Entity> _blockedTiles;
    private bool _alreadyFetched;

    public BlockedTilesOnboardingSequenceElement()
      : base(OverlayOnboardingTrigger.PairingBlockedTiles, null)
    {
    }

    public override void Play()
    {
      FetchElements();
      // Covers both ways the search can fail: there is no matching pair of blocking tiles, or
      // there is no interactive partner for the blocked tile.
      if (_blockingTiles == null || _blockedTiles.Contains(null))
      {
        ReportPlaybackFinished();
        return;
      }

      var onboardingBehaviour = OnboardingObject.AddComponent<BlockedTilesOverlayOnboardingBehaviour>();

      onboardingBehaviour.Prepare(GetTranslatedOnboardingContent(), _blockingTiles, _blockedTiles);
      onboardingBehaviour.OnCompleteAction += ReportPlaybackFinished;
    }

    private void FetchElements()
    {
      if (_alreadyFetched)
        return;

      // Ordering by z descending means the tile found is a non-interactive one on the highest
      // layer that has any.
      var notInteractiveTopLayerTile = Pools.scene.GetGroup(SceneMatcher.Tile).GetEntities()
        .OrderByDescending(e => e.position.z)
        .FirstOrDefault(e => !e.isInteractive);

      // Returning here leaves _alreadyFetched false, so the next Play searches again.
      if (notInteractiveTopLayerTile == null)
        return;

      var interactiveTileWithSameType = Pools.scene.GetEntities(Matcher.AllOf(SceneMatcher.Tile, SceneMatcher.Interactive))
        .FirstOrDefault(e => e.tile.Type == notInteractiveTopLayerTile.tile.Type);

      var blockingTiles = BoardUtility.GetBlockingTilesEntities(notInteractiveTopLayerTile);

      // Keeps the first two blocking tiles, and only when they share one type. For example,
      // blockers A, A, B keep A, A, while A, B sets null and the element is skipped. With fewer
      // than two blockers, _blockingTiles stays null.
      if (blockingTiles.Count() >= 2)
      {
        _blockingTiles = blockingTiles.Take(2);
        if (_blockingTiles.Select(e => e.tile.Type).Distinct().Count() != 1)
          _blockingTiles = null;
      }
      _blockedTiles = new[] { notInteractiveTopLayerTile, interactiveTileWithSameType };
      _alreadyFetched = true;
    }

    protected override string GetIdsForOnboarding()
    {
      return OnboardingTriggerNames.OverlayPatterns[_trigger];
    }
  }
}
