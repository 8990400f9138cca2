/*
 * Holds one set bonus tier: three attribute id/value pairs, attached skill ids and extra power,
 * all set once by the constructor.
 */
using System.Collections.Generic;

// One bonus tier of an equipment set, active from ReqNum worn parts.
public class SetAttr
{
    public int ReqNum;
    public int Attr1ID;
    public int Attr1Value;
    public int Attr2ID;
    public int Attr2Value;
    public int Attr3ID;
    public int Attr3Value;
    public List<int> ListAttachSkillId;
    public int ExtraPower;

    public SetAttr(int reqNum, int attr1ID, int attr1Value, int attr2ID, int attr2Value, int attr3ID, int attr3Value, List<int> listAttachSkillId, int extraPower)
    {
        ReqNum = reqNum;
        Attr1ID = attr1ID;
        Attr1Value = attr1Value;
        Attr2ID = attr2ID;
        Attr2Value = attr2Value;
        Attr3ID = attr3ID;
        Attr3Value = attr3Value;
        // Stores the caller's list by reference without copying it, so later changes to that list
        // show here.
        ListAttachSkillId = listAttachSkillId;
        ExtraPower = extraPower;
    }
}
