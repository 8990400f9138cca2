public class EquipSetData
{
    public int SetID;
    public string SetName;
    public int SetReqNum;
}
