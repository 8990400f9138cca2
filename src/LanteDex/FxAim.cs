/*
 * Plays an aiming effect toward a world position. Play maps the target onto the effect's plane and
 * resets the parts. Update then spirals the aim point onto the target over _aimDuration, and for
 * the next _shootDuration seconds it shrinks, spins and restores the sight and zoom glass. Timing
 * uses GameTime.time from Play.
 */
using UnityEngine;

namespace LanteDex
{
    /// <summary>
    /// 瞄准效果
    /// </summary>
	public class FxAim : FxBase
    {
        [SerializeField]
        private Transform _aimPoint;
        [SerializeField]
        private Transform _sightPoint;
        [SerializeField]
        private Transform _zoomGlassPoint;
        [SerializeField]
        private float _aimDuration;       // 瞄准时间（秒）
        [SerializeField]
        private float _shootDuration;     // 射击时间（秒）
        [SerializeField]
        private float _radiusRatio;       // 螺旋半径倍率，倍率越大螺旋越长
        [SerializeField]
        private float _rotateAngleSpeed;  // 螺旋瞄准角速度（360/秒）

        private float _initR;             // 最初半径
        private Vector3 _targetPos;       // 瞄准目标位置
        private Vector3 _initAimPos;
        private Vector3 _initSightScale;
        private Vector3 _initZoomGlassScale;

        /// <summary>
        /// Starting at float.MaxValue makes elapsed time negative, so Update does nothing until
        /// Play is called.
        /// </summary>
        private float _startTimePoint = float.MaxValue; // 播放起始时间点

        /// <summary>
        /// 播放 - pos为目标位置（世界坐标）
        /// </summary>
        public void Play(Vector3 pos)
        {
            var pv = Camera.main.WorldToViewportPoint(pos);
            float wScreenRatioToOne = (float)Screen.width / (float)Screen.height / (1.5f / 1.0f); // screenRatio == 1 -> 1
            // The viewport centre maps to the origin. For example, pv.x = 0.75 on a 16:9 screen
            // gives a width factor of about 1.185, so x = -8 × 0.25 × 1.185 ≈ -2.37.
            _targetPos = new Vector3(-8.0f * (pv.x - 0.5f) * wScreenRatioToOne, 5.3f * (pv.y - 0.5f), 0.0f);

            _startTimePoint = GameTime.time;
            _aimPoint.position = _initAimPos;
            _sightPoint.localScale = _initSightScale;
            _zoomGlassPoint.localScale = _initZoomGlassScale;

            _initR = Vector3.Distance(_initAimPos, _targetPos);
        }

        private void Awake()
        {
            _initAimPos = _aimPoint.position;
            _initSightScale = _sightPoint.localScale;
            _initZoomGlassScale = _zoomGlassPoint.localScale;
        }

        // Update is called once per frame
        private void Update()
        {
            // 按照 time - _startTimePoint 的值，来对各元素的状态值进行运算和修改。
            float time = GameTime.time - _startTimePoint;

            if (time < 0.0f)
                return;
            if (time < _aimDuration)
            {
                // The radius falls linearly to zero over the aim phase, so at half of _aimDuration
                // it is half the start radius, and at the end the point reaches the target.
                float r = _radiusRatio * _initR * (1.0f - time / _aimDuration);
                // Dividing by the duration makes the total sweep _rotateAngleSpeed degrees
                // whatever _aimDuration is.
                float angle = _rotateAngleSpeed * time / _aimDuration;
                Vector3 pos = new Vector3(MTMathf.Cos_Deg(angle), MTMathf.Sin_Deg(angle), 0.0f) * r;
                _aimPoint.position = pos + _targetPos;
            }
            else if (time < _aimDuration + _shootDuration)
            {
                // fastRotate
                float t = time - _aimDuration;
                float n = t / _shootDuration;
                // For the first 30% of the shoot phase the parts shrink linearly to 0.76 (sight)
                // and 0.73 (glass) of rest while the glass spins. After that, both ease back to
                // rest and the glass turns the other way.
                if (n < 0.3f)
                {
                    _sightPoint.localScale = _initSightScale * (1.0f - 0.8f * n);
                    _zoomGlassPoint.localScale = _initZoomGlassScale * (1.0f - 0.9f * n);
                    _zoomGlassPoint.Rotate(0.0f, 0.0f, 360.0f * GameTime.deltaTime);
                }
                else
                {
                    _sightPoint.localScale = Vector3.Lerp(_sightPoint.localScale, _initSightScale, 5.0f * GameTime.deltaTime);
                    _zoomGlassPoint.localScale = Vector3.Lerp(_zoomGlassPoint.localScale, _initZoomGlassScale, 5.0f * GameTime.deltaTime);
                    _zoomGlassPoint.Rotate(0.0f, 0.0f, -154.28572f * GameTime.deltaTime);
                }
            }
        }
	}
}
