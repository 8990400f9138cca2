using UnityEngine;

/// <summary>
/// Placement shorthand for models and effects attached under another object.
/// </summary>
public static class TransformExtensions
{
    /// <summary>
    /// Puts the transform under the parent with an identity local placement.
    /// </summary>
    public static void InitParentAndTransform(this Transform transform, Transform parent)
    {
        transform.parent = parent;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    public static void MulLocalScale(this Transform transform, Vector3 scale)
    {
        transform.localScale = Vector3.Scale(transform.localScale, scale);
    }

    public static void MulLocalScale(this GameObject go, float scale)
    {
        go.transform.localScale = go.transform.localScale * scale;
    }

    public static void MulLocalScaleX(this GameObject go, float scale)
    {
        Vector3 localScale = go.transform.localScale;
        localScale.x *= scale;
        go.transform.localScale = localScale;
    }
}
