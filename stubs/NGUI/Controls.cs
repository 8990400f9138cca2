// Stand-in for the NGUI plug-in: buttons, toggles, inputs, bars, scroll views, grids and text lists (state only).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
    public Color defaultColor = Color.white, hover = Color.white, pressed = Color.white, disabledColor = Color.gray;
    public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick() { if (enabled && isEnabled) EventDelegate.Execute(onClick); }
}

/// <summary>
/// Empty here, so nothing is scaled; NGUI's UIButtonScale scales its target on hover and press.
/// </summary>
public class UIButtonScale : MonoBehaviour { }

/// <summary>
/// Empty here, so nothing is forwarded; NGUI's UIEventTrigger runs its onClick, onPress and other
/// delegate lists on those events.
/// </summary>
public class UIEventTrigger : MonoBehaviour { }

public class UIToggle : MonoBehaviour
{
    // the enabled toggles, among which one turned on turns the others of its group off
    static readonly List<UIToggle> enabledToggles = new List<UIToggle>();

    // 0: on its own; else the one of its group that is on stays on until another of the group is turned on (a tap on it leaves it on)
    public int group;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool mIsActive, mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set { if (!mStarted) startsActive = value; else if (group == 0 || value) Set(value); }
    }

    void OnEnable() { enabledToggles.Add(this); }
    void OnDisable() { enabledToggles.Remove(this); }
    void Start() { if (!mStarted) { mStarted = true; mIsActive = !startsActive; Set(startsActive); } }
    void OnClick() { if (enabled) value = !value; }

    public void Set(bool state)
    {
        if (value == state) return;
        if (state && group != 0) foreach (UIToggle other in enabledToggles.ToArray()) if (other != this && other.group == group) other.Set(false);
        ExcuteSet(state);
    }
    public void SetState(bool state) { if (mStarted) mIsActive = state; else startsActive = state; }
    public void ExcuteSet(bool state) { SetState(state); EventDelegate.Execute(onChange); }
}

public class UIInput : MonoBehaviour
{
    public string value = "", defaultText;
}

public class UIProgressBar : MonoBehaviour
{
    public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

    public FillDirection fillDirection;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { float v = Mathf.Clamp01(value); if (v == mValue) return; mValue = v; EventDelegate.Execute(onChange); }
    }
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider
{
    public float barSize = 1f;
}

public class UIScrollView : MonoBehaviour
{
    public UIProgressBar horizontalScrollBar, verticalScrollBar;
    [NonSerialized] public Action onDragStarted;

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = GetComponent<UIPanel>();
        if (p != null) p.clipOffset -= new Vector2(relative.x, relative.y);
    }

    // no content bounds without layout: the scroll position stays where it is
    public void ResetPosition() { }
    /// <summary>
    /// Does nothing here; NGUI's SetDragAmount moves the content to that fraction of its scrollable
    /// range.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars) { }
    public void UpdatePosition() { }
    public void UpdateScrollbars() { }
    public void OnScrollBar() { }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    [NonSerialized] public Action onReposition;

    void Update() { Reposition(); enabled = false; }

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++) if (transform.GetChild(i).gameObject.activeSelf) list.Add(transform.GetChild(i));
        return list;
    }

    public void Reposition() => Place(GetChildList());

    public bool RemoveChild(Transform t)
    {
        List<Transform> list = GetChildList();
        if (!list.Remove(t)) return false;
        Place(list);
        return true;
    }

    /// <summary>
    /// Puts each listed child in one row at x = i × cellWidth with y 0, whereas NGUI's grid also
    /// uses cellHeight, maxPerLine and sorting.
    /// </summary>
    void Place(List<Transform> list)
    {
        for (int i = 0; i < list.Count; i++) list[i].localPosition = new Vector3(i * cellWidth, 0f, list[i].localPosition.z);
        onReposition?.Invoke();
    }
}

public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    [NonSerialized] public Action DelegateUpdateText, DelegateScrow;
    readonly List<string> mLines = new List<string>();
    float mScroll;

    public bool IsMaxlinesOverlay => false;
    public bool IsScrowBottom => mScroll >= 1f;

    public float scrollValue
    {
        get { return mScroll; }
        set { mScroll = Mathf.Clamp01(value); DelegateScrow?.Invoke(); }
    }

    public void Add(string text) { mLines.Add(text); Rebuild(); }
    public void Clear() { mLines.Clear(); Rebuild(); }

    void Rebuild()
    {
        if (textLabel != null) textLabel.text = string.Join("\n", mLines);
        DelegateUpdateText?.Invoke();
    }
}

// types its label's text from the start at charsPerSecond (in real time), then fires onFinished
[RequireComponent(typeof(UILabel))]
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    string mFullText;
    float mTime;

    void OnEnable() => ResetToBeginning();
    public void ResetToBeginning() { mFullText = GetComponent<UILabel>().text; mTime = 0f; }

    void Update()
    {
        if (mFullText == null) return;
        mTime += Time.unscaledDeltaTime;
        int n = Mathf.Min(mFullText.Length, (int)(mTime * Mathf.Max(1, charsPerSecond)));
        // Cuts the raw text, so a [..] markup tag can show half typed; NGUI's effect steps over
        // such tags whole.
        GetComponent<UILabel>().text = mFullText.Substring(0, n);
        if (n < mFullText.Length) return;
        mFullText = null;
        EventDelegate.Execute(onFinished);
    }
}
