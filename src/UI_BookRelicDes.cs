/*
 * Fills the description panel for one relic item: the profession line, the item name, a hero head,
 * the extra skill icons and four strength attribute icons. Init stores the id, then looks up the
 * item data, the amulet entries for that item and the profession from the first entry's profession
 * index. If any of these lookups is missing, it returns early and the panel keeps its previous
 * contents. InitSkillIcons and InitStrenthAtrIcons fetch the amulet list again by the stored
 * _ItemId, so Init must set the id before calling them. At the end the scroll view goes back to
 * its start position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_BookRelicDes : MonoBehaviour
{
    [SerializeField]
    private HeroHeadIcon _HeroHead;
    [SerializeField]
    private UILabel _LabelProfessionName;
    
    [SerializeField]
    private UILabel _LabelItemName;
    
    [SerializeField]
    private UIScrollView _ScrowView;

    [SerializeField]
    private List<SkillIcon> _ListRelicSkillIcons = new List<SkillIcon>();

    [SerializeField]
    private List<RelicStrenthAtrIcon> _ListRelicStrenthAtrIcons = new List<RelicStrenthAtrIcon>();

    private int _ItemId;

    public void Init(int itemId)
    {
        // Stored before any early return, so the helpers read the latest id.
        _ItemId = itemId;

        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        if (itemData == null)
        {
            return;
        }
        List<AmuletData> amuletDateList = CsharpSingleton<DataLoad>.Instance.GetAmuletListByItemID(itemId);
        if (amuletDateList.IsNullOrEmpty())
        {
            return;
        }
        // The profession comes from the first amulet entry only.
        Job professioin = CsharpSingleton<DataLoad>.Instance.GetFirstFromProIndex(amuletDateList[0].GetProindexNeed());
        if (professioin == null)
        {
            return;
        }
        //文物需求职业
        string[] professioinNames = amuletDateList[0].AmuletName.Split(new char[1] { ' ' });
        // For a name of more than one word, such as "A B", the label shows "A" plus a space and
        // the tip text. For a single word it shows only a space and the tip text.
        if (professioinNames.Length > 1)
        {
            _LabelProfessionName.SetTextEx(
                professioinNames[0] + " " + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BookRelicDes1"));
        }
        else
        {
            _LabelProfessionName.SetTextEx(" " + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BookRelicDes1"));
        }

        //文物物品名
        _LabelItemName.SetTextEx(itemData.Name);

        _HeroHead.Init(professioin.Profession);
        // Clears the name the head icon would otherwise show.
        _HeroHead.SetNameValue(string.Empty);
        InitSkillIcons();
        InitStrenthAtrIcons();

        if (null != _ScrowView)
        {
            _ScrowView.ResetPosition();
        }
    }

    /// <summary>
    /// 显示额外技能
    /// </summary>
    private void InitSkillIcons()
    {
        //先默认不显示
        for (int i = 0; i < _ListRelicSkillIcons.Count; i++)
        {
            // Every icon is hidden first, so slots beyond the number of amulets stay hidden.
            _ListRelicSkillIcons[i].SetActiveEx(false);
        }

        List<AmuletData> amuletDateList = CsharpSingleton<DataLoad>.Instance.GetAmuletListByItemID(_ItemId);
        if (amuletDateList.IsNullOrEmpty())
        {
            return;
        }
        //按 Rank 排序
        amuletDateList.Sort((AmuletData A, AmuletData B) => { return A.Rank - B.Rank; });
        for (int i = 0; i < amuletDateList.Count; i++)
        {
            // A null entry leaves its slot hidden.
            if (amuletDateList[i] == null)
            {
                continue;
            }
            // Amulets beyond the number of icons are not shown.
            if (i >= _ListRelicSkillIcons.Count)
            {
                continue;
            }
            _ListRelicSkillIcons[i].Init(amuletDateList[i].SpercialSkillID);
            _ListRelicSkillIcons[i].SetActiveEx(true);
            // Shrinks each shown skill icon to 0.78 of its normal size.
            _ListRelicSkillIcons[i].transform.localScale = 0.78f * Vector3.one;
            _ListRelicSkillIcons[i].SetName(string.Empty);
        }

    }

    /// <summary>
    /// 显示额外属性
    /// </summary>
    private void InitStrenthAtrIcons()
    {
        for (int i = 0; i < _ListRelicStrenthAtrIcons.Count; i++)
        {
            _ListRelicStrenthAtrIcons[i].SetActiveEx(false);
        }
        List<AmuletData> amuletDateList = CsharpSingleton<DataLoad>.Instance.GetAmuletListByItemID(_ItemId);
        if (amuletDateList.IsNullOrEmpty())
        {
            return;
        }

        // With fewer than four icons, all of them stay hidden.
        if (_ListRelicStrenthAtrIcons.Count < 4)
        {
            return;
        }

        _ListRelicStrenthAtrIcons[0].SetActiveEx(true);
        _ListRelicStrenthAtrIcons[1].SetActiveEx(true);
        _ListRelicStrenthAtrIcons[2].SetActiveEx(true);
        _ListRelicStrenthAtrIcons[3].SetActiveEx(true);

        // The four strengths all come from the first amulet entry in the list.
        _ListRelicStrenthAtrIcons[0].Init(amuletDateList[0].Strength1);
        _ListRelicStrenthAtrIcons[1].Init(amuletDateList[0].Strength2);
        _ListRelicStrenthAtrIcons[2].Init(amuletDateList[0].Strength3);
        _ListRelicStrenthAtrIcons[3].Init(amuletDateList[0].Strength4);
    }

}
