/*
 * Holds static helpers for signs, angles, oscillation, 2D rotation and curve averaging, plus a
 * gizmo renderer that draws integers 0 to 999 as thick segment digits. Rotate borrows one hidden
 * scene transform, created on first use. DrawNum splits a number into digits, DrawSingleNum picks
 * each digit's segments, DrawLatticeLine maps segment ends onto a fixed six-point grid, and
 * DrawBlodLine thickens each segment with offset copies.
 */
using UnityEngine;

public static class MTFunction
{
    static Transform __tempTrans;
    static Transform _tempTrans
    {
        get 
        {
            if (null == __tempTrans)
            {
                GameObject obj = new GameObject("__Temp MTFunction");
                __tempTrans = obj.transform;
            }
            return __tempTrans;
        }
    }

    #region 数学计算
    /// <summary>
    /// Zero counts as negative: 0 returns -1, so this is a sign helper, not a vector normalization.
    /// </summary>
    public static int Normalize(float arg)
    {
        return arg > 0 ? 1 : -1;
    }

    public static Vector3 ToY0(Vector3 v3)
    {
        return new Vector3(v3.x, 0, v3.z);
    }

    ///从转换v2To到v2From的角度
    public static float Angle180(Vector2 from, Vector2 to)
    {
        // Vector2 arguments widen to Vector3 with z = 0, so the cross product's z sign gives the
        // turn direction: from (1,0) to (0,1) gives +90 and the reverse gives -90. Parallel
        // vectors give z = 0 and a negative sign, so opposite vectors return -180.
        return Normalize(Vector3.Cross(from, to).z) * Vector2.Angle(from, to);
    }

    //简谐运动
    public static float SimpleHarmonic(float t, float amplitude, float cycle)
    {
        // The argument grows by 360 for every cycle of t; for example, t = cycle / 4 passes 90.
        return amplitude * MTMathf.Sin_Deg(360f * t / cycle);
    }

    //转向 2D坐标 
    public static Vector2 Rotate(Vector2 v2, float angle)
    {
        // The shared helper transform is placed at the point and turned about the origin around
        // the downward axis, so the result depends on how To3D and To2D map the axes.
        _tempTrans.position = v2.To3D();
        _tempTrans.RotateAround(Vector3.zero, Vector3.down, angle);
        return _tempTrans.position.To2D();
    }

    //平均值
    public static float GetCurveAverageValue(AnimationCurve curve, int sampleNum = 100, float beganTimePoint = 0, float endedTimePoint = 1.0f)
    {
        // Returns 1, not 0, for a null curve, a reversed range or a non-positive sample count.
        if (null == curve || beganTimePoint > endedTimePoint || sampleNum <= 0)
        {
            return 1;
        }
        float timePointThreshold = (endedTimePoint - beganTimePoint);
        float t;
        float result = 0;
        for (int i = 0; i < sampleNum; i++)
        {
            // Samples begin at the range start and stop one step short of its end: sampleNum 4
            // over 0..1 evaluates 0, 0.25, 0.5 and 0.75.
            t = timePointThreshold * i / sampleNum + beganTimePoint;
            result += curve.Evaluate(t);
        }
        return result / sampleNum;
    }
    #endregion
}

public static class MTGizmos
{
    /// <summary>
    /// Handles 0 to 999; larger numbers draw nothing, and negatives reach DrawSingleNum, which
    /// matches no case for them.
    /// </summary>
    public static void DrawNum(int num, Vector3 pos)
    {
        if (num < 10)
        {
            DrawSingleNum(num, pos);
        }
        else
            if (num < 100)
        {
            // Subtracting a negative offset moves the tens digit right: for 42 the 2 is drawn at x
            // - 0.35 and the 4 at x + 0.35.
            Vector3 pos1 = pos + new Vector3(-0.35f, 0, 0);
            Vector3 pos0 = pos - new Vector3(-0.35f, 0, 0);

            int leftInt = num % 10;
            int rightInt = num / 10;

            DrawSingleNum(leftInt, pos1);
            DrawSingleNum(rightInt, pos0);
        }
        else
                if (num < 1000)
        {
            // Three digits sit 0.7 apart: for 305 the 5 goes at x - 0.7, the 0 at x and the 3 at x
            // + 0.7.
            Vector3 pos2 = pos + new Vector3(-0.7f, 0, 0);
            Vector3 pos1 = pos;
            Vector3 pos0 = pos - new Vector3(-0.7f, 0, 0);

            int leftInt = num % 10;
            int middleInt = num % 100 / 10;
            int rightInt = num / 100;

            DrawSingleNum(leftInt, pos2);
            DrawSingleNum(middleInt, pos1);
            DrawSingleNum(rightInt, pos0);
        }
    }

    static void DrawSingleNum(int num, Vector3 pos)
    {
        // Each digit is a set of segments between corners of a two-column, three-row grid.
        switch (num)
        {
            case 0:
                DrawLatticeLine(0, 1, pos);
                DrawLatticeLine(4, 5, pos);
                DrawLatticeLine(0, 4, pos);
                DrawLatticeLine(1, 5, pos);
                break;
            case 1:
                DrawLatticeLine(1, 5, pos);
                break;
            case 2:
                DrawLatticeLine(0, 1, pos);
                DrawLatticeLine(1, 3, pos);
                DrawLatticeLine(3, 2, pos);
                DrawLatticeLine(2, 4, pos);
                DrawLatticeLine(4, 5, pos);
                break;
            case 3:
                DrawLatticeLine(0, 1, pos);
                DrawLatticeLine(1, 3, pos);
                DrawLatticeLine(3, 2, pos);
                DrawLatticeLine(3, 5, pos);
                DrawLatticeLine(5, 4, pos);
                break;
            case 4:
                DrawLatticeLine(0, 2, pos);
                DrawLatticeLine(2, 3, pos);
                DrawLatticeLine(1, 5, pos);
                break;
            case 5:
                DrawLatticeLine(1, 0, pos);
                DrawLatticeLine(0, 2, pos);
                DrawLatticeLine(2, 3, pos);
                DrawLatticeLine(3, 5, pos);
                DrawLatticeLine(5, 4, pos);
                break;
            case 6:
                DrawLatticeLine(1, 0, pos);
                DrawLatticeLine(0, 4, pos);
                DrawLatticeLine(4, 5, pos);
                DrawLatticeLine(5, 3, pos);
                DrawLatticeLine(3, 2, pos);
                break;
            case 7:
                DrawLatticeLine(0, 1, pos);
                DrawLatticeLine(1, 5, pos);
                break;
            case 8:
                DrawLatticeLine(0, 1, pos);
                DrawLatticeLine(2, 3, pos);
                DrawLatticeLine(4, 5, pos);
                DrawLatticeLine(0, 4, pos);
                DrawLatticeLine(1, 5, pos);
                break;
            case 9:
                DrawLatticeLine(0, 1, pos);
                DrawLatticeLine(2, 3, pos);
                DrawLatticeLine(0, 2, pos);
                DrawLatticeLine(1, 5, pos);
                DrawLatticeLine(4, 5, pos);
                break;
        }
    }

    static void DrawLatticeLine(int initIndex, int endIndex, Vector3 pos)
    {
        // Every segment is shifted by 0.05 on x and y and by 0.25 on z from the digit position,
        // and is thickened by 0.02 per axis.
        Vector3 singleNumDeltaPos = new Vector3(0.5f * 0.1f, 0.5f * 0.1f, 0.25f);
        Vector3 lineDeltaPos = 0.2f * 0.1f * Vector3.one;
        Vector3[] initPos = new Vector3[6];
        // Even indices form the x = 0 column and odd indices the x = -0.5 column; 0 and 1 lie at z
        // = 0, 2 and 3 at z = 0.5, 4 and 5 at z = 1.
        initPos[0] = new Vector3(0, 0, 0);
        initPos[1] = new Vector3(-0.5f, 0, 0);
        initPos[2] = new Vector3(0, 0, 0.5f);
        initPos[3] = new Vector3(-0.5f, 0, 0.5f);
        initPos[4] = new Vector3(0, 0, 1);
        initPos[5] = new Vector3(-0.5f, 0, 1);

        Vector3 initLatticePos = initPos[initIndex] + pos + singleNumDeltaPos;
        Vector3 endLatticePos = initPos[endIndex] + pos + singleNumDeltaPos;

        Color color = new Color(0.7f, 0.9f, 0.3f);
        DrawBlodLine(initLatticePos, endLatticePos, lineDeltaPos, color);
    }

    public static void DrawBlodLine(Vector3 initPos, Vector3 endPos, Vector3 deltaPos, Color color)
    {
        // Draws the centre line, then pairs offset along x, y and z. Color is a struct, so
        // darkening red, then green, then blue by 0.1 changes only this call's copy.
        Gizmos.color = color;
        Gizmos.DrawLine(initPos, endPos);

        Vector3 xDeltaPos = new Vector3(deltaPos.x, 0, 0);
        Vector3 yDeltaPos = new Vector3(0, deltaPos.y, 0);
        Vector3 zDeltaPos = new Vector3(0, 0, deltaPos.z);
        color.r -= 0.1f;
        Gizmos.color = color;
        Gizmos.DrawLine(initPos - xDeltaPos, endPos - xDeltaPos);
        Gizmos.DrawLine(initPos + xDeltaPos, endPos + xDeltaPos);
        color.g -= 0.1f;
        Gizmos.color = color;
        Gizmos.DrawLine(initPos - yDeltaPos, endPos - yDeltaPos);
        Gizmos.DrawLine(initPos + yDeltaPos, endPos + yDeltaPos);
        color.b -= 0.1f;
        Gizmos.color = color;
        Gizmos.DrawLine(initPos - zDeltaPos, endPos - zDeltaPos);
        Gizmos.DrawLine(initPos + zDeltaPos, endPos + zDeltaPos);       
    }

    /// <summary>
    /// 会有重叠感
    /// </summary>
    public static void DrawBlodPoint(Vector3 pos, float radius, Color color)
    {
        Gizmos.color = color;
        Gizmos.DrawSphere(pos, radius);
    }
}
