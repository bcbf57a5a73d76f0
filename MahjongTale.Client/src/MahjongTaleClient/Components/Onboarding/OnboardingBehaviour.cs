/*
 * Base class for onboarding overlays that act as windows. Awake finds the
 * OnboardingWindowStructure, creates a scene entity flagged as an open window and shows the
 * container. Start locks tile matching, hides the tap-to-continue labels and snaps every content
 * panel to its inactive spot. Subclasses fill the panels and finish with PlayClosingAnimation,
 * which unlocks tiles, slides the panels out, then clears the window flag, invokes
 * OnCompleteAction and destroys the GameObject. OnDestroy removes the window entity.
 */
using System.Collections;
using DG.Tweening;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using UnityEngine;
using UnityScripts.Extensions;

namespace MahjongTaleClient.Onboarding
{
	public abstract class OnboardingBehaviour : MonoBehaviour, IWindow, IDestroyable
	{
		public OnboardingWindowStructure windowStructure;

		protected float _windowTransitionAnimationTime = .5f;

		/// <summary>
		/// This is the index in windowStructure.Contents of the panel currently shown.
		/// </summary>
		protected int _currentWindowId;
		protected DialogAvatar _currentAvatar;
		/// <summary>
		/// This is set once destruction starts. DestroyElement then ignores further calls, and
		/// IsPlayingAnimation returns false so that waiting coroutines resume and can check it.
		/// </summary>
		protected bool _isDestroying;
		protected const DialogAvatar DEFAULT_AVATAR = DialogAvatar.fox_0;

		public System.Action OnCompleteAction { get; set; }

		public GameObject WindowContainer { get { return windowStructure.WindowContainer; } }

		public Entity WindowEntity { get; set; }

		public bool IsOpened { get { return WindowEntity.isOpenedWindow; } }

		protected virtual void Awake()
		{
			windowStructure = GetComponent<OnboardingWindowStructure>();
			WindowEntity = Pools.scene.CreateEntity();

			OpenWindow();
		}

		protected virtual IEnumerator Start()
		{
			TilesMatchingUtility.SetTilesLock(true);
			SwitchTapToContinueObjects(false);
			ResetWindow();
			yield break;
		}

		public void OpenWindow()
		{
			WindowEntity.IsOpenedWindow(true);
			windowStructure.WindowContainer.SetActive(true);
		}

		protected void ResetWindow()
		{
			// Starting at 1 means the first switch computes (1 + 1) % 2 and lands on panel 0 when
			// there are two panels.
			_currentWindowId = 1;
			// Passing true moves the panels with zero duration, so they jump to their inactive
			// spot.
			SetToStartingDirection(true);
		}

		public static void SendAnalyticsEvent(string onboardingName)
		{
			var parameters = new AnalyticsParameters();
			parameters.Add("Step", onboardingName);
			Pools.persistent.CreateEntity().AddAnalyticsEvent(EventName.tutorial, EventCategory.tutorial, parameters);
		}

		protected void SetNewAvatar(DialogAvatar avatarType)
		{
			_currentAvatar = avatarType;
			var prefabs = PrefabsUtility.GetPrefabs();
			var avatar = prefabs.DialogAvatars[avatarType];
			// The avatar goes onto the panel at _currentWindowId, so callers must update that
			// index first.
			windowStructure.Contents[_currentWindowId].AvatarImage.sprite = avatar;
		}

		protected bool IsPlayingAnimation()
		{
			if(_isDestroying)
			{
				return false;
			}

			foreach (var content in windowStructure.Contents)
			{
				// IsTweening on the GameObject works because DialogOnboardingContent makes each
				// panel's GameObject the target of its tweens.
				if(DOTween.IsTweening(content.gameObject))
				{
					return true;
				}
			}
			return false;
		}

		protected IEnumerator PlayClosingAnimation()
		{
			TilesMatchingUtility.SetTilesLock(false);

			SetToStartingDirection(false);

			// Waiting one transition time lets the panels finish sliding out before the window is
			// closed and destroyed.
			yield return new WaitForSeconds(_windowTransitionAnimationTime);
			CloseWindow();
		}

		public void CloseWindow()
		{
			WindowEntity.IsOpenedWindow(false);
			OnCompleteAction.SafeInvoke();
			DestroyElement();
		}

		protected virtual void OnDestroy()
		{
			Pools.scene.SafeDestroyEntity(WindowEntity);
		}

		protected void SwitchTapToContinueObjects(bool enabled)
		{
			foreach (var windowContent in windowStructure.Contents)
			{
				windowContent.ToContinueContent.SetActive(enabled);
			}
		}

		private void SetToStartingDirection(bool isForce)
		{
			foreach (var windowContent in windowStructure.Contents)
			{
				windowContent.MoveToInactive(isForce ? 0 : _windowTransitionAnimationTime, true);
			}
		}

		public void DestroyElement()
		{
			if (_isDestroying)
			{
				return;
			}

			_isDestroying = true;
			Destroy(gameObject);
		}

		public void SetContentsHeight(float y)
		{
			foreach(var windowContent in windowStructure.Contents)
			{
				var rect = windowContent.GetComponent<RectTransform>();
				// Only the y of each panel's anchored position changes; x is kept.
				rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, y);
			}
		}
	}
}
