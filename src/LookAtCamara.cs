/*
 * Billboards this object by copying a camera's world rotation each LateUpdate. The Lock option
 * adds a 180-degree turn around y, and the rotation is corrected when the hierarchy mirrors the
 * object.
 */
using UnityEngine;

public class LookAtCamara : MonoBehaviour
{
    [SerializeField]
    private Transform _TargetCamera;
    private Transform _mTrans;
    private Transform _transCamera;
    [SerializeField]
    private bool Lock = false;
    // Use this for initialization
    void Awake()
    {
        _mTrans = transform;
    }
    void Start()
    {
        // The camera falls back from the assigned one to the main camera, then to a Camera on this
        // object or a parent. If none is found, LateUpdate does nothing.
        if (null != _TargetCamera)
        {
            _transCamera = _TargetCamera;
        }
        else if (null != Camera.main)
        {
            _transCamera = Camera.main.transform;
        }
        else
        {
            var cc = GetComponentInParent<Camera>();
            if (null != cc)
            {
                _transCamera = cc.transform;
            }
        }
    }

    void LateUpdate()
    {
        if (null == _transCamera)
        {
            return;
        }
        var angles = _transCamera.eulerAngles;
        if (Lock)
            angles.y += -180.0f;
        _mTrans.rotation = Quaternion.Euler(angles);
        ////////与父节点对比，保持scale为正的图
        float scale = 1;
        // A negative product of x scales up the hierarchy means an odd number of mirrorings, for
        // example one parent with x scale -1.
        Transform node = _mTrans;
        while (null != node)
        {
            scale *= node.localScale.x;
            node = node.parent;
        }
        ///修正旋转
        if (scale < 0.0f)
        {
            var eurla = _mTrans.localEulerAngles;
            eurla.y *= -1;
            eurla.z *= -1;
            _mTrans.localEulerAngles = eurla;
        }
    }
}
