// 宝物显示属性奖励界面
//

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a jewel's icon next to a row of reward items. Init sets the icon, and the reward rows are
/// then filled for a single attribute of the jewel.
/// </summary>
public class UI_JewelAward : MonoBehaviour
{
    #region 成员变量
    //宝物icon
    [SerializeField]
    private JewelIcon _Icon;
    //宝物的属性奖励
    [SerializeField]
    private List<UI_JewelAwardIcon> m_lstJewelAwardIcon;
    #endregion

    #region 成员函数
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(clientmsg.JewelInfo info)
    {
        _Icon.Init((int)info.jewelID, 0, false);
        //属性奖励的icon的初始化
        InitAwardIcon((int)info.jewelID, info);
    }
    /// <summary>
    /// All rows are hidden first. If the jewel lookup fails or all three attributes are zero, no
    /// rows from an earlier jewel stay on screen. Only the first nonzero of Attr1, Attr2, Attr3 is
    /// shown: with Attr1 = 0 and Attr2 = 5, attribute 5 is used and Attr3 is ignored.
    /// </summary>
    private void InitAwardIcon(int id, clientmsg.JewelInfo info)
    {
        //先将属性奖励icon隐藏
        for(int i=0;i< m_lstJewelAwardIcon.Count;i++)
        {
            m_lstJewelAwardIcon[i].SetActiveEx(false);
        }
        //从表格中找到宝物data
        Jewel data_jewel = CsharpSingleton<DataLoad>.Instance.GetJewelData(id);
        if (null == data_jewel)
        {
            return;
        }
        //显示奖励icon
        if (0 != data_jewel.Attr1)
        {
            SetAwardIcon(data_jewel.Attr1, info);
            return;
        }
        if (0 != data_jewel.Attr2)
        {
            SetAwardIcon(data_jewel.Attr2, info);
            return;
        }
        if (0 != data_jewel.Attr3)
        {
            SetAwardIcon(data_jewel.Attr3, info);
            return;
        }
    }
    /// <summary>
    /// Looks up the wash row by attribute type and leaves the rows hidden if that row or the
    /// formation is missing. The current count is the val of the entry in info.wash.lst_attrval
    /// whose attrId matches. If several entries match, the last one wins; with no match or a null
    /// wash the count is 0.
    /// </summary>
    private void SetAwardIcon(int atttype, clientmsg.JewelInfo info)
    {
        JewelWash data_jewelWash = CsharpSingleton<DataLoad>.Instance.GetJewelWashByAttType(atttype);
        if(null == data_jewelWash)
        {
            return;
        }
        if(null==CsharpSingleton<EmbattleData>.Instance.Formation)
        {
            return;
        }
        //当前次数
        int nownum = 0;
        //检查当前数据激活属性是否一致
        if (null == info.wash)
        {
            nownum = 0;
        }
        else
        {
            foreach (clientmsg.SingleAttrVal attr in info.wash.lst_attrval)
            {
                if(attr.attrId== atttype)
                {
                    //当前次数
                    nownum = (int)attr.val;
                }
            }
        }
        // Slot i gets rank i + 1, so the slots map to the table's tiers in order. Every row gets
        // the same count and equip flag.
        for(int i=0; i< m_lstJewelAwardIcon.Count;i++)
        {
            m_lstJewelAwardIcon[i].Init(data_jewelWash.WashQueue, nownum, i + 1, info.equip);
            m_lstJewelAwardIcon[i].SetActiveEx(true);
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        // Close only hides the object; the content is rebuilt on the next Init.
        gameObject.SetActiveEx(false);
    }
    #endregion
}
