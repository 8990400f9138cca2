// Stand-in for the NGUI plug-in: tweens (UITweener and the Tween* used, UIPlayTween), advanced by the frame loop.
using System.Collections.Generic;
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style;
    public float duration = 1f;
    public AnimationCurve animationCurve;
    // run when the tween ends, with current the tween that ended
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public static UITweener current;
    protected bool mForward = true;
    bool mStarted;
    float mFactor;

    public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

    void Update()
    {
        float delta = mStarted ? Time.deltaTime : 0f;
        mStarted = true;
        mFactor += duration > 0f ? delta / duration * (mForward ? 1f : -1f) : (mForward ? 1f : -1f);
        if (style == Style.Loop && (mFactor > 1f || mFactor < 0f)) mFactor -= Mathf.Floor(mFactor);
        else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
            mForward = !mForward;
        }
        if (style == Style.Once && (duration <= 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            UITweener before = current;
            current = this;
            EventDelegate.Execute(onFinished);
            current = before;
        }
        else Sample(mFactor, false);
    }

    /// <summary>
    /// The factor is passed on unchanged and animationCurve is ignored; NGUI's tweener passes it
    /// through the curve first.
    /// </summary>
    public void Sample(float factor, bool isFinished) => OnUpdate(Mathf.Clamp01(factor), isFinished);
    protected virtual void OnUpdate(float factor, bool isFinished) { }

    public void Play(bool forward) { mForward = forward; if (!enabled) { enabled = true; mStarted = false; } Update(); }
    public void PlayForward() => Play(true);
    public void PlayReverse() => Play(false);

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mForward ? 0f : 1f;
        Sample(mFactor, false);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIRect r = GetComponent<UIRect>();
        if (r != null) r.alpha = Mathf.Lerp(from, to, factor);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float factor, bool isFinished) => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float factor, bool isFinished) => transform.localScale = Vector3.Lerp(from, to, factor);

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale t = go.GetComponent<TweenScale>();
        if (t == null) t = go.AddComponent<TweenScale>();
        t.from = go.transform.localScale;
        t.to = scale;
        t.duration = duration;
        t.style = Style.Once;
        t.mForward = true;
        t.ResetToBeginning();
        t.enabled = true;
        return t;
    }
}

// their from/to come from the missing prefabs, so they only keep the tween's state
public class TweenTransform : UITweener { }
public class TweenPositionX : UITweener { }

public class UIPlayTween : MonoBehaviour
{
    public bool resetOnPlay, resetIfDisabled;

    public void Play() => Play(true);

    public void Play(bool forward)
    {
        // Uses only this object's own tweeners; NGUI's UIPlayTween plays those on its tweenTarget,
        // filtered by tweenGroup.
        foreach (UITweener tw in GetComponents<UITweener>())
        {
            if (resetOnPlay || (resetIfDisabled && !tw.enabled)) { tw.Play(forward); tw.ResetToBeginning(); }
            tw.Play(forward);
        }
    }

    public void Sample(float factor, bool isFinished)
    {
        foreach (UITweener tw in GetComponents<UITweener>()) tw.Sample(factor, isFinished);
    }
}
