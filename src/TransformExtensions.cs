/*
 * Extension shorthands for Transform and GameObject placement. Most of them read the position,
 * rotation or scale vector, change one component and write the whole vector back. This is needed
 * because Unity returns these vectors by value, so changing a field of the returned copy would not
 * move the object. The GameObject overloads forward to the Transform ones.
 */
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
        // Setting parent keeps the world placement, so the local values have to be reset
        // afterwards to sit exactly on the parent.
        transform.parent = parent;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    public static void MulLocalScale(this Transform transform, Vector3 scale)
    {
        // Multiplies axis by axis: (2,1,1) applied to a scale of (1,3,1) gives (2,3,1).
        transform.localScale = Vector3.Scale(transform.localScale, scale);
    }

    public static void MulLocalScale(this GameObject go, float scale)
    {
        // Uniform multiply: a factor of 0.5 turns a scale of (2,2,2) into (1,1,1).
        go.transform.localScale = go.transform.localScale * scale;
    }

    public static void MulLocalScaleX(this GameObject go, float scale)
    {
        go.transform.MulLocalScaleX(scale);
    }

    public static void MulLocalScaleX(this Transform transform, float scale)
    {
        Vector3 localScale = transform.localScale;
        localScale.x *= scale;
        transform.localScale = localScale;
    }

    public static void InitLocalTransform(this Transform transform)
    {
        // Same reset as InitParentAndTransform but leaves the parent unchanged.
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    public static void InitLocalTransform(this GameObject go)
    {
        go.transform.InitLocalTransform();
    }

    public static Vector3 GetLocalPos(this Transform transform)
    {
        return transform.localPosition;
    }

    public static void SetLocalPosY(this Transform transform, float y)
    {
        Vector3 pos = transform.localPosition;
        pos.y = y;
        transform.localPosition = pos;
    }

    public static float GetWorldPosY(this Transform transform)
    {
        return transform.position.y;
    }

    public static void SetWorldPosY(this Transform transform, float y)
    {
        // Works in world space, so with a rotated or scaled parent the local position changes by
        // whatever is needed to reach that height.
        Vector3 pos = transform.position;
        pos.y = y;
        transform.position = pos;
    }

    public static void AddWorldPosY(this Transform transform, float y)
    {
        // Adds to the world height: 1.5 added at y 2 gives 3.5.
        transform.SetWorldPosY(transform.position.y + y);
    }

    public static void SetLocalScale(this GameObject go, float scale)
    {
        // Replaces the scale outright instead of multiplying it: 2 gives (2,2,2) whatever the
        // scale was before.
        go.transform.localScale = Vector3.one * scale;
    }

    public static void SetLocalScaleX(this Transform transform, float x)
    {
        Vector3 scale = transform.localScale;
        scale.x = x;
        transform.localScale = scale;
    }

    public static void SetLocalScaleZ(this Transform transform, float z)
    {
        Vector3 scale = transform.localScale;
        scale.z = z;
        transform.localScale = scale;
    }

    public static void SetLocalEulerY(this Transform transform, float y)
    {
        // Euler angles are read back from the stored rotation, so the x and z written back can be
        // equivalent angles rather than the values once set.
        Vector3 euler = transform.localEulerAngles;
        euler.y = y;
        transform.localEulerAngles = euler;
    }

    public static void AddLocalEulerY(this Transform transform, float y)
    {
        // Reads come back in 0 to 360, so adding 30 to 350 writes 380, which is the same rotation
        // as 20.
        transform.SetLocalEulerY(transform.localEulerAngles.y + y);
    }

    public static void SetWorldEulerY(this Transform transform, float y)
    {
        // Same pattern as SetLocalEulerY, but applied to the world rotation.
        Vector3 euler = transform.eulerAngles;
        euler.y = y;
        transform.eulerAngles = euler;
    }

    public static Material GetMaterial(this Renderer renderer)
    {
        // The material property gives this renderer its own material instance, so later edits
        // affect only this renderer.
        return renderer.material;
    }
}
