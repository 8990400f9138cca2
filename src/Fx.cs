/// <summary> 特效数据 </summary>
public class Fx
{
    /// <summary> 特效路径 </summary>
    public string path;
    /// <summary> 销毁时间 </summary>
    public float life;
    /// <summary> 追踪时间 </summary>
    public float traceTime;
    /// <summary> 展示延时 </summary>
    public float delay;
    /// <summary> 旋转 </summary>
    public bool isRotate;
    /// <summary> 缩放 </summary>
    public bool isZoom;
}
