// Stand-in for DOTween's tween core (Tween, Tweener, Sequence, TweenCallback, Ease): a small working replacement written
// from the client's calls. Tweens play on creation and advance once a frame with the Unity stand-in's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening {

	public delegate void TweenCallback();

	public enum Ease {
		Linear,
		InOutCirc
	}

	public abstract class Tween {

		internal object target;
		internal int loops = 1;
		internal Ease? ease;
		internal TweenCallback onComplete;
		internal bool ignoreTimeScale;
		internal bool active = true;
		internal readonly int createdFrame = Time.frameCount;
		float _position;
		int _completedLoops;

		internal abstract float Duration { get; }

		internal float FullDuration { get { return Duration * Math.Max(loops, 1); } }

		// Moves the tween forward by dt, through as many loops as dt spans.
		internal void Advance(float dt) {
			if (!active) {
				return;
			}
			_position += dt;
			while (active) {
				var duration = Duration;
				if (_position < duration) {
					Render(_position);
					return;
				}
				Render(duration);
				if (!active) {
					return;
				}
				_completedLoops++;
				if (loops >= 0 && _completedLoops >= loops) {
					active = false;
					TweenManager.Fire(onComplete);
					return;
				}
				_position = duration > 0 ? _position - duration : 0;
				Rewind();
				if (duration <= 0) {
					return;
				}
			}
		}

		// Back to the start of the first loop, for a tween nested in a sequence that loops.
		internal void Restart() {
			active = true;
			_position = 0;
			_completedLoops = 0;
			Rewind();
		}

		internal abstract void Render(float position);

		internal virtual void Rewind() {
		}
	}

	public class Tweener : Tween {

		readonly float _duration;
		readonly Func<Action<float>> _startup;
		Action<float> _apply;

		// startup reads the start value when the tween first plays and gives the setter for an eased 0..1 progress.
		internal Tweener(object target, float duration, Func<Action<float>> startup) {
			this.target = target;
			_duration = Math.Max(duration, 0);
			_startup = startup;
			TweenManager.Add(this);
		}

		internal override float Duration { get { return _duration; } }

		internal override void Render(float position) {
			var unityObject = target as UnityEngine.Object;
			if ((object)unityObject != null && !unityObject) { // its object was destroyed: the tween ends there
				TweenManager.Kill(this);
				return;
			}
			if (_apply == null) {
				_apply = _startup();
			}
			_apply(EaseValue(ease, _duration > 0 ? Math.Min(position / _duration, 1f) : 1f));
		}

		static float EaseValue(Ease? ease, float t) {
			if (t >= 1f) {
				return 1f;
			}
			switch (ease) {
				case Ease.Linear:
					return t;
				case Ease.InOutCirc:
					return t < 0.5f
						? (1f - (float)Math.Sqrt(1f - 4f * t * t)) / 2f
						: ((float)Math.Sqrt(1f - (2f - 2f * t) * (2f - 2f * t)) + 1f) / 2f;
				default: // DOTween's default ease, OutQuad
					return 1f - (1f - t) * (1f - t);
			}
		}
	}

	public sealed class Sequence : Tween {

		class Entry {
			public float start;
			public Tween tween;
			public TweenCallback callback;
			public float done;
			public bool finished;
		}

		readonly List<Entry> _entries = new List<Entry>();
		float _appendAt;
		float _lastAppendStart;

		internal Sequence() {
			TweenManager.Add(this);
		}

		internal override float Duration {
			get {
				var end = _appendAt;
				foreach (var entry in _entries) {
					if (entry.tween != null) {
						end = Math.Max(end, entry.start + entry.tween.FullDuration);
					}
				}
				return end;
			}
		}

		internal Sequence Add(float start, Tween tween, TweenCallback callback) {
			if (tween != null) {
				TweenManager.Remove(tween);
			}
			_entries.Add(new Entry { start = start, tween = tween, callback = callback });
			return this;
		}

		internal Sequence Append(Tween tween) {
			_lastAppendStart = _appendAt;
			Add(_appendAt, tween, null);
			_appendAt += tween.FullDuration;
			return this;
		}

		internal Sequence Join(Tween tween) {
			Add(_lastAppendStart, tween, null);
			_appendAt = Math.Max(_appendAt, _lastAppendStart + tween.FullDuration);
			return this;
		}

		internal Sequence AppendInterval(float interval) {
			_appendAt += Math.Max(interval, 0);
			return this;
		}

		internal Sequence AppendCallback(TweenCallback callback) {
			_lastAppendStart = _appendAt;
			return Add(_appendAt, null, callback);
		}

		// Runs, in time order, every callback reached and every nested tween up to where the sequence now stands.
		internal override void Render(float position) {
			foreach (var entry in _entries.OrderBy(e => e.start).ToList()) {
				if (!active) {
					return;
				}
				if (entry.finished || position < entry.start) {
					continue;
				}
				if (entry.callback != null) {
					entry.finished = true;
					TweenManager.Fire(entry.callback);
					continue;
				}
				var local = Math.Min(position - entry.start, entry.tween.FullDuration);
				entry.tween.Advance(local - entry.done);
				entry.done = local;
				entry.finished = local >= entry.tween.FullDuration;
			}
		}

		internal override void Rewind() {
			foreach (var entry in _entries) {
				entry.done = 0;
				entry.finished = false;
				if (entry.tween != null) {
					entry.tween.Restart();
				}
			}
		}
	}

	// Plays the independent (not nested) tweens: each frame of the frame loop moves them by that frame's time.
	static class TweenManager {

		static readonly List<Tween> _tweens = new List<Tween>();

		static TweenManager() {
			FrameLoop.Stepped += Update;
		}

		internal static void Add(Tween tween) {
			lock (_tweens) {
				_tweens.Add(tween);
			}
		}

		internal static void Remove(Tween tween) {
			lock (_tweens) {
				_tweens.Remove(tween);
			}
		}

		internal static Tween[] Playing() {
			lock (_tweens) {
				return _tweens.Where(t => t.active).ToArray();
			}
		}

		internal static void Kill(Tween tween) {
			tween.active = false;
			Remove(tween);
		}

		static void Update() {
			foreach (var tween in Playing()) {
				// A tween made during this frame starts with the next one, so it doesn't spend time that passed before it.
				if (tween.createdFrame != Time.frameCount) {
					tween.Advance(tween.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
				}
				if (!tween.active) {
					Remove(tween);
				}
			}
		}

		// As in Unity, an exception in a callback is logged and the frame goes on.
		internal static void Fire(TweenCallback callback) {
			if (callback == null) {
				return;
			}
			try {
				callback();
			} catch (Exception e) {
				Debug.LogError("DOTween callback threw: " + e);
			}
		}
	}
}
