/*
 * Plain data for an activity record. Its times are kept as unparsed strings, up to five award and
 * number pairs sit in separate fields, and the special item id list starts empty.
 */
using System.Collections.Generic;

public class NewActivity
{
    public int Index;
    public int Type;
    public string m_TypeName;
    public string StartText;
    public string StartTime;
    public string AwardStartTime;
    public string AwardEndTime;
    public string EndTime;
    public string StartContent;
    public int ReachItem;
    public int NeedItem1;
    public int NeedItem2;
    public int Award1;
    public int Number1;
    public int Award2;
    public int Number2;
    public int Award3;
    public int Number3;
    public int Award4;
    public int Number4;
    public int Award5;
    public int Number5;
    public int ServerID;
    public List<int> SpecialItemID = new List<int>();
}
