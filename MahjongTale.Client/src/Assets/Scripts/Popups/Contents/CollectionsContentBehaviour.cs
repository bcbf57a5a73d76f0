/*
 * Content for the collections window. Prepare binds the window's title field to a
 * collections-title entity in the scene pool, creates a current tile background if the persistent
 * pool has none, and queues the opening of the tile-background tab. It then flags the window
 * entity.
 */
using Entitas;
using Mahjong.Client;
using MahjongTaleLogic.Communication.Enumerations;
using UnityEngine;
using UnityScripts.Extensions;

namespace MahjongTaleClient.UnityScripts.Popups.Contents
{
	public class CollectionsContentBehaviour : MonoBehaviour, IWindowContent
	{
		private Entity _contentEntity;
		
		public void Prepare(IWindowBuilder builder)
		{
			PrepareCollectionsTitleEntity(builder);
			TryInitializeCurrentTileBackground();
			InitializeWindow();
			builder.WindowEntity.IsCollectionsWindow(true);
		}

		private void PrepareCollectionsTitleEntity(IWindowBuilder builder)
		{
			// Only one collections-title entity is kept: an existing one gets its text field
			// replaced, otherwise a new one is created. OnDestroy removes whichever entity ended
			// up stored in this field.
			if (Pools.scene.isCollectionsTitle)
			{
				_contentEntity = Pools.scene.collectionsTitleEntity.ReplaceInterfaceText(builder.TitleField);
			}
			else
			{
				_contentEntity = Pools.scene.CreateEntity()
					.IsCollectionsTitle(true)
					.AddInterfaceText(builder.TitleField);
			}
		}
		
		private void TryInitializeCurrentTileBackground()
		{
			var currentTileBackgroundEntity = Pools.persistent.GetGroup(PersistentMatcher.CurrentTileBackground).GetSingleEntity();
			if(currentTileBackgroundEntity == null)
				ClientInventoryUtility.InitializeCurrentTileBackground();
		}

		private void InitializeWindow()
		{
			// Creates an entity carrying a tab-opening request, so the initial tab is always
			// TileBackground.
			Pools.scene.CreateEntity().AddCollectionsTabOpening(GachaItemType.TileBackground);
		}

		private void OnDestroy()
		{
			Pools.scene.SafeDestroyEntity(_contentEntity);
		}
	}
}
