/*
 * Built once from a start, an end and two offsets, then sampled with GetPointAtTime for t from 0
 * to 1.
 */
using UnityEngine;

/// <summary>
/// 三次贝塞尔曲线（控制点相对于起点与终点的中点）
/// </summary>
public class Bezier
{
    private Vector3 _p0;
    private Vector3 _p1;
    private Vector3 _p2;
    private Vector3 _p3;

    public Bezier(Vector3 initPoint, Vector3 controlOffsetA, Vector3 controlOffsetB, Vector3 endPoint)
    {
        Vector3 mid = 0.5f * initPoint + 0.5f * endPoint;
        _p0 = initPoint;
        _p1 = mid + controlOffsetA;
        _p2 = mid + controlOffsetB;
        _p3 = endPoint;
    }

    public Vector3 GetPointAtTime(float t)
    {
        // Bernstein form: t of 0 gives the start and 1 gives the end; at 0.5 each end weighs one
        // eighth and each control point three eighths.
        float u = 1f - t;
        return u * u * u * _p0 + 3f * u * u * t * _p1 + 3f * u * t * t * _p2 + t * t * t * _p3;
    }
}
