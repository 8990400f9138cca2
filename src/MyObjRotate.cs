/*
 * Spins this object every frame at the given degrees per second, about its own axes or the world
 * axes; by default it turns 90 degrees per second about x.
 */
using UnityEngine;

public class MyObjRotate : MonoBehaviour
{
    public bool RotateLocal = true;
    public float RotateSpeedY;
    public float RotateSpeedX = 90f;
    public float RotateSpeedZ;

    void Start()
    {
    }

    void Update()
    {
        if (RotateLocal)
            transform.Rotate(new Vector3(RotateSpeedX, RotateSpeedY, RotateSpeedZ) * Time.deltaTime, Space.Self);
        else
            transform.Rotate(new Vector3(RotateSpeedX, RotateSpeedY, RotateSpeedZ) * Time.deltaTime, Space.World);
    }
}
