/*
 * Fills a level-up panel comparing the old and new mine level: the level names, the energy cost
 * per dig and the dig count limit, each looked up by level in the produce tables. Close only hides
 * the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class MineLevelUp : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelOldLevel;
    [SerializeField]
    private UILabel m_LabelNowLevel;
    [SerializeField]
    private UILabel m_LabelOldCost;
    [SerializeField]
    private UILabel m_LabelNowCost;
    [SerializeField]
    private UILabel m_LabelOldLimit;
    [SerializeField]
    private UILabel m_NowLimit;

    public void Init(int oldLevel,int NowLevel)
    {
        string[] strArr = JsonHelper.ToStringArray(DataLoad.Instance.GetProduceText("ProLevelName"));

        if (strArr != null)
        {
            // Levels start at 1, so level n reads name index n - 1; for example, level 1 uses
            // strArr[0].
            m_LabelOldLevel.SetTextEx(strArr[oldLevel - 1]);
            m_LabelNowLevel.SetTextEx(strArr[NowLevel - 1]);

            List<ItemDrop> dic = new List<ItemDrop>(DataLoad.Instance.GetProduceCondition("MineEnergy"));
            // Each loop stops at the new level's row, so the old value is written only when its
            // row comes first. When both levels are equal, only the old label is set.
            foreach (var child in dic)
            {
                if (child.ItemID==oldLevel)
                {
                    m_LabelOldCost.SetTextEx(child.ItemNum.ToString());
                }
                else if (child.ItemID == NowLevel)
                {
                    m_LabelNowCost.SetTextEx(child.ItemNum.ToString());
                    break;
                }
            }


            List<ItemDrop> dic2 = new List<ItemDrop>(DataLoad.Instance.GetProduceCondition("MineCount"));
            foreach (var child in dic2)
            {
                if (child.ItemID == oldLevel)
                {
                    m_LabelOldLimit.SetTextEx(child.ItemNum.ToString());
                }
                else if (child.ItemID == NowLevel)
                {
                    m_NowLimit.SetTextEx(child.ItemNum.ToString());
                    break;
                }
            }
        }
    }

    public void Close()
    {
        gameObject.SetActiveEx(false);
    }
}
