/*
 * Keeps this object positioned over a point _height units above a target transform. It projects
 * that point to the screen with the model camera and back into the UI camera's world space, every
 * LateUpdate or on ForceUpdate. Nothing moves until Init succeeds, and Init ignores calls where
 * any argument is null.
 */
using UnityEngine;

public class PetUIFix : MonoBehaviour
{
    private Transform _mTrans;
    private Camera _camUI;
    private Camera _camModel;
    private Transform _transModel;

    private float _height;

    public void Init(Camera CameraUI, Camera CameraMain, Transform trans, float height = 0)
    {
        if (null == CameraUI || null == CameraMain || null == trans)
        {
            return;
        }
        _camUI = CameraUI;
        _camModel = CameraMain;
        _transModel = trans;

        _height = height;
    }

    public void ForceUpdate()
    {
        FixPos();
    }

    void Awake()
    {
        _mTrans = transform;
    }
    void LateUpdate()
    {
        FixPos();
    }

    void FixPos()
    {
        if (null == _camUI || null == _camModel || null == _transModel)
        {
            return;
        }
        Vector3 pos = _camModel.WorldToScreenPoint(_transModel.position + _height * Vector3.up);

        pos = _camUI.ScreenToWorldPoint(pos);
        // The z from WorldToScreenPoint is the distance from the model camera, which
        // ScreenToWorldPoint reads as distance from the UI camera; zeroing it afterwards places
        // the object at world z 0.
        pos.z = 0;

        if (null != _mTrans)
        {
            _mTrans.position = pos;
        }
    }
}
