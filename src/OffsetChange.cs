/*
 * Scrolls the main texture of the renderer's first and second materials at constant speeds. Each
 * material starts after its own delay, counted from Awake or from the last Reset. Awake takes a
 * snapshot of the inspector values so that Reset can restore them if they were changed at runtime.
 */
using UnityEngine;

/// <summary>
/// 贴图UV偏移动画（A：第一个材质，B：第二个材质）
/// </summary>
public class OffsetChange : MonoBehaviour
{
    public float AStartTime;
    public float AXSpeed;
    public float AYSpeed;
    public float BStartTime;
    public float BXSpeed;
    public float BYSpeed;

    private float[] _init;
    private float _startTimePoint;
    private Material[] _materials;

    void Awake()
    {
        _init = new float[] { AStartTime, AXSpeed, AYSpeed, BStartTime, BXSpeed, BYSpeed };
        Renderer render = GetComponent<Renderer>();
        // Without a Renderer the array is empty, so Update changes nothing.
        _materials = null != render ? render.materials : new Material[0];
        _startTimePoint = Time.time;
    }

    // 还原为初始设置并重新计时
    public void Reset()
    {
        // Reset called before Awake would find no snapshot, so Awake runs first.
        if (null == _init)
        {
            Awake();
        }
        AStartTime = _init[0];
        AXSpeed = _init[1];
        AYSpeed = _init[2];
        BStartTime = _init[3];
        BXSpeed = _init[4];
        BYSpeed = _init[5];
        _startTimePoint = Time.time;
    }

    void Update()
    {
        float t = Time.time - _startTimePoint;
        if (_materials.Length > 0 && t > AStartTime)
        {
            // The offset grows linearly: with speed (0.5, 0), two seconds after AStartTime the
            // offset is (1, 0).
            _materials[0].SetTextureOffset("_MainTex", (t - AStartTime) * new Vector2(AXSpeed, AYSpeed));
        }
        if (_materials.Length > 1 && t > BStartTime)
        {
            _materials[1].SetTextureOffset("_MainTex", (t - BStartTime) * new Vector2(BXSpeed, BYSpeed));
        }
    }
}
