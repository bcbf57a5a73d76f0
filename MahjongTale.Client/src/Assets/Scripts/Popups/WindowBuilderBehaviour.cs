/*
 * Builds one window from an entity in a fixed order: title from the translation key, sprites of
 * the window type, close button when flagged, extra components copied onto the entity, the window
 * registered on the entity, then content instantiated and prepared before the window opens.
 * OpenWindow and CloseWindow keep the entity's opened flag and the object's active state in step.
 * Destroying the object also destroys the window entity.
 */
using Entitas;
using Mahjong.Shared;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Client
{
	/// <summary>
	/// The window that <see cref="MahjongTaleClient.SharedScripts.Systems.UserInterface.WindowBuildingSystem"/> builds from
	/// prefabs.WindowBuilder for an entity flagged WindowCreating: its title, the layout of its window type, its content
	/// and, when the entity asks for one, a close button.
	/// </summary>
	public class WindowBuilderBehaviour : MonoBehaviour, IWindowBuilder, IWindow, IDestroyable
	{
		[SerializeField] private Text _titleField;
		[SerializeField] private Transform _contentParent;
		[SerializeField] private Image _background;
		[SerializeField] private Image _shadow;
		[SerializeField] private Image _header;
		[SerializeField] private Button _closeButton;

		public Entity WindowEntity { get; set; }

		public Text TitleField { get { return _titleField; } }

		public void Build(Entity entity)
		{
			WindowEntity = entity;
			var prefabs = Pools.persistent.prefabs;

			var title = IdsUtility.GetTextFromIds(entity.translationKey.value);
			// The translated title doubles as a format string: with parameters, {0}, {1} and so on
			// take their values; without them the text is used as is.
			_titleField.text = entity.hasParameters ? string.Format(title, entity.parameters.values) : title;

			PrefabsComponent.WindowLayoutElements layout;
			// Window types with no layout entry keep the prefab's own sprites.
			if (entity.hasWindowType && prefabs.windowsElements.TryGetValue(entity.windowType.type, out layout))
			{
				_background.sprite = layout.background;
				_shadow.sprite = layout.shadow;
				_header.sprite = layout.header;
			}

			_closeButton.gameObject.SetActive(entity.isCloseButton);
			// The listener is added even when the button is hidden; clicking clears the opened
			// flag before the destroy, whose OnDestroy then removes the entity.
			_closeButton.onClick.AddListener(() =>
			{
				CloseWindow();
				DestroyElement();
			});

			if (entity.hasAdditionalComponents)
			{
				foreach (var additionalComponent in entity.additionalComponents.components)
				{
					// Each pair is a component index and the component instance, added to the
					// window entity unchanged.
					entity.AddComponent(additionalComponent.Item1, additionalComponent.Item2);
				}
			}

			entity.AddWindow(this);
			if (entity.hasWindowContent)
			{
				var content = Instantiate(prefabs.windowContent[entity.windowContent.type], _contentParent);
				content.GetComponent<IWindowContent>().Prepare(this);
			}

			OpenWindow();
		}

		public void OpenWindow()
		{
			WindowEntity.IsOpenedWindow(true);
			gameObject.SetActive(true);
		}

		public void CloseWindow()
		{
			WindowEntity.IsOpenedWindow(false);
			gameObject.SetActive(false);
		}

		public void DestroyElement()
		{
			Destroy(gameObject);
		}

		private void OnDestroy()
		{
			// Runs on any destruction of the object, so the window entity never outlives its
			// window.
			Pools.scene.SafeDestroyEntity(WindowEntity);
		}
	}
}
