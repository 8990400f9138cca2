/*
 * Scrubs a camera animation by dragging. Each drag delta on the chosen axis is clamped to ±40,
 * scaled by DragSpeed and added to a 0–1 progress as -delta/640. The first animation state is then
 * set to that normalized time and sampled once. After release, LateUpdate moves the last delta
 * toward zero and keeps applying it, scaled by AttenuationValue, so the camera glides to a stop.
 * On_Drag fires every frame the delta is non-zero.
 */
using UnityEngine;

/// <summary>
/// 拖动镜头查看 left & right
/// </summary>
public class MainCitySlideControl : MonoBehaviour
{
    public delegate void DragHandler();

    public enum DirectionS
    {
        Horizon = 0,
        Verticle = 1
    }

    /// <summary>
    /// Invoked whenever the camera pose changes here; MainCityCamera also calls it while animating.
    /// </summary>
    public DragHandler On_Drag;

    /// x轴方向拖动的速度
    public float DragSpeed = 1f;

    /// 拖动镜头每帧的衰减值
    public float AttenuationValue = 1f;

    /// 默认初始值
    public float InitFactor = 0.5f;

    [SerializeField]
    private Animation _TargetAnimation;

    /// <summary>
    /// Copy of the last clamped progress, written after each sample.
    /// </summary>
    public float XXX;

    public DirectionS direction;

    private AnimationState _curAnimState;

    /// <summary>
    /// Last scaled drag delta; LateUpdate decays it and uses it for the glide.
    /// </summary>
    private Vector2 _screenDelta;

    private float _sliderDeltaV;

    private bool _isPress;

    private bool _enableDrag;

    /// 镜头在动画文件中的进度百分比 0f-1f
    public float Factor
    {
        get { return _sliderDeltaV; }
    }

    public bool enableDrag
    {
        get { return _enableDrag; }
        set { _enableDrag = value; }
    }

    /// <summary>
    /// 拖拽事件
    /// </summary>
    /// <param name="delta">偏移量</param>
    public void OnDrag(Vector2 delta)
    {
        if (!_enableDrag)
        {
            return;
        }

        Vector2 tempDelta = delta;
        if (direction == DirectionS.Horizon)
        {
            _screenDelta = new Vector2(Mathf.Clamp(tempDelta.x, -40f, 40f), tempDelta.y) * DragSpeed;
            MoveCamera(_screenDelta.x);
        }
        else if (direction == DirectionS.Verticle)
        {
            _screenDelta = new Vector2(tempDelta.x, Mathf.Clamp(tempDelta.y, -40f, 40f)) * DragSpeed;
            MoveCamera(_screenDelta.y);
        }
    }

    /// <summary>
    /// 按下事件
    /// </summary>
    /// <param name="press">如果为 true 是按下</param>
    private void OnPress(bool press)
    {
        _isPress = press;
    }

    /// <summary>
    /// 移动镜头
    /// 
    /// 注：总长 640 像素
    /// </summary>
    /// <param name="deltaV">移动的像素值</param>
    private void MoveCamera(float deltaV, bool IsAttenuation = false)
    {
        if (IsAttenuation)
        {
            // A delta of 64 px moves progress by −0.1, so dragging in the positive direction moves
            // the animation backward.
            _sliderDeltaV += -deltaV / 640f * AttenuationValue;
        }
        else
        {
            _sliderDeltaV += -deltaV / 640f;
        }
        CameraAnimSample();
    }

    private void CameraAnimSample()
    {
        if (null == _TargetAnimation || null == _curAnimState)
        {
            return;
        }

        // Progress is clamped only here, so it stays raw when no animation state was found.
        _sliderDeltaV = Mathf.Clamp01(_sliderDeltaV);

        _curAnimState.normalizedTime = _sliderDeltaV;

        // Play enables the state, Sample writes the pose for the set time, and Stop keeps playback
        // from advancing past it.
        _TargetAnimation.Play();
        _TargetAnimation.Sample();
        _TargetAnimation.Stop();

        XXX = _sliderDeltaV;
    }

    private void Awake()
    {
        _enableDrag = true;
    }

    private void Start()
    {
        // Only the first state of the Animation is used; the loop always breaks after one.
        foreach (AnimationState state in _TargetAnimation)
        {
            if (_TargetAnimation != null)
            {
                _curAnimState = state;
            }
            break;
        }
        // Starts the camera at InitFactor, 0.5 by default, the middle of the clip.
        Sample(this.InitFactor);
    }

    public void Sample(float factor)
    {
        if (null == _curAnimState)
        {
            return;
        }

        // Sets progress directly; CameraAnimSample then clamps it to 0–1.
        _curAnimState.normalizedTime = _sliderDeltaV=factor;

        CameraAnimSample();
    }

    private void LateUpdate()
    {
        if (direction == DirectionS.Horizon)
        {
            if (_screenDelta.x != 0.0f)
            {
                // Decays at 60 units per second, so a full 40 delta stops in about two thirds of a
                // second. While pressed, the delta still decays and On_Drag still fires, but the
                // camera moves only through OnDrag.
                _screenDelta = Vector2.MoveTowards(_screenDelta, new Vector2(0, _screenDelta.y), Time.deltaTime * 60f);
                if (!_isPress)
                {
                    MoveCamera(_screenDelta.x, true);
                }
                if (On_Drag != null)
                {
                    On_Drag();
                }
            }
        }
        else if (direction == DirectionS.Verticle)
        {
            if (_screenDelta.y != 0.0f)
            {
                _screenDelta = Vector2.MoveTowards(_screenDelta, new Vector2(_screenDelta.x, 0), Time.deltaTime * 60f);
                if (!_isPress)
                {
                    MoveCamera(_screenDelta.y, true);
                }
                if (On_Drag != null)
                {
                    On_Drag();
                }
            }
        }
    }
}
