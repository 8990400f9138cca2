using UnityEngine;

/// <summary>
/// Shorthand the scripts call on objects, components and labels: each setter changes state only when the
/// value differs.
/// </summary>
public static class MTExtensions
{
    public static void SetActiveEx(this GameObject go, bool value)
    {
        if (go != null && go.activeSelf != value)
        {
            go.SetActive(value);
        }
    }

    public static void SetActiveEx(this Component component, bool value)
    {
        if (component != null)
        {
            component.gameObject.SetActiveEx(value);
        }
    }

    public static void SetParentActiveEx(this Component component, bool value)
    {
        if (component != null && component.transform.parent != null)
        {
            component.transform.parent.gameObject.SetActiveEx(value);
        }
    }

    public static void SetTextEx(this UILabel label, string text)
    {
        if (label != null && label.text != text)
        {
            label.text = text;
        }
    }
}
