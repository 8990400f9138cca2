/// <summary>
/// Player states with implicit values 0 to 3; inserting a member shifts the value of every member
/// after it.
/// </summary>
public enum enumClashPlayerState
{
    None,                            //0==无
    UnMarching,                      //1==非冲击状态
    Marching,                        //2==冲击状态
    Resurgence,                      //3==复活状态
}
