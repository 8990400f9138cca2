/*
 * Sine and cosine for angles in degrees, computed in double precision and returned as float.
 */
using System;

public static class MTMathf
{
    public static float Sin_Deg(float degree)
    {
        return (float)Math.Sin(degree * Math.PI / 180.0);
    }

    public static float Cos_Deg(float degree)
    {
        return (float)Math.Cos(degree * Math.PI / 180.0);
    }
}
