/*
 * Runs an onboarding step about blocked tiles. First the blocking tiles get pointers and a hint
 * animation. When any tile then gains Collected, the blocked tiles are hinted and given pointers,
 * and the handler unsubscribes. Prepare must run first, because the handler and the foreground
 * coroutine read the two stored lists.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Mahjong.Client;
using MahjongTaleClient.SharedScripts.Enums;
using SharedScripts.Utilities;
using UnityEngine;

namespace MahjongTaleClient.Onboarding
{
	public class BlockedTilesOverlayOnboardingBehaviour : TileOverlayOnboardingBehaviour
	{
		private IEnumerable<Entity> _blockedTiles;
		private IEnumerable<Entity> _blockingTiles;

		public void Prepare(string onBoardingText, IEnumerable<Entity> blockingTiles, IEnumerable<Entity> blockedTiles)
		{
			_blockingTiles = blockingTiles;
			_blockedTiles = blockedTiles;
			// The base receives both lists joined into one array. ShouldDisplayPointerOnPrepare
			// then limits the first pointers to interactive blocking tiles.
			base.Prepare(onBoardingText, blockingTiles.Concat(blockedTiles).ToArray());

			// The handler removes itself after its first call. OnDestroy removes it too, for the
			// case where no tile was ever collected.
			Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.Tile, SceneMatcher.Collected)).OnEntityAdded += OnTilesCollected;
		}

		/// <summary>
		/// This runs for any tile entity that gains Collected, not only for the tiles passed to
		/// Prepare.
		/// </summary>
		private void OnTilesCollected(Group group, Entity entity, int index, IComponent component)
		{
			HintEntities(_blockedTiles);

			foreach (var blockedTile in _blockedTiles)
			{
				OnboardingPointersUtility.PutPointerOverGameObject(blockedTile, windowStructure);
			}

			Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.Tile, SceneMatcher.Collected)).OnEntityAdded -= OnTilesCollected;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			Pools.scene.GetGroup(Matcher.AllOf(SceneMatcher.Tile, SceneMatcher.Collected)).OnEntityAdded -= OnTilesCollected;
		}

		private void HintEntities(IEnumerable<Entity> entities)
		{
			foreach (var entity in entities)
			{
				entity.PlayTriggeredAnimation(AnimationTriggerType.Hint);
			}
		}

		protected override bool ShouldDisplayPointerOnPrepare(Entity tileEntity)
		{
			return tileEntity.isInteractive && _blockingTiles.Contains(tileEntity);
		}

		protected override IEnumerator MoveTilesToForeground()
		{
			// The blocking tiles are hinted only after the base coroutine has finished moving the
			// tiles forward.
			yield return base.MoveTilesToForeground();
			HintEntities(_blockingTiles);
		}
	}
}
