/// <summary>
/// Members are numbered from 0 in written order.
/// </summary>
public enum TriggerTimeType
{
    Enter,      //进入攻击状态
    Select,     //选择目标成功之后
    Hit,        //攻击打中
    Damage,     //伤害打出
}
