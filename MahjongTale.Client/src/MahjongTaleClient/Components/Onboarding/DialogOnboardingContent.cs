/*
 * Drives one dialog panel. The panel slides along x between its recorded starting position and
 * local x 0, and shows text together with a tap-to-continue label. Every tween uses the panel's
 * GameObject as its target, which is how OnboardingBehaviour.IsPlayingAnimation tells whether a
 * transition is still running.
 */
using Mahjong.Client;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using System;

namespace MahjongTaleClient.Onboarding
{
	[System.Serializable]
	public class DialogOnboardingContent : MonoBehaviour
	{
		public static float DialogContentTopPositionY = 350;
		public static float DialogContentBottomPositionY = -640 + 230;

		private Vector3 _startingPosition;

		[SerializeField]
		public Image AvatarImage;

		[SerializeField]
		private Text TextContent;

		[SerializeField]
		public GameObject ToContinueContent;

		private void Start()
		{
			// MoveToInactive slides back to this world x recorded in Start, while MoveToActive
			// slides to local x 0.
			_startingPosition = transform.position;
		}

		public void MoveToInactive(float animationTime, bool shouldPlaySound)
		{
			gameObject.GetComponent<RectTransform>()
				.DOMoveX(_startingPosition.x, animationTime)
				.SetEase(Ease.InOutCirc)
				.SetTarget(gameObject);
			// The tap-to-continue label is hidden as soon as the slide-out starts.
			ToContinueContent.SetActive(false);

			if(shouldPlaySound)
			{
				PlayOpeningSound();
			}
		}

		public void MoveToActive(float animationTime, bool shouldPlaySound)
		{
			gameObject.GetComponent<RectTransform>()
				.DOLocalMoveX(0, animationTime)
				.SetEase(Ease.InOutCirc)
				.SetTarget(gameObject);
			ShowTapToContinueLabel();

			if (shouldPlaySound)
			{
				PlayOpeningSound();
			}
		}

		public void SetText(string text)
		{
			TextContent.text = text;
			ShowTapToContinueLabel();
		}

		public void SwitchText(float animationTime, string text)
		{
			// With an animation time of 0.5 s, the text fades out over 0.25 s, the new text is set
			// when that fade ends, and it then fades in over 0.25 s.
			var halfTime = animationTime / 2f;
			var sequence = DOTween.Sequence();
			sequence.Append(TextContent.DOFade(0, halfTime).OnComplete(() =>
			{
				SetText(text);
			}));
			sequence.Append(TextContent.DOFade(1, halfTime));
			sequence.SetTarget(gameObject);
			// The tap-to-continue label is shown at once, before the fade finishes.
			ShowTapToContinueLabel();
		}

		private void ShowTapToContinueLabel()
		{
			ToContinueContent.SetActive(true);
		}

		private void PlayOpeningSound()
		{
			var sounds = Pools.persistent.sounds;
			SoundsUtility.PlaySound(sounds.OnboardingOpening);
		}
	}
}
