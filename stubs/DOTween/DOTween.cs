// Stand-in for the DOTween plug-in (DG.Tweening): transform tweens advanced once a frame by
// PlayerLoop, with an ease and a completion callback.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Only Linear and OutQuad exist here, with OutQuad as the default; DOTween itself offers many
	/// more ease types.
	/// </summary>
	public enum Ease { Linear, OutQuad }
	public delegate void TweenCallback();

	public class Tweener
	{
		internal Transform target;
		internal Func<Vector3> getter;
		internal Action<Vector3> setter;
		internal Func<Vector3, Vector3> end;
		internal float duration, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		bool started;
		Vector3 from, to;

		static readonly List<Tweener> running = new List<Tweener>();
		static Tweener() { PlayerLoop.FrameEnded += UpdateAll; }

		internal Tweener(Transform target, Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3> end, float duration)
		{
			this.target = target; this.getter = getter; this.setter = setter; this.end = end; this.duration = duration;
			running.Add(this);
		}

		static void UpdateAll()
		{
			foreach (Tweener t in running.ToArray())
				if (running.Contains(t)) t.Step(Time.deltaTime);
		}

		void Step(float delta)
		{
			if (!target) { running.Remove(this); return; }
			if (!started)
			{
				started = true;
				from = getter();
				to = end(from);
			}
			elapsed += delta;
			float f = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
			float e = ease == Ease.Linear ? f : 1 - (1 - f) * (1 - f);
			setter(Vector3.LerpUnclamped(from, to, e));
			if (f < 1f) return;
			running.Remove(this);
			if (onComplete != null) onComplete();
		}

		internal static int Kill(Transform target)
		{
			return running.RemoveAll(t => ReferenceEquals(t.target, target));
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScaleX(this Transform t, float endValue, float duration)
		{
			return new Tweener(t, () => t.localScale, v => t.localScale = v, v => new Vector3(endValue, v.y, v.z), duration);
		}
		public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
		{
			return new Tweener(t, () => t.localPosition, v => t.localPosition = v, v => new Vector3(endValue, v.y, v.z), duration);
		}
		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
		{
			return new Tweener(t, () => t.localPosition, v => t.localPosition = v, v => endValue, duration);
		}
		public static int DOKill(this Transform t) { return Tweener.Kill(t); }
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tweener { t.ease = ease; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tweener { t.onComplete = action; return t; }
	}
}
