/*
 * Extension helpers for NGUI labels, widgets, sprites, textures and parent transforms. Each one
 * returns early on a null target and writes a property only when the new value differs from the
 * current one. All the texture helpers end up in SetTextureEx, where pixel-perfect sizing sets the
 * widget to the texture's width and height.
 */
using UnityEngine;

/// <summary>
/// Shorthand the scripts call on NGUI widgets: each setter changes state only when the value differs.
/// </summary>
public static class NGUIExtensions
{
    public static void SetTextEx(this UILabel label, string text)
    {
        if (label != null && label.text != text)
        {
            label.text = text;
        }
    }

    public static void SetColorEx(this UIWidget widget, Color color)
    {
        if (widget != null && widget.color != color)
        {
            widget.color = color;
        }
    }

    public static void SetSpriteEx(this UISprite sprite, string spriteName, bool makePixelPerfect = false)
    {
        if (sprite == null || sprite.spriteName == spriteName)
        {
            return;
        }
        sprite.spriteName = spriteName;
        // Resizing runs only after a real sprite change, because an unchanged name has already
        // returned.
        if (makePixelPerfect)
        {
            sprite.MakePixelPerfect();
        }
    }

    public static void SetTextureEx(this UITexture texture, Texture tex, bool makePixelPerfect = false)
    {
        if (texture == null || texture.mainTexture == tex)
        {
            return;
        }
        texture.mainTexture = tex;
        // NGUI's UITexture.MakePixelPerfect: the widget takes the texture's size
        if (makePixelPerfect && tex != null)
        {
            texture.SetDimensions(tex.width, tex.height);
        }
    }

    /// <summary>
    /// Not an extension method, and it inverts its flag: keepSize true means no resize. A null
    /// texture is passed on, and SetTextureEx then returns.
    /// </summary>
    public static void SetTextureNoMakePixe(UITexture texture, Texture tex, bool keepSize)
    {
        texture.SetTextureEx(tex, !keepSize);
    }

    // a texture loaded from a ".nopack" bundle (PSLoadPrefab.GetNoPack)
    public static void SetNoPackEx(this UITexture texture, Texture tex, bool makePixelPerfect)
    {
        texture.SetTextureEx(tex, makePixelPerfect);
    }

    /// <summary>
    /// Moves the component's parent, not the component itself. A missing parent does nothing.
    /// </summary>
    public static void SetParentPostionEx(this Component component, float x, float y, float z)
    {
        if (component == null || component.transform.parent == null)
        {
            return;
        }
        Vector3 pos = new Vector3(x, y, z);
        if (component.transform.parent.localPosition != pos)
        {
            component.transform.parent.localPosition = pos;
        }
    }
}
