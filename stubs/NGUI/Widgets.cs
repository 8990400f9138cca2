// Stand-in for the NGUI plug-in: widgets and panels (state only, no drawing).
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public virtual float alpha { get; set; } = 1f;

    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent) { UIRect r = t.GetComponent<UIRect>(); if (r != null) return r; }
            return null;
        }
    }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public int depth;
    public Pivot pivot = Pivot.Center;
    [NonSerialized] public Action onChange;
    [SerializeField] int mWidth = 100, mHeight = 100;

    public override float alpha { get { return color.a; } set { color.a = value; } }
    public int width { get { return mWidth; } set { SetDimensions(value, mHeight); } }
    public int height { get { return mHeight; } set { SetDimensions(mWidth, value); } }
    public Vector2 localSize => new Vector2(mWidth, mHeight);
    public Vector2 pivotOffset => NGUIMath.GetPivotOffset(pivot);

    public void SetDimensions(int w, int h)
    {
        if (w == mWidth && h == mHeight) return;
        mWidth = w; mHeight = h;
        onChange?.Invoke();
    }

    public Vector3[] worldCorners
    {
        get
        {
            float x0 = -pivotOffset.x * mWidth, y0 = -pivotOffset.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new[] { transform.TransformPoint(new Vector3(x0, y0, 0f)), transform.TransformPoint(new Vector3(x0, y1, 0f)),
                transform.TransformPoint(new Vector3(x1, y1, 0f)), transform.TransformPoint(new Vector3(x1, y0, 0f)) };
        }
    }

    public Vector3 worldCenter { get { Vector3[] c = worldCorners; return Vector3.Lerp(c[0], c[2], 0.5f); } }
}

public class UIBasicSprite : UIWidget
{
    public float fillAmount = 1f;
    public bool invert;
}

public class UISprite : UIBasicSprite
{
    public string spriteName;
    /// <summary>
    /// Does nothing here; NGUI's version sets the sprite to its pixel size in the atlas.
    /// </summary>
    public void MakePixelPerfect() { }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    public int fontSize = 16, spacingX, spacingY, fontStyle;
    public Effect effectStyle;
    public Color effectColor = Color.black;
    public NGUIText.Alignment alignment;
    public Overflow overflowMethod;
    public bool keepCrispWhenShrunk;
    public UnityEngine.Object trueTypeFont;
    [SerializeField] string mText = "";

    public string text
    {
        get { return mText; }
        set { if (mText == value) return; mText = value ?? ""; onChange?.Invoke(); }
    }

    /// <summary>
    /// Returns the stored text as is, with none of the wrapping, shrinking or clamping that NGUI's
    /// processedText applies.
    /// </summary>
    public string processedText => mText;
    public float effectiveSpacingY => spacingY;

    // no layout: the first [url=...] of the text stands for the one under the touch
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        Match m = Regex.Match(mText, @"\[url=([^\]]*)\]");
        return m.Success ? m.Groups[1].Value : null;
    }
}

public class UIPanel : UIRect
{
    [NonSerialized] public Action<UIPanel> onClipMove;
    [SerializeField] Vector2 mClipOffset;

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { if (mClipOffset == value) return; mClipOffset = value; onClipMove?.Invoke(this); }
    }

    // no clipping set: the region is the screen, as NGUI gives for a panel without clipping
    public Vector4 finalClipRegion => new Vector4(mClipOffset.x, mClipOffset.y, Screen.width, Screen.height);
    public Vector2 mMin => mClipOffset - new Vector2(Screen.width, Screen.height) * 0.5f;
    public Vector2 mMax => mClipOffset + new Vector2(Screen.width, Screen.height) * 0.5f;
    /// <summary>
    /// Empty here; NGUI recomputes the panel's world-to-local matrix, which it uses for clipping.
    /// </summary>
    public void UpdateTransformMatrix() { }
}

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public static class NGUIMath
{
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv) => new Vector2((int)pv % 3 * 0.5f, 1f - (int)pv / 3 * 0.5f);

    public static void OverlayPosition(this Transform trans, Vector3 worldPos, Camera worldCam, Camera myCam)
    {
        trans.position = myCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(worldPos));
    }
}
