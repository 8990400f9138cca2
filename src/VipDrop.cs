/// <summary>
/// Pairs two integers, VipIndex and VipNum, which the constructor sets together.
/// </summary>
public class VipDrop
{
    public int VipIndex;
    public int VipNum;

    public VipDrop(int vipindex, int vipnum)
    {
        VipIndex = vipindex;
        VipNum = vipnum;
    }
}
