/// <summary>
/// Values are matched by number.
/// </summary>
public enum VoiceType
{
    Born = 0,   //入场
    Death = 1,  //死亡
    Ultra = 2,  //大招
}
