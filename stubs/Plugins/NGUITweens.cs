// Stand-in for NGUI: tweens (UITweener, TweenScale, TweenAlpha). A tween runs while it is
// enabled: each Update moves its factor by Time.deltaTime / duration and applies the value for
// that factor (linear). Once stops at the end and disables itself; Loop starts again from the
// beginning; PingPong turns back at each end. A tween that has finished starts from the beginning
// when it is enabled again.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Style style = Style.Once;

    /// <summary>Seconds for one run from the start value to the end value.</summary>
    public float duration = 1f;

    private float mFactor = 0f;
    private float mDirection = 1f;
    private bool mFinished = false;

    // Protected so that lifecycle lookups on the subclasses find them.
    protected void OnEnable()
    {
        if (mFinished)
        {
            mFinished = false;
            mFactor = 0f;
            mDirection = 1f;
        }
    }

    protected void Update()
    {
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        mFactor += step * mDirection;

        if (style == Style.Loop)
        {
            if (mFactor > 1f)
            {
                mFactor -= (float)System.Math.Floor(mFactor);
            }
        }
        else if (style == Style.PingPong)
        {
            while (mFactor > 1f || mFactor < 0f)
            {
                if (mFactor > 1f)
                {
                    mFactor = 2f - mFactor;
                }
                else
                {
                    mFactor = -mFactor;
                }
                mDirection = -mDirection;
            }
        }
        else
        {
            if (mFactor >= 1f)
            {
                mFactor = 1f;
                mFinished = true;
            }
            else if (mFactor <= 0f && mDirection < 0f)
            {
                mFactor = 0f;
                mFinished = true;
            }
        }

        Apply(mFactor);

        if (mFinished)
        {
            enabled = false;
        }
    }

    /// <summary>Sets the tweened value for a factor from 0 (start value) to 1 (end value).</summary>
    protected abstract void Apply(float factor);

    protected static float Lerp(float a, float b, float t)
    {
        return a + (b - a) * t;
    }
}

/// <summary>Tweens the object's transform.localScale from "from" to "to".</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Apply(float factor)
    {
        transform.localScale = new Vector3(Lerp(from.x, to.x, factor), Lerp(from.y, to.y, factor),
            Lerp(from.z, to.z, factor));
    }
}

/// <summary>
/// Tweens the alpha of the UIWidget on the same object from "from" to "to".
/// </summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Apply(float factor)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            Color c = widget.color;
            widget.color = new Color(c.r, c.g, c.b, Lerp(from, to, factor));
        }
    }
}
