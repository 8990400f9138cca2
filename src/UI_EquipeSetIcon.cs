/*
 * Fills one equipment-set panel: the set name with owned and required counts, the part names split
 * across two labels, and each bonus tier with its attributes and skills, coloured by whether it is
 * active. Init must run first, because it stores the owned ids, the first part id and the number
 * of active tiers. OnBtnToHandBook later passes that stored state to the handbook UI.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_EquipeSetIcon : MonoBehaviour {

    [SerializeField]
    private UILabel _LabelSetName;

    [SerializeField]
    private UILabel _LabelCurSetAddAttr;

    [SerializeField]
    private UILabel _LabelHelpSetAddAttr;
    [SerializeField]
    private GameObject _ButtonHandBook;
    /// <summary>
    /// Id of the set's first part, which is passed to the handbook.
    /// </summary>
    private int _ItemPathId;

    /// <summary>
    /// When IsLevelNeed is false, every tier is shown as inactive. An unknown SetId returns before
    /// any label or stored field changes.
    /// </summary>
    public void Init(int SetId, List<int>ListEquips, bool IsLevelNeed=true)
    {
        EquipSetData setData = CsharpSingleton<DataLoad>.Instance.GetEquipSetData(SetId);
        if (setData == null)
        {
            return;
        }


        string curSetAddAttr = string.Empty;
        string helpSetAddAttr = string.Empty;
        int count = 1;
        var LListEquips = CsharpSingleton<DataLoad>.Instance.GetEquipSetParts(SetId);
        _ListEquips.Clear();
        _ListEquips.AddRange(ListEquips);
        _ItemPathId = LListEquips.First.Value;
        // count alternates 1, 2, 1, 2, so the first, third and fifth parts go to the current label
        // and the second and fourth to the helper label. Owned parts are blue and the rest are
        // grey.
        for (var node = LListEquips.First; node != null; node = node.Next)
        {
            if (ListEquips.Contains(node.Value))
            {
                ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(node.Value);
                if (itemData != null)
                {
                    if (count >= 2)
                    {
                        helpSetAddAttr += "[1e90ff]" + itemData.Name + "[-]\n";
                    }
                    else
                    {
                        curSetAddAttr += "[1e90ff]" + itemData.Name + "[-]\n";
                    }
                }

            }
            else
            {
                ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(node.Value);
                if (itemData != null)
                {
                    if (count >= 2)
                    {
                        helpSetAddAttr += "[9d9d9d]" + itemData.Name + "[-]\n";
                    }
                    else
                    {
                        curSetAddAttr += "[9d9d9d]" + itemData.Name + "[-]\n";
                    }
                }

            }
            if (count >= 2)
            {
                count = 1;
            }
            else
            {
                count += 1; 
            }
        }
        curSetAddAttr += "\n";
        setAttrNum = 0;
        //属性加成
        foreach (KeyValuePair<int, SetAttr> pair in setData.AttrList)
        {
            // A tier's key is its required part count, and it is compared with the full length of
            // ListEquips. For example, three ids with tiers 2 and 4 activate only tier 2, leaving
            // setAttrNum at 1.
            bool isActivite = (ListEquips.Count >= pair.Key) && IsLevelNeed ;
            if (isActivite)
            {
                setAttrNum += 1;
            }


            string color = !isActivite ? "[a9a9a9]" : "[00ff00]";
            string IsActiviteDes = !isActivite ? CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EquipeSet3") : CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EquipeSet2");

            curSetAddAttr += color + "[" + pair.Key + "]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EquipeSet4") + "[-]    " + IsActiviteDes + "\n";
            // Each of the three attribute pairs is written only when both its id and its value are
            // positive.
            if (pair.Value.Attr1ID >0 && pair.Value.Attr1Value>0)
            {
                curSetAddAttr += ItemHelper.GetItemEquipSingleAttrValueDes(pair.Value.Attr1ID, pair.Value.Attr1Value, color, true);
            }
            if (pair.Value.Attr2ID > 0 && pair.Value.Attr2Value > 0)
            {
               curSetAddAttr+= ItemHelper.GetItemEquipSingleAttrValueDes(pair.Value.Attr2ID, pair.Value.Attr2Value, color, true);
            }
            if (pair.Value.Attr3ID > 0 && pair.Value.Attr3Value > 0)
            {
                curSetAddAttr += ItemHelper.GetItemEquipSingleAttrValueDes(pair.Value.Attr3ID, pair.Value.Attr3Value, color, true);
            }
            SetSkill(pair.Value.ListAttachSkillId, isActivite, ref curSetAddAttr);
        }
        _LabelHelpSetAddAttr.SetTextEx(helpSetAddAttr);
        _LabelSetName.SetTextEx("[ffd700]" + setData.SetName + 
            "[" + ListEquips.Count + "/" +setData.SetReqNum + "][-]");
        _LabelCurSetAddAttr.SetTextEx(curSetAddAttr);
    }

    /// <summary>
    /// Appends a name line and a description line for each skill to the caller's string, skipping
    /// ids with no skill data. Literal backslash-n sequences become real line breaks. Active skills
    /// get a gold name and light text; inactive ones are all grey.
    /// </summary>
    private void SetSkill(List<int> listskills,bool Clorbool, ref string strSetAddAttr) {

        if (listskills.IsNullOrEmpty())
        {
            return;
        }

        int indexDesc;
        for (indexDesc = 0; indexDesc < listskills.Count; indexDesc++)
        {
            Skill skill  = CsharpSingleton<DataLoad>.Instance.GetSkill(listskills[indexDesc]);
            if (skill == null)
            {
                continue;
            }

            if (Clorbool) {
                strSetAddAttr += StringHelper.FormatEx("[f3bb35]{0}[-]", skill.name + "  ");
                strSetAddAttr += "\n" + StringHelper.FormatEx("[e9e8e6]{0}[-]", skill.skillDesc.Replace("\\n", "\n"));
                strSetAddAttr += "\n";
            }
            else {
                strSetAddAttr += StringHelper.FormatEx("[a9a9a9]{0}[-]", skill.name + "  ");
                strSetAddAttr += "\n" + StringHelper.FormatEx("[a9a9a9]{0}[-]", skill.skillDesc.Replace("\\n", "\n"));
                strSetAddAttr += "\n";
            }

        }
    }
#region 图鉴
    /// <summary>
    /// Both fields are written by Init and read by OnBtnToHandBook.
    /// </summary>
    private List<int> _ListEquips = new List<int>();
    private int setAttrNum;
    public void SetHandBookButton(bool value)
    {
        _ButtonHandBook.SetActiveEx(value);
    }
    /// <summary>
    /// If the first part has no item data, this returns without opening anything. Otherwise it
    /// resets ComfromAvtarOrItemDes to 0 and opens the handbook with the stored set state.
    /// </summary>
    public void OnBtnToHandBook()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle","SuitGet");
        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(_ItemPathId);
        if (data == null)
        {
            return;
        }
        CsharpSingleton<EmbattleData>.Instance.ComfromAvtarOrItemDes = 0;
        HandBookOpenData handOpenData =
            new HandBookOpenData(_ItemPathId, _ListEquips, setAttrNum, true, false);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Book, handOpenData);
    }
#endregion
}
