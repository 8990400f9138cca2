/// <summary>
/// Plain record of a frame's id, icon, name and item id.
/// </summary>
public class Frame
{
    public int FrameID;
    public string Icon;
    public string Name;
    public int ItemID;
}
