/*
 * Eases this object every frame toward the transform that GetAllChild finds under its parent by
 * FOOT_NAME, so it trails that point smoothly.
 */
using UnityEngine;

public class HeadLeaderLogo : MonoBehaviour
{
    private const string FOOT_NAME = "Bip01 Footsteps";

    private Transform _mTrans;
    private Transform _parent;
    private Transform _transFoot;

    private void Awake()
    {
        _mTrans = transform;
    }

    private void Start()
    {
        _parent = _mTrans.parent;
        _transFoot = _parent.GetAllChild(FOOT_NAME);
    }

    private void Update()
    {
        if (null == _transFoot) { return; }

        // A factor of 5 × deltaTime closes that fraction of the gap each frame; at 60 fps it is
        // about 0.083.
        _mTrans.position = Vector3.Lerp(
            _mTrans.position, _transFoot.position, 5f * Time.deltaTime);
    }
}
