// Stand-in for DOTween's public entry points the client calls (DOTween, DOVirtual, the shortcut, UI-module, play and
// settings extensions): a small working replacement written from the client's calls.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {

	public static class DOTween {

		public static Sequence Sequence() {
			return new Sequence();
		}

		// Kills the playing tweens and sequences that have this target; complete first sends finite ones to their end.
		public static int Kill(object targetOrId, bool complete = false) {
			var killed = 0;
			foreach (var tween in TweenManager.Playing()) {
				if (Equals(tween.target, targetOrId)) {
					if (complete && tween.loops >= 0) {
						tween.Advance(float.MaxValue);
					}
					TweenManager.Kill(tween);
					killed++;
				}
			}
			return killed;
		}

		public static int KillAll() {
			var playing = TweenManager.Playing();
			foreach (var tween in playing) {
				TweenManager.Kill(tween);
			}
			return playing.Length;
		}

		/// <summary>
		/// alsoCheckIfIsPlaying is ignored here, and every active tween on the target counts; in
		/// DOTween, passing true leaves paused tweens out.
		/// </summary>
		public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false) {
			foreach (var tween in TweenManager.Playing()) {
				if (Equals(tween.target, targetOrId)) {
					return true;
				}
			}
			return false;
		}
	}

	public static class DOVirtual {

		public static Tween DelayedCall(float delayInSeconds, TweenCallback callback, bool ignoreTimeScale = true) {
			var sequence = new Sequence().AppendInterval(delayInSeconds).AppendCallback(callback);
			sequence.ignoreTimeScale = ignoreTimeScale;
			return sequence;
		}
	}

	public static class ShortcutExtensions {

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) {
			return new Tweener(target, duration, () => {
				var from = target.position;
				return k => target.position = Lerp(from, endValue, k);
			});
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration) {
			return new Tweener(target, duration, () => {
				var from = target.position.x;
				return k => {
					var p = target.position;
					target.position = new Vector3(Lerp(from, endValue, k), p.y, p.z);
				};
			});
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) {
			return new Tweener(target, duration, () => {
				var from = target.localPosition;
				return k => target.localPosition = Lerp(from, endValue, k);
			});
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) {
			return new Tweener(target, duration, () => {
				var from = target.localPosition.x;
				return k => {
					var p = target.localPosition;
					target.localPosition = new Vector3(Lerp(from, endValue, k), p.y, p.z);
				};
			});
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) {
			return new Tweener(target, duration, () => {
				var from = target.localScale;
				return k => target.localScale = Lerp(from, endValue, k);
			});
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration) {
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		// Euler angles, each axis by its shorter way round, as DOTween's default rotate mode.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) {
			return new Tweener(target, duration, () => {
				var from = target.eulerAngles;
				var to = Shortest(from, endValue);
				return k => target.eulerAngles = Lerp(from, to, k);
			});
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) {
			return new Tweener(target, duration, () => {
				var from = target.localEulerAngles;
				var to = Shortest(from, endValue);
				return k => target.localEulerAngles = Lerp(from, to, k);
			});
		}

		internal static float Lerp(float a, float b, float k) {
			return a + (b - a) * k;
		}

		static Vector3 Lerp(Vector3 a, Vector3 b, float k) {
			return new Vector3(Lerp(a.x, b.x, k), Lerp(a.y, b.y, k), Lerp(a.z, b.z, k));
		}

		static Vector3 Shortest(Vector3 from, Vector3 to) {
			return new Vector3(from.x + Delta(from.x, to.x), from.y + Delta(from.y, to.y), from.z + Delta(from.z, to.z));
		}

		static float Delta(float from, float to) {
			var d = (to - from) % 360f;
			return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
		}
	}

	public static class DOTweenModuleUI {

		public static Tweener DOColor(this Image target, Color endValue, float duration) {
			return new Tweener(target, duration, () => {
				var from = target.color;
				return k => target.color = new Color(ShortcutExtensions.Lerp(from.r, endValue.r, k), ShortcutExtensions.Lerp(from.g, endValue.g, k),
					ShortcutExtensions.Lerp(from.b, endValue.b, k), ShortcutExtensions.Lerp(from.a, endValue.a, k));
			});
		}

		public static Tweener DOFade(this Text target, float endValue, float duration) {
			return new Tweener(target, duration, () => {
				var from = target.color.a;
				return k => {
					var c = target.color;
					target.color = new Color(c.r, c.g, c.b, ShortcutExtensions.Lerp(from, endValue, k));
				};
			});
		}
	}

	public static class TweenExtensions {

		// Tweens play as soon as they are made; Play leaves a playing tween as it is.
		public static T Play<T>(this T t) where T : Tween {
			return t;
		}
	}

	public static class TweenSettingsExtensions {

		public static Sequence Append(this Sequence s, Tween t) {
			return s.Append(t);
		}

		public static Sequence Join(this Sequence s, Tween t) {
			return s.Join(t);
		}

		public static Sequence AppendInterval(this Sequence s, float interval) {
			return s.AppendInterval(interval);
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) {
			return s.AppendCallback(callback);
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween {
			t.onComplete = action;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween {
			t.ease = ease;
			return t;
		}

		// -1 loops forever; every loop starts again from the start values.
		public static T SetLoops<T>(this T t, int loops) where T : Tween {
			t.loops = loops;
			return t;
		}

		public static T SetTarget<T>(this T t, object target) where T : Tween {
			t.target = target;
			return t;
		}
	}
}
