/*
 * Runs an onboarding step that spotlights one UI button. Prepare aligns the overlay cameras with
 * the board camera, shows the text, locks tile matching and starts a coroutine that lifts the
 * button into the overlay window. The first click on the button starts the closing animation, puts
 * the button back under its old parent, removes the pointer and unlocks tiles one second later.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Mahjong.Client;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace MahjongTaleClient.Onboarding
{
	public class ButtonOverlayOnboardingBehaviour : OnboardingBehaviour
	{
		/// <summary>
		/// This holds the parent the button had before it was lifted into the overlay;
		/// MoveButtonsBackToDefault restores it.
		/// </summary>
		private Transform _originalParent;
		private Entitas.Entity _buttonEntity;
		private Button _buttonComponent;
		private GameObject _buttonPlaceHolder;

		public void Prepare(string onBoardingText, Entitas.Entity buttonEntity)
		{
			SetupCameras();

			// NOTE Add onClick to onboarded button
			// and remove itself if button is clickable
			_buttonEntity = buttonEntity;
			_buttonComponent = _buttonEntity.view.gameObject.GetComponent<Button>();
			// OnOnboardedButtonClicked removes this listener again, so the step reacts to a single
			// click.
			_buttonComponent.onClick.AddListener(OnOnboardedButtonClicked);

			windowStructure.Contents.First().SetText(onBoardingText);
			windowStructure.Contents.First().MoveToActive(_windowTransitionAnimationTime, true);
			Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(MoveButtonsToForeground());
			TilesMatchingUtility.SetTilesLock(true);
		}

		public IEnumerator MoveButtonsToForeground()
		{
			// Nothing is moved while InputUtility reports that the starting animation is playing.
			yield return new WaitWhile(InputUtility.IsPlayingStartingAnimation);

			// NOTE Move button to a window on foreground
			_originalParent = _buttonComponent.transform.parent;
			// An empty object with the button's local position and size keeps the button's slot in
			// the original parent while the button sits in the overlay. It is destroyed when the
			// button goes back.
			_buttonPlaceHolder = new GameObject("placeHolder");
			_buttonPlaceHolder.transform.SetParent(_originalParent);
			_buttonPlaceHolder.transform.localPosition = _buttonComponent.transform.localPosition;
			_buttonPlaceHolder.AddComponent<RectTransform>().sizeDelta = _buttonComponent.GetComponent<RectTransform>().sizeDelta;
			// Passing true keeps the button's world position, so it stays in the same place on
			// screen under its new parent.
			_buttonComponent.transform.SetParent(windowStructure.WindowContainer.transform, true);
			var pointer = global::SharedScripts.Utilities.OnboardingPointersUtility.PutPointerOverGameObject(_buttonEntity, windowStructure);
			// The pointer is turned 180 degrees about Z, which flips it from the way
			// PutPointerOverGameObject placed it.
			pointer.transform.Rotate(0, 0, 180);
		}

		public void MoveButtonsBackToDefault()
		{
			Destroy(_buttonPlaceHolder);
			_buttonComponent.transform.SetParent(_originalParent);

			global::SharedScripts.Utilities.OnboardingPointersUtility.RemovePointerFromGameObject(_buttonEntity);
		}

		private IEnumerator Hide()
		{
			yield return PlayClosingAnimation();
		}

		private void SetupCameras()
		{
			CopyBoardCameraSetup(windowStructure.OverlayCamera);
			CopyBoardCameraSetup(windowStructure.ForegroundCamera);
		}

		/// <summary>
		/// Only the position and orthographic size of the single board camera are copied. This
		/// lines the overlay and foreground views up with the board.
		/// </summary>
		private void CopyBoardCameraSetup(Camera cameraToSetup)
		{
			var boardCameraEntity = Pools.scene.GetGroup(SceneMatcher.BoardCamera).GetSingleEntity();
			var boardCamera = boardCameraEntity.boardCamera.camera;
			cameraToSetup.transform.position = boardCamera.transform.position;
			cameraToSetup.orthographicSize = boardCamera.orthographicSize;
		}

		private void OnOnboardedButtonClicked()
		{
			Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(Hide());
			_buttonComponent.onClick.RemoveListener(OnOnboardedButtonClicked);
			MoveButtonsBackToDefault();
			// The unlock is a DOTween delayed call that runs once, one second after the click,
			// whatever the length of the closing animation.
			DOVirtual.DelayedCall(1f, () =>
			{
				TilesMatchingUtility.SetTilesLock(false);
			});
		}
	}
}
