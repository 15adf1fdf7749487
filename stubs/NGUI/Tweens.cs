// Stand-in for NGUI's tweens and sprite animation (global namespace): they advance in Update
// with the simulated time and run onFinished when done.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// Only three methods and the Once style exist here; NGUI also has EaseIn, bounce methods and
	/// Loop and PingPong styles.
	/// </summary>
	public enum Method { Linear, EaseOut, EaseInOut }
	public enum Style { Once }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public AnimationCurve animationCurve;
	public float delay;
	public float duration = 1f;
	[NonSerialized] public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mStartTime;
	float mFactor;

	void Update()
	{
		if (!mStarted)
		{
			mStarted = true;
			// Time.time follows Unity's time scale; NGUI's tweens by default ignore it and use
			// real time.
			mStartTime = Time.time + delay;
		}
		if (Time.time < mStartTime) return;
		mFactor += (duration > 0f ? Time.deltaTime / duration : 1f);
		if (style == Style.Once && (mFactor >= 1f || mFactor <= 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor);
			enabled = false;
			// Listeners added while finishing wait for the next run; persistent ones stay.
			List<EventDelegate> finished = onFinished;
			onFinished = new List<EventDelegate>();
			EventDelegate.Execute(finished);
			foreach (EventDelegate del in finished)
				if (!del.oneShot) onFinished.Add(del);
		}
		else Sample(mFactor);
	}

	void Sample(float factor)
	{
		float f = factor;
		// A set curve replaces the method here; NGUI applies the method first and then evaluates
		// its curve on the result.
		if (animationCurve != null) f = animationCurve.Evaluate(f);
		else if (method == Method.EaseOut) f = (float)Math.Sin(0.5 * Math.PI * f);
		else if (method == Method.EaseInOut) f = f - (float)(Math.Sin(f * 2 * Math.PI) / (2 * Math.PI));
		OnUpdate(f);
	}

	protected abstract void OnUpdate(float factor);

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = 0f;
		Sample(mFactor);
	}

	public void PlayForward()
	{
		enabled = true;
	}

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
		comp.duration = duration;
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.onFinished.Clear();
		comp.enabled = true;
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public Vector3 scale { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void OnUpdate(float factor) { scale = Vector3.LerpUnclamped(from, to, factor); }
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.scale;
		comp.to = scale;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.LerpUnclamped(from, to, factor); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float factor) { transform.localRotation = Quaternion.Euler(Vector3.LerpUnclamped(from, to, factor)); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	protected override void OnUpdate(float factor)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null) rect.alpha = from + (to - from) * factor;
	}
}

/// <summary>Steps its sprite through namePrefix + 1 .. frameCount at framesPerSecond.</summary>
public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = string.Empty;
	public int frameCount = 1;
	public int framesPerSecond = 30;
	public bool loop = true;
	int mIndex;
	float mDelta;
	bool mActive = true;

	public void Play() { mActive = true; }
	public void ResetToBeginning()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		Show();
	}
	void Update()
	{
		if (!mActive || framesPerSecond <= 0) return;
		mDelta += Time.deltaTime;
		float rate = 1f / framesPerSecond;
		while (mDelta >= rate)
		{
			mDelta -= rate;
			if (++mIndex >= frameCount)
			{
				mIndex = loop ? 0 : frameCount - 1;
				mActive = loop;
			}
		}
		Show();
	}
	void Show()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null && namePrefix.Length > 0) sprite.spriteName = namePrefix + (mIndex + 1);
	}
}
