/*
 * Each physics step places this object at the target's x and z, with the target's y multiplied by
 * height. Awake sets the main camera as the target, overriding the inspector.
 */
using UnityEngine;

public class SmoothFollowTarget : MonoBehaviour
{
    public Transform target;
    public float height = 1;

    private void Awake()
    {
        target = Camera.main.gameObject.transform;
    }

    private void FixedUpdate()
    {
        Vector3 finalPos;
        Vector3 targetPos = target.position;

        // Camera y 10 with height 1 gives 10; height 0.5 gives 5.
        finalPos = new Vector3(targetPos.x, target.position.y * height, targetPos.z);

        transform.position = finalPos;
    }
}
