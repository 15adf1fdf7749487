/*
 * Scales a target transform on hover and press with TweenScale over duration, using the matching
 * custom curve when set and EaseInOut otherwise. Start records the target's resting scale once,
 * and the handlers call it first if it has not run, so every target scale is relative to that
 * rest. OnDisable snaps any existing tween back to rest and stops it.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Scale Curve")]
public class UIButtonScaleCurve : MonoBehaviour
{
    /// <summary>
    /// When true, OnHover returns at once, so hovering neither scales the target nor updates
    /// mHighlighted.
    /// </summary>
    public bool disableHover = true;

    public Transform tweenTarget;

    /// <summary>
    /// Per-axis multipliers on the resting scale; a resting scale of 2 with a pressed factor of
    /// 1.05 gives 2.1.
    /// </summary>
    public Vector3 hover = new Vector3(1f, 1f, 1f);

    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);

    public float duration = 0.2f;

    public AnimationCurve hoverAnimationCurve;//选中弧线

    public AnimationCurve pressedAnimationCurve;//按压弧线

    private Vector3 mScale;

    private bool mStarted;

    private bool mHighlighted;

    private void Start()
    {
        if (!mStarted)
        {
            mStarted = true;
            if (tweenTarget == null)
            {
                tweenTarget = transform;
            }
            mScale = tweenTarget.localScale;
        }
    }

    private void OnEnable()
    {
        if (mStarted && mHighlighted)
        {
            OnHover(UICamera.IsHighlighted(gameObject));
        }
    }

    private void OnDisable()
    {
        if (mStarted && tweenTarget != null)
        {
            TweenScale component = tweenTarget.GetComponent<TweenScale>();
            if (component != null)
            {
                component.scale = mScale;
                component.enabled = false;
            }
        }
    }

    private void OnPress(bool isPressed)
    {
        if (!enabled)
        {
            return;
        }
        if (!mStarted)
        {
            Start();
        }
        // A press uses the pressed factor; a release returns to hover scale while still
        // highlighted, otherwise to rest.
        Vector3 to = (!isPressed) ? ((!UICamera.IsHighlighted(gameObject)) ? mScale : Vector3.Scale(mScale, hover)) : Vector3.Scale(mScale, pressed);
        var tweenS = TweenScale.Begin(tweenTarget.gameObject, duration, to);

        if (pressedAnimationCurve != null)
        {
            tweenS.animationCurve = pressedAnimationCurve;
        }
        else
        {
            tweenS.method = UITweener.Method.EaseInOut;
        }
    }

    private void OnHover(bool isOver)
    {
        if (!enabled || disableHover)
        {
            return;
        }
        if (!mStarted)
        {
            Start();
        }

        TweenScale tweenS = TweenScale.Begin(tweenTarget.gameObject, duration, (!isOver) ? mScale : Vector3.Scale(mScale, hover));

        if (hoverAnimationCurve != null)
        {
            tweenS.animationCurve = hoverAnimationCurve;
        }
        else
        {
            tweenS.method = UITweener.Method.EaseInOut;
        }

        mHighlighted = isOver;
    }
}
