/*
 * Runs a tile overlay. Prepare stores the tiles, aligns three overlay cameras with the board
 * camera and shows the text. It also starts a coroutine that lifts the tiles onto the foreground
 * layer and begins listening for collected tiles. Each collection removes that tile's pointer, and
 * once every highlighted tile is collected, the tile lock is released, the listener removed and
 * the closing animation played. OnDestroy removes the listener as well.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using SharedScripts.Utilities;
using UnityEngine;

namespace MahjongTaleClient.Onboarding
{
  public class TileOverlayOnboardingBehaviour : OnboardingBehaviour
  {
    private Entity[] _tilesToHighlight;

    public void Prepare(string onBoardingText, params Entity[] tilesToHighlight)
    {
      _tilesToHighlight = tilesToHighlight;
      SetupCameras();
      windowStructure.Contents.First().SetText(onBoardingText);
      windowStructure.Contents.First().MoveToActive(_windowTransitionAnimationTime, true);

      Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(MoveTilesToForeground());

      Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.Tile, SceneMatcher.Collected)).OnEntityAdded += OnTilesCollected;
      SetContentsHeight(DialogOnboardingContent.DialogContentTopPositionY);
    }

    private void SetupCameras()
    {
      CopyBoardCameraSetup(windowStructure.OverlayCamera);
      CopyBoardCameraSetup(windowStructure.ForegroundCamera);
      CopyBoardCameraSetup(windowStructure.UiOverlayCamera);
    }

    /// <summary>
    /// Copying the board camera's position and orthographic size makes tiles drawn by the overlay
    /// cameras line up with their place on the board.
    /// </summary>
    private void CopyBoardCameraSetup(Camera cameraToSetup)
    {
      var boardCamera = Pools.scene.GetGroup(SceneMatcher.BoardCamera).GetSingleEntity().boardCamera.camera;
      cameraToSetup.transform.position = boardCamera.transform.position;
      cameraToSetup.orthographicSize = boardCamera.orthographicSize;
    }

    private void OnTilesCollected(Group group, Entity entity, int index, IComponent component)
    {
      // The handler fires for any collected tile, not only highlighted ones, so it checks the
      // whole highlighted set each time.
      if (_tilesToHighlight.All(e => e.isCollected))
      {
        TilesMatchingUtility.SetTilesLock(false);
        Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.Tile, SceneMatcher.Collected)).OnEntityAdded -= OnTilesCollected;
        Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(Hide());
      }

      // Runs for every collected tile, including the last one that completes the set.
      OnboardingPointersUtility.RemovePointerFromGameObject(entity);
    }

    protected override void OnDestroy()
    {
      base.OnDestroy();
      Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.Tile, SceneMatcher.Collected)).OnEntityAdded -= OnTilesCollected;
    }

    private IEnumerator Hide()
    {
      yield return PlayClosingAnimation();
    }

    protected virtual IEnumerator MoveTilesToForeground()
    {
      // Waits half a second and then until the board's starting animation ends before the tiles
      // move.
      yield return new WaitForSeconds(0.5f);
      yield return new WaitWhile(InputUtility.IsPlayingStartingAnimation);

      foreach (var tile in _tilesToHighlight)
      {
        tile.view.gameObject.transform.SetLayerWithChildren(LayerMask.NameToLayer("OverlayForeground"));
        // Unlocks each highlighted tile so it can be picked while the overlay is shown.
        tile.IsLocked(false);

        if (ShouldDisplayPointerOnPrepare(tile))
        {
          OnboardingPointersUtility.PutPointerOverGameObject(tile, windowStructure);
        }
      }
    }

    /// <summary>
    /// Subclasses can override this to choose which tiles get a pointer; by default, interactive
    /// ones do.
    /// </summary>
    protected virtual bool ShouldDisplayPointerOnPrepare(Entity tileEntity)
    {
      return tileEntity.isInteractive;
    }
  }
}
