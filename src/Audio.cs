/// <summary>
/// 音效数据
/// </summary>
public class Audio
{
    /// <summary> 音效名称 </summary>
    public string name;
    /// <summary> 音效路径 </summary>
    public string path;
    /// <summary> 音效音量 </summary>
    public int volume;
    /// <summary> 是否循环 </summary>
    public bool isLoop;
    /// <summary> 生存时间 </summary>
    public float life;
    /// <summary> 延时 </summary>
    public float delay;
    /// <summary> 剪裁开始时间 </summary>
    public float startTime;
}
