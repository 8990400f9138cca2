/*
 * Wanders an aim point along a path. Reset restores its rest position and starts the clock. For
 * _duration seconds, Update then steers it toward jittered copies of the _passPoss points in turn,
 * building up velocity from an acceleration.
 */
using UnityEngine;

namespace LanteDex
{
    /// <summary>
    /// 试图随机游走
    /// - 躲卡砸效果
    /// </summary>
    public class FxRandomAim : FxBase 
    {
        [SerializeField]
        private Transform _aimPoint;
        [SerializeField]
        private float _maxSpeed;          // 最大运动速度
        [SerializeField]
        private float _duration;          // 持续时间，播放时间为该值

        [SerializeField]
        private Vector3[] _passPoss;      // 经过的路线点，按照路径在视图平面内

        private Vector3 _acceleration;
        private Vector3 _velocity;
        private Vector3 _initAimPos;

        private float _startTimePoint = float.MaxValue; // 播放起始时间点
        private float _lastPassIndex = -1;

        public override void Reset()
        {
            base.Reset();
            _aimPoint.position = _initAimPos;

            _startTimePoint = GameTime.time;
            _acceleration = Vector3.zero;
            _velocity = Vector3.zero;
            _lastPassIndex = -1;
        }

        private void Awake()
        {
            _initAimPos = _aimPoint.position;
        }

        private void Update()
        {
            float time = GameTime.time - _startTimePoint;

            if (time < 0.0f || time >= _duration)
                return;

            // The duration is split evenly among the points; for example, four points over 2 s
            // select a new target every 0.5 s.
            int passIndex = (int)(_passPoss.Length * time / _duration);

            if (passIndex >= _passPoss.Length)
                return;

            if (passIndex > _lastPassIndex)
            {
                _lastPassIndex = passIndex;
                // 设置目标点
                Vector3 targetPos = _passPoss[passIndex];
                // Each target is scaled by a random 0.85 to 1.15, then shifted by up to 0.92 in x
                // and 0.62 in y.
                targetPos.x = targetPos.x * Random.Range(0.85f, 1.15f);
                targetPos.y = targetPos.y * Random.Range(0.85f, 1.15f);
                targetPos.x = targetPos.x + Random.Range(-0.92f, 0.92f);
                targetPos.y = targetPos.y + Random.Range(-0.62f, 0.62f);
                // 设置加速度
                _acceleration = (targetPos - _aimPoint.position) * _maxSpeed;
            }

            _velocity += _acceleration * GameTime.deltaTime;
            _aimPoint.position += _velocity * GameTime.deltaTime;
        }
	}
}
