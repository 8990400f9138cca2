/*
 * Stretches a line between two transforms each frame. Play stores the points and collapses the
 * line. Update scales _transLine along z, centres it between the points and turns this object to
 * face along them.
 */
using UnityEngine;

namespace LanteDex
{
    /// <summary>
    /// 线
    /// </summary>
    public class FxLine : MonoBehaviour
    {
        [SerializeField]
        private Transform _transLine;
        [SerializeField]
        private float _initLength;
        [SerializeField]
        private bool _allShow;

        private Transform _mTrans;
        private float _length;
        private Transform _initPoint = null;
        private Transform _endPoint = null;
        private Vector3 _initPos;
        private Vector3 _endPos;

        public  void    Play(Transform initPoint, Transform endPoint)
        {
            _initPoint = initPoint;
            _endPoint = endPoint;
            _transLine.SetLocalScaleZ(0.0f);
        }

        private void Awake()
        {
            _mTrans = transform;
            _transLine.SetLocalScaleZ(0.0f);
        }

        private void Update()
        {
            if (null == _initPoint || null == _endPoint)
                return;
            _initPos = _initPoint.position;
            // With _allShow off, the line ends at this object's own position rather than at the
            // end point.
            _endPos = _allShow ? _endPoint.position : _mTrans.position;
            _length = Vector3.Distance(_initPos, _endPos);
            // For example, a distance of 4 with _initLength 2 gives a z scale of 2.
            _transLine.SetLocalScaleZ(_length / _initLength);//local
            _transLine.position = 0.5f * (_initPos + _endPos);
            // Skipping when this object sits on the start point avoids a zero-length forward
            // direction when the line ends here.
            if (_mTrans.position != _initPos)
            {
                _mTrans.forward = _endPos - _initPos;
            }
        }
	}
}
