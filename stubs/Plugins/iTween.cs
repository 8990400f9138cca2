// Stand-in for the iTween animation plug-in: a shake ends where it started and nothing is drawn, so the object is left as it is.
using UnityEngine;

public static class iTween
{
    public static void ShakePosition(GameObject target, Vector3 amount, float time) { }

    public static void ShakeRotation(GameObject target, Vector3 amount, float time) { }
}
