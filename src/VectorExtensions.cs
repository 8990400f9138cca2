using System;
using UnityEngine;

public static class VectorExtensions
{
    /// <summary>
    /// Convert 3D vector to 2D
    /// x -> x, y -> z
    /// </summary>
    public static Vector2 To2D(this Vector3 v3)
    {
        // The y component (height) is dropped, so points that differ only in height map to the
        // same 2D point. For example, (1, 5, 2) becomes (1, 2).
        return new Vector2(v3.x, v3.z);
    }

    /// <summary>
    /// Convert 2D vector to 3D
    /// x -> x, y -> z
    /// </summary>
    public static Vector3 To3D(this Vector2 v2, float y = 0)
    {
        // The 2D y becomes the 3D z, and the height comes from the parameter. For example, (1, 2)
        // with y = 3 becomes (1, 3, 2).
        return new Vector3(v2.x, y, v2.y);
    }

    /// <summary>
    /// Convert 3D vector array to 2D vector array
    /// x -> x, y -> z
    /// </summary>
    public static Vector2[] To2D(this Vector3[] v3s)
    {
        // Both null and empty input return a new zero-length array, so callers never receive null.
        if (v3s.IsNullOrEmpty())
            return new Vector2[0];

        int count = v3s.Length;
        // The result is a new array of the same length, and the source array is left unchanged.
        var v2s = new Vector2[count];
        for (int i = 0; i < count; i++)
        {
            v2s[i] = v3s[i].To2D();
        }

        return v2s;
    }

    /// <summary>
    /// Convert 2D vector array to 3D vector array
    /// x -> x, y -> z
    /// </summary>
    public static Vector3[] To3D(this Vector2[] v2s, float y = 0)
    {
        // Both null and empty input return a new zero-length array, so callers never receive null.
        if (v2s.IsNullOrEmpty())
            return new Vector3[0];

        int count = v2s.Length;
        var v3s = new Vector3[count];
        for (int i = 0; i < count; i++)
        {
            // Every point gets the same height, so any height variation is lost.
            v3s[i] = v2s[i].To3D(y);
        }

        return v3s;
    }

    /// <summary>
    /// Mirror X
    /// </summary>
    public static void MirrorX(this ref Vector3 v3)
    {
        v3.x = -v3.x;
    }

    /// <summary>
    /// Mirror Y
    /// </summary>
    public static void MirrorY(this ref Vector3 v3)
    {
        v3.y = -v3.y;
    }

    /// <summary>
    /// Mirror Z
    /// </summary>
    public static void MirrorZ(this ref Vector3 v3)
    {
        v3.z = -v3.z;
    }

    /// <summary>
    /// Get mirror X value copy
    /// </summary>
    public static Vector3 GetMirrorX(this Vector3 v3)
    {
        // Returns a new vector with x negated and leaves the argument untouched.
        return new Vector3(-v3.x, v3.y, v3.z);
    }

    /// <summary>
    /// Get mirror Y value copy
    /// </summary>
    public static Vector3 GetMirrorY(this Vector3 v3)
    {
        return new Vector3(v3.x, -v3.y, v3.z);
    }

    /// <summary>
    /// Get mirror Z value copy
    /// </summary>
    public static Vector3 GetMirrorZ(this Vector3 v3)
    {
        return new Vector3(v3.x, v3.y, -v3.z);
    }

    /// <summary>
    /// Mirror X
    /// </summary>
    public static void MirrorX(this ref Vector2 v2)
    {
        v2.x = -v2.x;
    }

    /// <summary>
    /// Mirror Y
    /// </summary>
    public static void MirrorY(this ref Vector2 v2)
    {
        v2.y = -v2.y;
    }

    /// <summary>
    /// Get mirror X value copy
    /// </summary>
    public static Vector2 GetMirrorX(this Vector2 v2)
    {
        return new Vector2(-v2.x, v2.y);
    }

    /// <summary>
    /// Get mirror Y value copy
    /// </summary>
    public static Vector2 GetMirrorY(this Vector2 v2)
    {
        return new Vector2(v2.x, -v2.y);
    }
}
