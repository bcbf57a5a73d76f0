/*
 * Runs an onboarding step that highlights any UI element. Prepare aligns the overlay cameras with
 * the board camera, shows the text, locks tiles and starts a coroutine that moves the element into
 * the overlay window and pulses its scale without end. A tap on the dim overlay, wired in Start,
 * returns the element to its old parent at scale one, kills its tweens and plays the closing
 * animation.
 */
using System.Collections;
using System.Linq;
using DG.Tweening;
using Mahjong.Client;
using MahjongTaleClient.Onboarding;
using UnityEngine;

namespace UnityScripts.Onboarding.OnboardingBehaviours
{
	public class GameplayUiElementOnboarding : OnboardingBehaviour
	{
		private Transform _parent;
		private GameObject _highlightedObject;

		public void Prepare(GameObject elementToHighlight, string onBoardingText)
		{
			_highlightedObject = elementToHighlight;
			// The parent is recorded before the element is moved, so Hide can put it back.
			_parent = _highlightedObject.transform.parent;

			SetupCameras();

			windowStructure.Contents.First().MoveToActive(_windowTransitionAnimationTime, true);
			windowStructure.Contents.First().SetText(onBoardingText);

			TilesMatchingUtility.SetTilesLock(true);

			Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(MoveElementsToForeground());
		}

		protected override IEnumerator Start()
		{
			yield return base.Start();

			SwitchTapToContinueObjects(true);

			windowStructure.OverlayDimButton.onClick.AddListener(Hide);
		}

		private void Hide()
		{
			_highlightedObject.transform.SetParent(_parent);
			// Scale is set back to one because the pulse can be cut off at any size.
			_highlightedObject.transform.localScale = Vector3.one;
			// The pulse sequence has the element as its target, so this kill stops it.
			DOTween.Kill(_highlightedObject);

			Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(PlayClosingAnimation(), true); //do not stop after game restart
		}
	
		private IEnumerator MoveElementsToForeground()
		{
			yield return new WaitWhile(InputUtility.IsPlayingStartingAnimation);
			// The world position is saved and set again after the parent change, so the element
			// stays in the same place on screen.
			var startPos = _highlightedObject.transform.position; 
			_highlightedObject.transform.SetParent(windowStructure.WindowContainer.transform, true);
			_highlightedObject.transform.position = startPos;

			var startingScale = _highlightedObject.transform.localScale;
			var seq = DOTween.Sequence();
			// The element grows to 1.2 times its scale over 0.5 s, then shrinks back over 1 s; a
			// loop count of -1 repeats this until it is killed.
			seq.Append(_highlightedObject.transform.DOScale(startingScale * 1.2f, 0.5f))
				.Append(_highlightedObject.transform.DOScale(startingScale, 1)).SetLoops(-1)
				.SetTarget(_highlightedObject);
			seq.Play();
		}

		private void SetupCameras()
		{
			SetBoardCameraSetup(windowStructure.OverlayCamera);
			SetBoardCameraSetup(windowStructure.ForegroundCamera);
		}

		/// <summary>
		/// Copies only the board camera's position and orthographic size.
		/// </summary>
		private void SetBoardCameraSetup(Camera cameraToSetup)
		{
			var boardCameraEntity = Pools.scene.GetGroup(SceneMatcher.BoardCamera).GetSingleEntity();
			var boardCamera = boardCameraEntity.boardCamera.camera;
			cameraToSetup.transform.position = boardCamera.transform.position;
			cameraToSetup.orthographicSize = boardCamera.orthographicSize;
		}
	}
}
