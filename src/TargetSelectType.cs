/// <summary>
/// NewHate is set to 14 explicitly, and the members after it continue from there.
/// </summary>
public enum TargetSelectType
{
    Front,              //前方目标
    Back,               //后方目标
    ForceSelf,          //强制选择自己     
    Random,             //随机选择
    AllDifferentRandom, //所有不同的目标随机
    LastDifferentRandom,//指定不同的目标随机
    MinHp,              //最小HP的目标
    MaxHp,              //最大HP的目标
    MinMp,              //最小MP的目标
    MaxMp,              //最大MP的目标
    DifferentRandom,    //不同的目标随机
    MinPower,           //最小战力
    MaxPower,           //最大战力
    NewHate = 14,       ///新的仇恨目标
    MaxHate,            ///最大仇恨值的目标
    Self,               //自已
    UnSelf,             //不包括自己
    Leader,             //队长
    UnLeader,           //不包括队长
    AllDifferent,       //所有不同的目标
    LastDifferent,      //不同的目标
}
