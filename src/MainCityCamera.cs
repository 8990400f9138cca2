/*
 * Moves a child camera between poses in LateUpdate. GazeAt eases toward a target's position plus
 * an offset and its rotation, and UnGazeAt eases back to the pose saved before the first gaze.
 * LookAround follows one Bezier line while looking at points on another, then eases back to the
 * pose it started from. Each entry call sets the state, restarts the clock and turns off dragging
 * on the slide control. Once elapsed time passes the duration, the camera snaps to the
 * destination, the state returns to None and On_Drag fires. The three entry calls use slideControl
 * without a null check, so it must be assigned first.
 */
using UnityEngine;

/// <summary>
/// 主界面镜头管理
/// </summary>
public class MainCityCamera : MonoBehaviour
{
    /// 手势状态
    private enum State
    {
        None,
        Gaze,
        UnGaze,
        Around
    }

    /// <summary>
    /// Share of the Bezier run added on for the return glide; with a line duration of 5 the whole
    /// move lasts 6.8 seconds, the last 1.8 spent easing back.
    /// </summary>
    private const float AROUND_EXTRA_RATIO = 0.36f;

    [SerializeField]
    private BezierWayLine _selfWayLine;

    [SerializeField]
    private BezierWayLine _targetWayLine;

    /// <summary>
    /// Any value other than None keeps LateUpdate driving the camera and makes isGazeing true,
    /// including during UnGaze and Around.
    /// </summary>
    private State _state;

    private Camera _camera;

    /// 是否处于被聚焦的状态（无此标注为处于已还原视角状态）
    private bool _isGazed;

    private float _duration;

    private float _expendTime;

    /// <summary>
    /// Length of the Bezier part of LookAround; elapsed time beyond it belongs to the return glide.
    /// </summary>
    private float _pairDuration;

    /// \brief 开始动画缩放的时间点
    private float _lookedTimePoint;

    /// <summary>
    /// Pose LateUpdate eases toward and snaps to when the duration runs out.
    /// </summary>
    private Vector3 _desPos;

    /// <summary>
    /// Pose saved by the first GazeAt; UnGazeAt sets it as the destination.
    /// </summary>
    private Vector3 _initPos;

    private Quaternion _desQua;

    private Quaternion _initQua;

    private MainCitySlideControl _slideControl;

    public float duration
    {
        get { return _duration; }
    }

    public bool isGazeing
    {
        get { return _state != State.None; }
    }

    public MainCitySlideControl slideControl
    {
        set { _slideControl = value; }
    }

    /// <summary>
    /// 围绕目标匀速移动
    /// </summary>
    public bool LookAround()
    {
        // A LookAround already running is not restarted; any other state, including a gaze in
        // progress, is replaced.
        if (_state == State.Around)
        {
            return false;
        }

        if (null == _selfWayLine
           || null == _targetWayLine)
        {
            return false;
        }

        _state = State.Around;

        _slideControl.enableDrag = false;
        _lookedTimePoint = Time.time;

        // The whole move lasts 1.36 times the line duration: the Bezier run first, then the
        // remainder eases back to the pose captured below.
        _pairDuration = _selfWayLine.duration;
        _duration = (1f + AROUND_EXTRA_RATIO) * _pairDuration;

        // The destination is the current pose, so the camera comes back to where it was when
        // LookAround was called.
        _desPos = _camera.transform.position;
        _desQua = _camera.transform.rotation;

        return true;
    }

    public bool GazeAt(Transform target, float duration, Vector3 offset, float fieldOfView = 0f)
    {
        // Only a repeated Gaze is refused; calling during UnGaze or Around redirects the camera
        // from wherever it is now.
        if (_state == State.Gaze)
        {
            return false;
        }
        
        if (null == target)
        {
            return false;
        }

        bool wasGazed = _isGazed;
        _isGazed = true;
        _state = State.Gaze;

        _slideControl.enableDrag = false;
        _duration = duration;

        _lookedTimePoint = Time.time;
        // The pose saved before the first gaze is what UnGazeAt restores to, so a second GazeAt
        // keeps it instead of saving the already-moved pose.
        if (!wasGazed)
        {
            _initPos = _camera.transform.position;
            _initQua = _camera.transform.rotation;
        }

        _desPos = target.position + offset;
        _desQua = target.rotation;

        return true;
    }

    public bool UnGazeAt(float duration)
    {
        if (_state == State.UnGaze)
        {
            return false;
        }

        // Only a camera left gazed can go back, since _initPos is set only by GazeAt.
        if (!_isGazed)
        {
            return false;
        }

        _isGazed = false;
        _state = State.UnGaze;

        _slideControl.enableDrag = false;
        _duration = duration;

        _lookedTimePoint = Time.time;

        _desPos = _initPos;
        _desQua = _initQua;

        return true;
    }

    private void Awake()
    {
        _state = State.None;
        // Takes the first Camera on this object or its children; every later camera access assumes
        // one was found.
        _camera = GetComponentInChildren<Camera>();
    }

    private void LateUpdate()
    {
        if (_state == State.None)
        {
            return;
        }

        // A negative duration leaves the state set but freezes the camera.
        if (_duration < 0f)
        {
            return;
        }

        _expendTime = Time.time - _lookedTimePoint;
        // Returns when no time has passed since the entry call, so the easing below never divides
        // by a zero elapsed time.
        if (_expendTime <= 0f)
        {
            return;
        }

        // Snapping at the end makes the pose exact, since the Lerp easing below only narrows the
        // gap.
        if (_expendTime > _duration)
        {
            _state = State.None;

            _camera.transform.position = _desPos;
            _camera.transform.rotation = _desQua;

            if (null != _slideControl && null != _slideControl.On_Drag)
            {
                _slideControl.On_Drag();
            }

            return;
        }

        if (_state == State.Gaze || _state == State.UnGaze)
        {
            // The step grows with elapsed time. For duration 2, elapsed 1 and a 0.02 s frame:
            // 0.02/2 × 10×1/2 = 0.05, so the camera covers 5% of the remaining gap that frame.
            float percent = (1f / _duration) * Time.deltaTime;
            percent *= 10f * _expendTime / _duration;

            _camera.transform.position = Vector3.Lerp(_camera.transform.position, _desPos, percent);
            _camera.transform.rotation = Quaternion.Lerp(_camera.transform.rotation, _desQua, percent);
            if (null != _slideControl && null != _slideControl.On_Drag)
            {
                _slideControl.On_Drag();
            }

        }
        else if (_state == State.Around)
        {
            // During the Bezier part both lines are sampled at the same elapsed time: the camera
            // sits on one and faces the other.
            if (_expendTime <= _pairDuration)
            {
                _camera.transform.position = _selfWayLine.GetPosition(_expendTime);
                _camera.transform.LookAt(_targetWayLine.GetPosition(_expendTime));
                if (null != _slideControl && null != _slideControl.On_Drag)
                {
                    _slideControl.On_Drag();
                }
            }
            else
            {
                // The same easing as Gaze, but measured only over the time after the Bezier run.
                float remainDuration = _duration - _pairDuration;
                float remainExpend = _expendTime - _pairDuration;

                float percent = (1f / remainDuration) * Time.deltaTime;
                percent *= 10f * remainExpend / remainDuration;

                _camera.transform.position = Vector3.Lerp(_camera.transform.position, _desPos, percent);
                _camera.transform.rotation = Quaternion.Lerp(_camera.transform.rotation, _desQua, percent);
                if (null != _slideControl && null != _slideControl.On_Drag)
                {
                    _slideControl.On_Drag();
                }
            }
        }
    }
}
