/*
 * Plays a sequence of dialog lines given as translation keys. Each tap on the dim overlay moves to
 * the next part, which is shown in one of the content panels. The avatar comes from an optional
 * key made of the part key plus "_CHARACTER". Prepare must supply the sequence before Start shows
 * the first part. The window closes after the last part, or at the first key that has no
 * translation.
 */
using System.Collections;
using Mahjong.Client;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using UnityEngine;

namespace MahjongTaleClient.Onboarding
{
	public class DialogOnboardingBehaviour : OnboardingBehaviour
	{
		private int _currentPart;
		private string _currentTextPattern;
		private string[] _onboardingIdsSequence;

		public void Prepare(string[] onboardingIdsSequence)
		{
			_onboardingIdsSequence = onboardingIdsSequence;
		}

		protected override void Awake()
		{
			base.Awake();

			// Each tap on the dim overlay starts one request for the next part.
			windowStructure.OverlayDimButton.onClick.AddListener(PlayNextPart);
		}

		protected override IEnumerator Start()
		{
			yield return base.Start();
			SwitchTapToContinueObjects(true);
			PlayNextPart();
		}

		public void PlayNextPart()
		{
			Pools.persistent.coroutineRunner.runner.StartCoroutineProxy(PlayNextPartCoroutine());
		}

		private IEnumerator PlayNextPartCoroutine()
		{
			// A request waits until no content panel is tweening, so it does not start a new
			// transition over one that is still running.
			yield return new WaitUntil(() => !IsPlayingAnimation());
			if (_isDestroying)
			{
				yield break;
			}

			// With three keys, the fourth request finds _currentPart equal to 3 and plays the
			// closing animation instead of showing text.
			if (_currentPart >= _onboardingIdsSequence.Length)
			{
				yield return PlayClosingAnimation();
				yield break;
			}

			var currentPartKey = _onboardingIdsSequence[_currentPart];
			var translations = Pools.persistent.translatedTexts.texts;
			if (translations.ContainsKey(currentPartKey))
			{
				SendAnalyticsEvent(currentPartKey);

				var text = translations[currentPartKey];
				var avatar = DEFAULT_AVATAR;
				var characterKey = currentPartKey + "_CHARACTER";
				if (translations.ContainsKey(characterKey))
				{
					try
					{
						var characterText = translations[characterKey];
						// The character text is matched to a DialogAvatar name, ignoring case. An
						// unknown name throws, the exception is swallowed, and DEFAULT_AVATAR
						// stays.
						avatar = (DialogAvatar)System.Enum.Parse(typeof(DialogAvatar), characterText, true);
					}
					catch (System.Exception) { }
				}

				var windows = windowStructure.Contents;
				// On the first part, or when the avatar changes, the visible panel slides out and
				// the next panel slides in with the new avatar and text. ResetWindow leaves the
				// index at 1, so with two panels the first part shows in panel 0. If the avatar
				// stays the same, only the text cross-fades in the visible panel.
				if (avatar != _currentAvatar || _currentPart == 0)
				{
					windows[_currentWindowId].MoveToInactive(_windowTransitionAnimationTime, false);

					_currentWindowId = (_currentWindowId + 1) % windows.Length;
					SetNewAvatar(avatar);

					windows[_currentWindowId].SetText(text);
					windows[_currentWindowId].MoveToActive(_windowTransitionAnimationTime, true);
				}
				else
				{
					windows[_currentWindowId].SwitchText(_windowTransitionAnimationTime, text);
				}
			}
			else
			{
				yield return PlayClosingAnimation();
			}

			_currentPart++;
		}
	}
}
