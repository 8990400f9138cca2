/*
 * Drives a hero's jewel panel: six type slots, a popup listing the hero's jewels of one type, a
 * strength panel and an attribute summary. Init reads the hero for the given formation and
 * rebuilds m_dicTypeJewel, the hero's jewels grouped by jewel type, through SetJewelShow. The
 * popup and BtnDetialDown then read that dictionary. Slot clicks open the popup, popup clicks open
 * _JewelStrength, and CloseStrength restores the hero arrows and attribute camera. A server
 * acknowledgement of a jewel recoin resets that jewel on the hero and rebuilds the whole panel.
 * BtnAttribute tweens a summary of all equipped jewels' attributes in and out.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

public class UI_Jewel : MonoBehaviour 
{
    /// <summary>
    /// Slot i stands for jewel type i + 1 throughout SetJewelShow and BtnJewelDown.
    /// </summary>
    [SerializeField]
    List<JewelIcon> m_lstJewel;
    [SerializeField]
    UILabel m_LabelGold;
    [SerializeField]
    UILabel m_LabelDiamond;
    [SerializeField]
    UILabel m_LabelLevel;
    [SerializeField]
    UILabel m_LabelPower;
    [SerializeField]
    GameObject JewelDetialObj;
    [SerializeField]
    List<JewelIcon> m_lstJewelDetialIcon;
    [SerializeField]
    UI_JewelStrengthAndlevelUp _JewelStrength;
    [SerializeField]
    GameObject _BtnHeroLeftObj;
    [SerializeField]
    GameObject _BtnHeroRightObj;   

    /// <summary>
    /// SetJewelShow turns on one effect per unlocked slot, counting from the first entry.
    /// </summary>
    [SerializeField]
    List<GameObject> m_lstEffect = new List<GameObject>();

    /// <summary>
    /// Holds either a UITextList or a UILabel; BtnAttribute checks for the list first and otherwise
    /// treats it as a label.
    /// </summary>
    [SerializeField]
    MonoBehaviour _DesTextList;
    CFormation _Formation;

    [SerializeField]
    TweenPositionX _TweenPosition;
    [SerializeField]
    GameObject _CameraAttribute;
    [SerializeField]
    GameObject m_TweenPosoBJ;

    [SerializeField]
    UILabel    m_LabelEquipTip;

    [SerializeField]
    GameObject _ButtonAttributeClose;


    /// <summary>
    /// Key is the jewel type from the jewel table, or 0 when the jewel id has no table entry. It is
    /// replaced by every SetJewelShow call.
    /// </summary>
    Dictionary<int, List<JewelInfo>> m_dicTypeJewel = new Dictionary<int, List<JewelInfo>>();

    /// <summary>
    /// Each subscription here has a matching removal in OnDisable, so a disabled panel receives no
    /// refresh or recoin callbacks.
    /// </summary>
    void OnEnable()
    {
        PlayerData.DelegateRefeshResoure += RefreshMoney;
        _JewelStrength.DelegateRefreshJewel += RefreshJewelIcon;
        MessageDispatcher.msgAckRecoinJewel += AckjewelFuse;
        _JewelStrength.DelegateClose += CloseStrength;
    }

    void OnDisable()
    {
        PlayerData.DelegateRefeshResoure -= RefreshMoney;
        _JewelStrength.DelegateRefreshJewel -= RefreshJewelIcon;
        MessageDispatcher.msgAckRecoinJewel -= AckjewelFuse;
        _JewelStrength.DelegateClose -= CloseStrength;
    }

    /// <summary>
    /// True while the attribute summary is shown; BtnAttribute flips it and BtnCloseAttribute
    /// forces it to false.
    /// </summary>
    bool CanOpen;
    public void Init(CFormation formation)
    { 
        if (formation == null)
            return;

        CHero hero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (hero == null)
            return;

        JewelDetialObj.SetActiveEx(false);
        m_LabelLevel.SetTextEx(hero.Level.ToString());
        m_LabelPower.SetTextEx(hero.Power.ToString());
        for (int i = 0; i < m_lstJewel.Count; i++)
        {
            m_lstJewel[i].SetActiveEx(false);
        }
        for (int i = 0; i < m_lstEffect.Count; i++)
        {
            m_lstEffect[i].SetActiveEx(false);
        }
        // This must be set before SetJewelShow, which reads the hero again through _Formation and
        // stops at once if it is null.
        _Formation = formation;

        SetJewelShow(hero);

        RefreshMoney();
        CanOpen = false;
        _CameraAttribute.SetActiveEx(false);
        // The camera object itself stays hidden until BtnAttribute opens it; only its parent is
        // reactivated here.
        _CameraAttribute.SetParentActiveEx(true);
    }

    /// <summary>
    /// Same rebuild as Init(formation), then opens the strength panel for JewelID as if that jewel
    /// had been clicked in the popup.
    /// </summary>
    public void Init(CFormation formation, int JewelID)
    {
        if (formation == null)
            return;

        CHero hero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (hero == null)
            return;

        JewelDetialObj.SetActiveEx(false);
        m_LabelLevel.SetTextEx(hero.Level.ToString());
        m_LabelPower.SetTextEx(hero.Power.ToString());
        for (int i = 0; i < m_lstJewel.Count; i++)
        {
            m_lstJewel[i].SetActiveEx(false);
        }
        for (int i = 0; i < m_lstEffect.Count; i++)
        {
            m_lstEffect[i].SetActiveEx(false);
        }
        _Formation = formation;

        SetJewelShow(hero);

        RefreshMoney();
        CanOpen = false;
        _CameraAttribute.SetActiveEx(false);
        _CameraAttribute.SetParentActiveEx(true);
        BtnDetialDown(JewelID);
    }

    void SetJewelShow(CHero data)
    {
        // Each hero jewel lands in the list for its type. Three jewels of type 2 and one of type 5
        // give keys 2 and 5 with lists of 3 and 1.
        m_dicTypeJewel = new Dictionary<int, List<JewelInfo>>();
        int count = 0;
        for (int i = 0; i < data.m_lstJewelInfo.Count; i++)
        {
            List<JewelInfo> tempList = new List<JewelInfo>();
            int type = 0;
            
            tempList.Add(data.m_lstJewelInfo[i]);
            if (DataLoad.Instance.GetJewelData((int)data.m_lstJewelInfo[i].jewelID) != null)
                type = DataLoad.Instance.GetJewelData((int)data.m_lstJewelInfo[i].jewelID).JewelType;

            if (m_dicTypeJewel.ContainsKey(type))
                m_dicTypeJewel[type].AddRange(tempList);
            else
                m_dicTypeJewel[type] = tempList;
        }

        // With fewer than six type entries, the slots are not laid out, and after Init they all
        // stay hidden.
        if (DataLoad.Instance.m_dicJewelTypeData.Count < 6)
            return;

        for (int i = 0; i < m_lstJewel.Count; i++)
        {
            m_lstJewel[i].SetActiveEx(true);

            if (_Formation == null)
                return;

            CHero hero = PlayerData.Instance.GetRoleAttribute(_Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
            if (hero == null)
                return;

            Job job = DataLoad.Instance.GetJob((int)hero.Profession);
            if (job == null)
                return;

            // The lock checks use the first entry of each type's list. The first slot failing the
            // level or star requirement is locked and the loop stops, so later slots are not
            // activated or updated in this pass.
            if (DataLoad.Instance.m_dicJewelTypeData[i + 1][0].LevelNeed > (int)hero.Level)
            {
                m_lstJewel[i].SetIconNotShow();
                if (DataLoad.Instance.m_dicJewelTypeData.ContainsKey(i + 1))
                    m_lstJewel[i].SetLock(DataLoad.Instance.m_dicJewelTypeData[i + 1][0].LevelNeed);
                break;
            }
            else if (DataLoad.Instance.m_dicJewelTypeData[i + 1][0].StarNeed > job.Star)
            {
                m_lstJewel[i].SetIconNotShow();
                if (DataLoad.Instance.m_dicJewelTypeData.ContainsKey(i + 1))
                    m_lstJewel[i].SetStarLock(DataLoad.Instance.m_dicJewelTypeData[i + 1][0].StarNeed);
                break;
            }
            else
            { 
                // Shows the first equipped jewel of this type. If the hero has jewels of the type
                // but none is equipped, it shows an empty slot that still opens the popup.
                if (m_dicTypeJewel.ContainsKey(i+1))
                {
                    bool isEquip = false;
                    foreach (var item in m_dicTypeJewel[i + 1])
                    {
                        if (item.equip)
                        {
                            isEquip = true;
                            m_lstJewel[i].Init((int)item.jewelID, (int)item.strengthLv, false);
                            m_lstJewel[i].OnJewelIconClick = BtnJewelDown;
                            break;
                        }
                    }

                    if (!isEquip)
                    {
                        m_lstJewel[i].SetIconNotShow();
                        m_lstJewel[i].SetTypeID(i + 1);
                        m_lstJewel[i].OnJewelIconClick = BtnJewelDown;
                    }
                }
                else if (DataLoad.Instance.m_dicJewelTypeData[i + 1][0].LevelNeed <= (int)hero.Level)
                {
                    m_lstJewel[i].SetIconNotShow();
                    m_lstJewel[i].SetTypeID(i + 1);
                    m_lstJewel[i].OnJewelIconClick = BtnJewelDown;
                }
                // Counts only slots that passed both lock checks. For example, a hero who unlocks
                // three types lights effects 0 to 2.
                count++;
            }
        }


        if (count != 6)
        {
            for (int i = 0; i < count ; i++)
            {
                m_lstEffect[i].SetActiveEx(true);
            }
        }
        else
        {
            for (int i = 0; i < m_lstEffect.Count; i++)
            {
                m_lstEffect[i].SetActiveEx(true);
            }
        }
    }

    /// <summary>
    /// Type 0 comes from slots never given a type id and is ignored. For larger values the popup is
    /// activated before the range check, so it shows even when no slot matches.
    /// </summary>
    public void BtnJewelDown(int Typeid)
    { 
        if (Typeid == 0)
        {
            return;
        }

        JewelDetialObj.SetActiveEx(true);

        if (Typeid > 0 && Typeid <= m_lstJewel.Count)
        {
            // The popup is parented to the clicked slot. It sits to the left for types 4 and 5 and
            // to the right for the others, at 0.6 scale.
            JewelDetialObj.transform.parent = m_lstJewel[Typeid-1].transform;
            if (Typeid == 4)
            {
                JewelDetialObj.transform.localPosition = new Vector3(-166.2f, 0f, 0f);
            }
            else if (Typeid == 5)
            {
                JewelDetialObj.transform.localPosition = new Vector3(-166.2f, 0f, 0f);
            }
            else
            {
                JewelDetialObj.transform.localPosition = new Vector3(166.2f, 0f, 0f);
            }
            JewelDetialObj.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
            
            InitJewelDetialIcon(Typeid);
        }
        
    }

    /// <summary>
    /// Hides every popup icon first, then shows one per jewel of the type. If the type has more
    /// jewels than popup icons, none is shown.
    /// </summary>
    public void InitJewelDetialIcon(int typeID)
    {
        bool hasEQuip = false;
        m_LabelEquipTip.SetActiveEx(false);
        for (int i = 0; i < m_lstJewelDetialIcon.Count; i++)
        {
            m_lstJewelDetialIcon[i].SetActiveEx(false);
        }
        if (m_dicTypeJewel.ContainsKey(typeID))
        {
            if (m_dicTypeJewel[typeID].Count <= m_lstJewelDetialIcon.Count)
            { 
                for (int i = 0; i < m_dicTypeJewel[typeID].Count; i++)
                {
                    m_lstJewelDetialIcon[i].SetActiveEx(true);
                    if (m_dicTypeJewel[typeID][i].equip)
                    {
                        hasEQuip = true;
                    }
                    m_lstJewelDetialIcon[i].Init((int)m_dicTypeJewel[typeID][i].jewelID, (int)m_dicTypeJewel[typeID][i].strengthLv, m_dicTypeJewel[typeID][i].equip);
                    m_lstJewelDetialIcon[i].OnDetailClick = BtnDetialDown;
                }
            }
            // The tip also appears when the type has more jewels than popup icons, because
            // hasEQuip is never set in that case. If the type has no jewels at all, no tip is
            // shown.
            if (!hasEQuip)
            {
                m_LabelEquipTip.SetActiveEx(true);
                m_LabelEquipTip.SetTextEx(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp10"));
            }
        }
    }

    /// <summary>
    /// The popup is hidden even when the id is not found. The inner break leaves only the current
    /// list, so a later list holding the same id replaces the match.
    /// </summary>
    public void BtnDetialDown(int id)
    {
        JewelDetialObj.SetActiveEx(false);

        JewelInfo info = null;
        foreach (List<JewelInfo> list in m_dicTypeJewel.Values)
        { 
            foreach (JewelInfo jewel in list)
            {
                if (jewel.jewelID == id)
                {
                    info = jewel;
                    break;
                }
            }
        }
        if (info == null)
            return;

        // Hides the attribute camera parent and the hero arrows while the strength panel is open;
        // CloseStrength shows them again.
        _CameraAttribute.SetParentActiveEx(false);
        _BtnHeroLeftObj.SetActiveEx(false);
        _BtnHeroRightObj.SetActiveEx(false);
        _JewelStrength.SetActiveEx(true);
        _JewelStrength.Init(info);
    }

    /// <summary>
    /// After the one-item reward popup, the jewel's entry on the hero is reset to strength 0,
    /// unequipped and unwashed, and the strength panel is told about the change.
    /// </summary>
    void AckjewelFuse(msgAckRecoinJewel msg)
    {
        Jewel jewel = DataLoad.Instance.GetJewelData((int)msg.JewelID);
        if (jewel == null)
            return;

        List<KeyValuePair<int, int>> rewardlLst = new List<KeyValuePair<int, int>>();
        rewardlLst.Add(new KeyValuePair<int, int>(jewel.ItemID, 1));
        SceneCommon.Instance.ShowReward(rewardlLst, 0, 0, 0, 0, 0);

        if(CsharpSingleton<EmbattleData>.Instance.Formation == null)
            return;

        // The hero here comes from EmbattleData's current formation, not _Formation. The following
        // Init call also stores that formation in _Formation.
        CHero hero = PlayerData.Instance.GetRoleAttributeNotClone(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (hero == null)
            return;
         
        for (int i = 0; i < hero.m_lstJewelInfo.Count; i++)
        {
            if (hero.m_lstJewelInfo[i].jewelID == msg.JewelID)
            {
                hero.m_lstJewelInfo[i].strengthLv = 0;
                hero.m_lstJewelInfo[i].equip = false;
                hero.m_lstJewelInfo[i].wash = null;

                _JewelStrength.RefreshJewelInfo(hero.m_lstJewelInfo[i]);
                break;
            }
        }
        
        // Rebuilds slots, labels and effects from the hero read again, then closes the strength
        // panel.
        Init(CsharpSingleton<EmbattleData>.Instance.Formation);
        CloseStrength();
    }

    void RefreshMoney()
    { 
        m_LabelDiamond.SetTextEx(PlayerData.Instance.Diamond.ToString());
        m_LabelGold.SetTextEx(PlayerData.Instance.Money.ToString());
    }

    public void BuyGold()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_GoldTouch, null);
    }

    public void BuyDiamond()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Pay, null);
    }

    public void CloseStrengthAndLevelUp()
    { 
        _JewelStrength.BtnCloseSaveTip();
    }


    void CloseStrength()
    {
        _JewelStrength.SetActiveEx(false);
        _BtnHeroLeftObj.SetActiveEx(true);
        _BtnHeroRightObj.SetActiveEx(true);
        _CameraAttribute.SetParentActiveEx(true);
    }

    /// <summary>
    /// Each call toggles the summary. Closing plays the tween backward from its end; opening plays
    /// it forward from its start and then rebuilds the text.
    /// </summary>
    public void BtnAttribute()
    {
        CanOpen = !CanOpen;
        if (!CanOpen) 
        {
            _TweenPosition.tweenFactor = 1;
            _TweenPosition.PlayReverse();
            _CameraAttribute.SetActiveEx(false);
            return;
        }
        _CameraAttribute.SetActiveEx(true);
        _TweenPosition.tweenFactor = 0f;
        _TweenPosition.PlayForward();

        if (_Formation == null)
            return;
        
        var hero = PlayerData.Instance.GetRoleAttribute(_Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (hero == null)
            return;

        // dicDes is declared outside the jewel loop, so totals accumulate across all equipped
        // jewels.
        Dictionary<int, int> dicDes = new Dictionary<int, int>();
        string str = string.Empty;
        UITextList list = _DesTextList as UITextList;
        if (list != null)
            list.Clear();

        foreach (JewelInfo jewel in hero.m_lstJewelInfo)
        {
            str = string.Empty;
            if (jewel.equip)
            {
                if (jewel.wash != null && ListHelper.IsNullOrEmpty(jewel.wash.lst_attrval) == false)
                {
                    foreach (SingleAttrVal val in jewel.wash.lst_attrval)
                    {
                        if (dicDes.ContainsKey((int)val.attrId))
                            dicDes[(int)val.attrId] = dicDes[(int)val.attrId] + (int)val.val;
                        else
                            dicDes[(int)val.attrId] = (int)val.val;
                    }
                }

                Jewel jewelData = DataLoad.Instance.GetJewelData((int)jewel.jewelID);
                // A missing table entry stops the loop, and any text written for earlier jewels
                // stays on screen.
                if (jewelData == null)
                    break;

                // At strength level 0 only base values are added, so no strength-table lookup is
                // needed. At other levels, a missing strength entry stops the loop as above.
                if (jewel.strengthLv == 0)
                {
                    if (dicDes.ContainsKey(jewelData.Attr1))
                        dicDes[jewelData.Attr1] = dicDes[jewelData.Attr1] + jewelData.Attr1Value;
                    else
                        dicDes[jewelData.Attr1] = jewelData.Attr1Value;

                    if (dicDes.ContainsKey(jewelData.Attr2))
                        dicDes[jewelData.Attr2] = dicDes[jewelData.Attr2] + jewelData.Attr2Value;
                    else
                        dicDes[jewelData.Attr2] = jewelData.Attr2Value;

                    if (dicDes.ContainsKey(jewelData.Attr3))
                        dicDes[jewelData.Attr3] = dicDes[jewelData.Attr3] + jewelData.Attr3Value;
                    else
                        dicDes[jewelData.Attr3] = jewelData.Attr3Value;
                }
                else
                {
                    JewelStrength jewelStrength = DataLoad.Instance.GetJewelStrengthInfo((int)jewel.strengthLv, (int)jewel.jewelID);
                    if (jewelStrength == null)
                        break;

                    if (dicDes.ContainsKey(jewelData.Attr1))
                        dicDes[jewelData.Attr1] = dicDes[jewelData.Attr1] + (jewelData.Attr1Value + jewelStrength.Add1Value);
                    else
                        dicDes[jewelData.Attr1] = jewelData.Attr1Value + jewelStrength.Add1Value;

                    if (dicDes.ContainsKey(jewelData.Attr2))
                        dicDes[jewelData.Attr2] = dicDes[jewelData.Attr2] + (jewelData.Attr2Value + jewelStrength.Add2Value);
                    else
                        dicDes[jewelData.Attr2] = jewelData.Attr2Value + jewelStrength.Add2Value;

                    if (dicDes.ContainsKey(jewelData.Attr3))
                        dicDes[jewelData.Attr3] = dicDes[jewelData.Attr3] + (jewelData.Attr3Value + jewelStrength.Add3Value);
                    else
                        dicDes[jewelData.Attr3] = jewelData.Attr3Value + jewelStrength.Add3Value;
                }

                // The wash table is looked up by the first nonzero attribute of the jewel. If it
                // has no entry, the whole method returns with the summary already cleared.
                int type = 0;
                int washUpNum = 0;
                if (jewelData.Attr1 != 0)
                    type = jewelData.Attr1;
                else if (jewelData.Attr2 != 0)
                    type = jewelData.Attr2;
                else if (jewelData.Attr3 != 0)
                    type = jewelData.Attr3;
                
                JewelWash jewelWash = DataLoad.Instance.GetJewelWashByAttType(type);
                if (jewelWash == null)
                    return;

                // washUpNum is the value of the first wash entry whose attribute matches the wash
                // table's AttType, or 0 if none matches.
                if (jewel.wash != null)
                {
                    foreach (SingleAttrVal val in jewel.wash.lst_attrval)
                    {
                        if (val.attrId == jewelWash.AttType)
                        {
                            washUpNum = (int)val.val;
                            break;
                        }
                    }
                }
                // The three thresholds add on top of each other. With thresholds 10, 20 and 30 and
                // a washUpNum of 25, Value1 + Value2 is added to AttType.
                if (washUpNum >= jewelWash.DiamondTotalMin1)
                {
                    if (dicDes.ContainsKey(jewelWash.AttType))
                        dicDes[jewelWash.AttType] = dicDes[jewelWash.AttType] + jewelWash.Value1;
                    else
                        dicDes[jewelWash.AttType] = jewelWash.Value1;
                }
                if (washUpNum >= jewelWash.DiamondTotalMin2)
                {
                    if (dicDes.ContainsKey(jewelWash.AttType))
                        dicDes[jewelWash.AttType] = dicDes[jewelWash.AttType] + jewelWash.Value2;
                    else
                        dicDes[jewelWash.AttType] = jewelWash.Value2;
                }
                if (washUpNum >= jewelWash.DiamondTotalMin3)
                {
                    if (dicDes.ContainsKey(jewelWash.AttType))
                        dicDes[jewelWash.AttType] = dicDes[jewelWash.AttType] + jewelWash.Value3;
                    else
                        dicDes[jewelWash.AttType] = jewelWash.Value3;
                }

                if (dicDes.Count == 0)
                    return;

                // The text is rebuilt from the running totals after each equipped jewel, so the
                // display at the end reflects every jewel processed.
                foreach (KeyValuePair<int, int> kv in dicDes)
                {
                    str += ItemHelper.GetJewelSetDes(kv.Key, kv.Value, "[ffe400]", 0);
                }

                if (null == _DesTextList)
                    return;

                if (list != null)
                {
                    list.Clear();
                    // Literal backslash-n sequences in the descriptions become real line breaks,
                    // and each line becomes one list entry.
                    string[] strData = str.Replace("\\n", "\n").Split('\n');
                    for (int i = 0; i < strData.Length; i++)
                    {
                        list.Add(strData[i]);
                    }
                    // Scrolls the rebuilt list back to the top.
                    list.scrollValue = 0;
                }
                else
                {
                    UILabel label = _DesTextList as UILabel; 
                    label.SetTextEx(str.Replace("\\n","\n"));
                }
            }
        }
    }

    /// <summary>
    /// Closes the summary whatever its state and resets CanOpen, so the next BtnAttribute call
    /// opens it again.
    /// </summary>
    public void BtnCloseAttribute()
    {
        CanOpen = false;
        _TweenPosition.tweenFactor = 1f;
        _TweenPosition.PlayReverse();
        _CameraAttribute.SetActiveEx(false);
    }

    /// <summary>
    /// Rebuilds the slots without hiding slots or effects first, so anything turned on earlier
    /// keeps its state.
    /// </summary>
    void RefreshJewelIcon()
    { 
        if(CsharpSingleton<EmbattleData>.Instance.Formation == null)
            return;

        var hero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (hero == null)
            return;

        SetJewelShow(hero);

        m_LabelPower.SetTextEx(hero.Power.ToString());
    }

    public void CloseDetial()
    { 
        JewelDetialObj.SetActiveEx(false);
    }

    public void SetLabelPowerShow(bool value)
    {
        m_LabelPower.SetActiveEx(value);
    }
}
