/*
 * Shows one owned jewel as a selectable icon. Init fills the icon, level label, name and an
 * attribute description from a CItem, using the jewel and strength tables. BtnDownClick passes
 * this instance to the handler assigned to BtnJewelIconDown, and SetSelect toggles the selection
 * mark. GetTextDes combines, per attribute id, the base value, the strength-level bonus and any
 * wash values. Wash attributes that match none of the jewel's own attributes are appended after
 * them.
 */
using UnityEngine;
using clientmsg;
using System.Collections.Generic;

public class UI_HadJewelIcon : MonoBehaviour
{
    [SerializeField]
    JewelIcon _JewelIcon;
    [SerializeField]
    UILabel    m_LabelJewelLevel;
    [SerializeField]
    UILabel    m_LabelJewelName;
    [SerializeField]
    UILabel    m_LabelJewelDes;
    [SerializeField]
    GameObject _SelectMarkObj;

    public delegate void Fuse(UI_HadJewelIcon icon);
    /// <summary>
    /// Called with this icon when it is clicked; if nothing is assigned, the click does nothing.
    /// </summary>
    public Fuse BtnJewelIconDown;

    public int JewelID;
    public int ItemIndex;
    public int StrengthLv;

    public void Init(CItem info)
    { 
        _SelectMarkObj.SetActiveEx(false);
        _JewelIcon.Init((int)info.ItemID, (int)info.reCoinJewelInfo.strengthLv,false);
        m_LabelJewelLevel.SetTextEx(info.reCoinJewelInfo.strengthLv.ToString());
        m_LabelJewelDes.SetTextEx(GetTextDes(info.reCoinJewelInfo, (int)info.ItemID,0,0,0));

        // If the jewel table has no entry, the method returns here. JewelID, StrengthLv, ItemIndex
        // and the name label then keep their earlier values, although the icon and description
        // above were already updated.
        Jewel jewelInfo = DataLoad.Instance.GetJewelData((int)info.ItemID);
        if (jewelInfo == null)
            return;

        JewelID = (int)info.ItemID;
        StrengthLv = (int)info.reCoinJewelInfo.strengthLv;
        m_LabelJewelName.SetTextEx(jewelInfo.ItemName);
        ItemIndex = (int)info.Index;
    }

    public void BtnDownClick()
    {
        if (BtnJewelIconDown != null)
            BtnJewelIconDown(this);
    }

    public void SetSelect(bool value)
    {
        _SelectMarkObj.SetActiveEx(value);
    }

    /// <summary>
    /// Returns an empty string when either the jewel entry or its strength entry for the current
    /// level is missing.
    /// </summary>
    string GetTextDes(RecoinJewelInfo info, int id, int value1, int value2, int value3)
    {
        Jewel jewel = DataLoad.Instance.GetJewelData(id);
        if (jewel == null)
            return string.Empty;

        JewelStrength jewelStrength = DataLoad.Instance.GetJewelStrengthInfo((int)info.strengthLv, id);
        if (jewelStrength == null)
            return string.Empty;

        string str = string.Empty;
        // Wash entries sharing an attribute id are summed, so two entries for id 5 worth 10 and 5
        // give dicAttr[5] = 15.
        Dictionary<int,int> dicAttr = new Dictionary<int,int>();
        if (info.wash != null && ListHelper.IsNullOrEmpty(info.wash.lst_attrval) == false)
        {
            foreach (SingleAttrVal val in info.wash.lst_attrval)
            {
                if (dicAttr.ContainsKey((int)val.attrId))
                    dicAttr[(int)val.attrId] = dicAttr[(int)val.attrId] + (int)val.val;
                else
                    dicAttr[(int)val.attrId] = (int)val.val;
            }
        }

        // Attr1 is shown only when its strength bonus is nonzero, unlike Attr2 and Attr3. When it
        // is skipped, any wash value for Attr1 stays in dicAttr and is printed alone by the final
        // loop.
        if (jewelStrength.Add1Value != 0 && jewel.Attr1 != 0)
        {
            if (dicAttr.ContainsKey(jewel.Attr1))
                str += ItemHelper.GetJewelSetDes(jewel.Attr1, jewel.Attr1Value + jewelStrength.Add1Value + dicAttr[jewel.Attr1],"[ffe400]",value1);
            else 
                str += ItemHelper.GetJewelSetDes(jewel.Attr1, jewel.Attr1Value + jewelStrength.Add1Value,"[ffe400]",value1);

            // Removing the id stops the final loop from printing this attribute a second time.
            dicAttr.Remove(jewel.Attr1);
        }

        if (jewel.Attr2 != 0)
        {
            // For example, Attr2Value 100, Add2Value 20 and a summed wash value of 15 for the same
            // id print 135.
            if (dicAttr.ContainsKey(jewel.Attr2))
                str += ItemHelper.GetJewelSetDes(jewel.Attr2, jewel.Attr2Value + jewelStrength.Add2Value + dicAttr[jewel.Attr2],"[ffe400]",value2);
            else 
                str += ItemHelper.GetJewelSetDes(jewel.Attr2, jewel.Attr2Value + jewelStrength.Add2Value,"[ffe400]",value2);

            dicAttr.Remove(jewel.Attr2);
        }

        if (jewel.Attr3 != 0)
        {
            if (dicAttr.ContainsKey(jewel.Attr3))
                str += ItemHelper.GetJewelSetDes(jewel.Attr3, jewel.Attr3Value + jewelStrength.Add3Value + dicAttr[jewel.Attr3],"[ffe400]",value3);
            else 
                str += ItemHelper.GetJewelSetDes(jewel.Attr3, jewel.Attr3Value + jewelStrength.Add3Value,"[ffe400]",value3);

            dicAttr.Remove(jewel.Attr3);
        }

        // Entries left here are wash attributes the jewel does not define; each is printed with
        // value3 as its last argument.
        if (dicAttr.Count != 0)
        {
            foreach (KeyValuePair<int, int> kv in dicAttr)
            {
                str += ItemHelper.GetJewelSetDes(kv.Key, kv.Value,"[ffe400]",value3);
            }
        }
        return str;
    }

}
