/// <summary>
/// Members are numbered from 0 in written order, so adding one in the middle shifts the rest.
/// </summary>
public enum enumClashOfCampBroadcast
{
    None,                //无类型
    LM_OccupyX,          //LM占领X
    BL_OccupyX,          //BL占领X
    LM_marchX,           //LM冲击X
    BL_marchX,           //BL冲击X
    Camp_LMwin,          //LM阵营胜利
    Camp_BLwin,          //BL阵营胜利
    Camp_tie,            //阵营平局
    Camp_CampNoneStart,
    Camp_CampSelfDie,    //阵营自己死亡
}
