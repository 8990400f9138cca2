/*
 * Slides this object sideways as a camera turns. Each LateUpdate measures how far the y component
 * of the camera's local rotation quaternion moved since the last frame, then shifts local x by
 * that change times _DelteDrag.
 */
using UnityEngine;

namespace LanteDex
{
    public class FixUIRota : MonoBehaviour
    {
        [SerializeField]
        private  Camera _CameraTarget;

        public  float _DelteDrag;

        private Transform _mTrans;
        private float _lasteY = 0f;
        private float _deltaY = 0f;

        private void Awake()
        {
            _mTrans = transform;
        }

        private void Start()
        {
            // Seeds the previous value, so the first delta is measured from the camera's rotation
            // at Start rather than from zero.
            _lasteY = _CameraTarget.transform.localRotation.y;
        }

        private void LateUpdate()
        {
            if (null == _CameraTarget)
                return;

            _deltaY = _CameraTarget.transform.localRotation.y - _lasteY;
            _lasteY = _CameraTarget.transform.localRotation.y;

            Reset();
        }

        private void Reset()
        {
            _mTrans.transform.localPosition = new Vector3(_mTrans.transform.localPosition.x + _deltaY * _DelteDrag, _mTrans.transform.localPosition.y, _mTrans.transform.localPosition.z);
        }
    }
}
