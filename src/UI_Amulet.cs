/*
 * Shows and drives the amulet (relic) upgrade panel for the hero of a formation. Init picks the
 * hero's equipped relic, or builds a default one from the profession tables when none exists, then
 * fills the icon, names, skills, the grid of tiers and the materials for the selected tier. Taps
 * on a tier go through BtnSpecilalIconDown and InitButton, which choose which of the compose,
 * level-up or finished views is shown. BtnLevelUp checks materials, strength levels and hero level
 * before sending a compound request, and the server replies arrive in AckComposeAmulset and
 * AckTakeAmulet. The state they share is _RelicInfo, FirstCompose and BtnAumletIndex.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

public class UI_Amulet : MonoBehaviour 
{
    //护符
    [SerializeField]
    private List<UI_AmuletSkillIcon> m_lstSkillIcon;    //4个护符技能
    [SerializeField]
    private ItemIcon m_ItemIcon;                        //护符Icon
    [SerializeField]
    private UILabel m_LabelItemName;                    //item名称
    [SerializeField]
    private UILabel m_LabelAmuletName;                  //护符名称
    [SerializeField]
    private UILabel m_LabelGold;                        //金币
    [SerializeField]
    private UILabel m_LabelGoldCost;                    //金币需求
    [SerializeField]
    private List<ItemIcon> m_lstNeedMaterial;           //3个材料需求
    [SerializeField]
    private List<UILabel> m_LabelNeedCost;              //3个材料需需求
    [SerializeField]
    private UI_AmuletSpecialSkillGrid _Grid;            //UI_Loopgrid里面有一些技能Item
    [SerializeField]
    private GameObject m_ComposeObj;                    //合成按钮的操作
    [SerializeField]
    private GameObject m_LevelUpObj;                    //升级按钮的操作
    [SerializeField]
    private GameObject _BtnTakeOff;                     //取下按钮
    [SerializeField]
    private UI_RuleTip m_Rule;                          //规则说明
    [SerializeField]
    private UILabel m_LabelPower;                       //战力
    [SerializeField]
    private GameObject m_FinishMark;                    //已改造成功的标志
    [SerializeField]
    private GameObject m_MaterialObj;                   //材料花费

    /// <summary>
    /// Relic shown on the panel: the hero's first entry in m_lstAmuletInfo, a default built in
    /// Init, or the relicInfo from a compound reply. AckTakeAmulet sets it to null before it hides
    /// the panel.
    /// </summary>
    private RelicInfo _RelicInfo;                       //所带的护符
    /// <summary>
    /// Formation passed to Init; its HeroIndex picks the hero, and a negative HeroIndex makes
    /// requests send the profession with the extra true flag.
    /// </summary>
    private CFormation _Fromation;
    /// <summary>
    /// True while the hero has no relic of their own; it selects the default-relic paths in
    /// InitButton, InitSkill, BtnLevelUp and TakeOffAmulet.
    /// </summary>
    private bool FirstCompose;                          //进入这个界面是否是第一次合成
    private bool HaveShowTip;                           //提示过可以更换更高阶的护符
    /// <summary>
    /// Rewritten for each requirement slot inside InitMaterial; false means the player already has
    /// enough, so that slot gets no click handler.
    /// </summary>
    private bool canBtnMaterial = true;                 //材料是点击可以合成的装备
    /// <summary>
    /// Total number of tiers for the current relic item, handed to every row icon by
    /// InitSpecialSkillIcon.
    /// </summary>
    private int Allcount;                               //Loopgrid里面的Item的总数
    /// <summary>
    /// Icon that now has focus; BtnSpecilalIconDown uses it to take focus off the old icon, and
    /// AckComposeAmulset plays the effect on it.
    /// </summary>
    private SkillIcon TheLastSelectIcon;                //上一个选中的Icon
    /// <summary>
    /// Relic index of the tier now selected; InitButton sets it, and BtnLevelUp and the material
    /// refresh handlers read it.
    /// </summary>
    private int BtnAumletIndex;                         //当前界面的护符index
    /// <summary>
    /// Bag index of the best spare relic item found by CanEquipBestAmulet, kept until the yes/no
    /// box answers.
    /// </summary>
    private int _BestItemIDIndex;                       //当前护符状态的最优护符

    //护符刷新
    public delegate void RefreshAmuletIcon();
    /// <summary>
    /// Invoked after a successful compound and after taking the relic off, so the caller can redraw
    /// its relic icon.
    /// </summary>
    public RefreshAmuletIcon DelegateRefreshAmuletIcon; //刷新主界面的护符

    //刷新总战力
    public delegate void RefreshAllPower();
    /// <summary>
    /// Invoked whenever a skill icon reports a changed RelicInfo, before this panel rereads the
    /// hero power.
    /// </summary>
    public RefreshAllPower DelegateRefreshAmuletPower;  //刷新英雄的总战力

    //关闭
    public delegate void CloseAmulet();
    /// <summary>
    /// Invoked by BtnClose and after a successful take-off, just before the panel deactivates
    /// itself.
    /// </summary>
    public CloseAmulet DelegaterCloseAmulet;            //关闭界面

    //------------------------------Unity回调函数---------------------------------
    void OnEnable()
    {
        // Subscriptions are made here and undone in OnDisable, so the handlers run only while the
        // panel is active and a re-enable does not add a second copy.
        MessageDispatcher.msgAckCompoundRelic += AckComposeAmulset;//接受护符合成
        MessageDispatcher.msgAckUnEquipRelic += AckTakeAmulet;     //接受装备脱下
        MessageDispatcher.msgRefreshItem += RefreshItem;           //道具背包物品精炼,刷新显示金币

        // The item events below all redraw the materials of the selected tier (BtnAumletIndex), so
        // counts stay current after selling, spending or gaining items.
        MessageDispatcher.msgUserOperateItemRes += AckRefreshMatreial; //消息接受出售道具消息后，刷新材料消耗
        PlayerData.DelegateItemUpdate += AckRefreshItem;           //更新材料扣除消耗
        PlayerData.DelegateItemGain += AckRefreshItem;             //获得物品
        PlayerData.DelegateRefeshResoure += RefreshGold;           //资源刷新后，刷新金币
    }

    /// <summary>
    /// Removes exactly the handlers added in OnEnable; a handler left behind would keep firing on a
    /// hidden panel.
    /// </summary>
    void OnDisable()
    {
        MessageDispatcher.msgAckCompoundRelic -= AckComposeAmulset;
        MessageDispatcher.msgAckUnEquipRelic -= AckTakeAmulet;
        MessageDispatcher.msgRefreshItem -= RefreshItem;

        MessageDispatcher.msgUserOperateItemRes -= AckRefreshMatreial;
        PlayerData.DelegateItemUpdate -= AckRefreshItem;
        PlayerData.DelegateItemGain -= AckRefreshItem;
        PlayerData.DelegateRefeshResoure -= RefreshGold;
    }

    //第一步初始化，进入英雄培养界面
    public void Init(CFormation formation)
    {
        // A null formation leaves all earlier state untouched.
        if (formation == null) return;

        FirstCompose = false;
        _Fromation = formation;
        HaveShowTip = false;
        canBtnMaterial = true;
        // The hero is looked up by the formation's hero index plus the formation index held by
        // EmbattleData; a missing hero aborts before any field of the view is drawn.
        CHero CurHero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null) return;

        // Only the first entry of m_lstAmuletInfo is used; AckComposeAmulset keeps the list at one
        // entry.
        if (CurHero.m_lstAmuletInfo.Count > 0)
        {
            _RelicInfo = CurHero.m_lstAmuletInfo[0];
        }
        else  //一次都没有合成过
        {
            FirstCompose = true;
            // No relic yet: a default RelicInfo is built from the profession's amulet item. Its
            // relicindex is the first AmuletData listed for that item, and one strength index is
            // added for each Strength1..Strength4 id that resolves to a non-empty list.
            _RelicInfo = new RelicInfo();
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)CurHero.Profession);
            // These early returns leave FirstCompose true and _RelicInfo half-built, and nothing
            // on the panel is redrawn.
            if (job == null) { return;}

            int _IronID = 0;
            AmuletData _firstdata = null; 
            _IronID = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByProfession(job.ProIndex);
            if (!ListHelper.IsNullOrEmpty(CsharpSingleton<DataLoad>.Instance.GetAmuletListByItemID(_IronID)))
            {
                _firstdata = CsharpSingleton<DataLoad>.Instance.GetAmuletListByItemID(_IronID)[0];
            }

            if (_firstdata == null)  { return;}
            
            _RelicInfo.itemid = (uint)_IronID;
            _RelicInfo.relicindex = (uint)_firstdata.Index;

            List<int> Strength = new List<int>();
            Strength.Add(_firstdata.Strength1);
            Strength.Add(_firstdata.Strength2);
            Strength.Add(_firstdata.Strength3);
            Strength.Add(_firstdata.Strength4);
            for (int i = 0; i < Strength.Count; i++)
            {
                // Ids whose lookup is empty are skipped, so lststrindex may hold fewer than four
                // entries; InitSkill only fills that many skill icons.
                if (!ListHelper.IsNullOrEmpty(CsharpSingleton<DataLoad>.Instance.GetAmuletListByID(Strength[i])))
                {
                    _RelicInfo.lststrindex.Add((uint)CsharpSingleton<DataLoad>.Instance.GetAmuletListByID(Strength[i])[0].Index);
                }
            }
        }

        //玩家当前的护符
        AmuletData CurAmulet = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex((int)(_RelicInfo.relicindex));
        if (CurAmulet == null) { return;}
        ItemData CurItem = CsharpSingleton<DataLoad>.Instance.GetItemData((int)_RelicInfo.itemid);
        if (CurItem == null) { return;}

        // Selects the equipped tier by default; InitButton below sets the same value again and
        // picks the matching buttons.
        BtnAumletIndex = (int)_RelicInfo.relicindex;    //点击护符index初始化
        m_ItemIcon.Init((int)_RelicInfo.itemid,0,0);    //护符Icon
        m_LabelGold.SetTextEx(PlayerData.Instance.Money.ToString());    //护符的金币
        InitButton((int)_RelicInfo.relicindex);         //需求材料初始化
        InitSkill();                                    //4个技能初始化
        InitAllSpecicalSkill();                         //所有规格护符的初始化
        m_LabelAmuletName.SetTextEx(CurAmulet.AmuletName);     //护符名称
        m_LabelItemName.SetTextEx(CurItem.Name);
        // The take-off button is hidden while the relic is only the default one, in line with
        // TakeOffAmulet doing nothing in that state.
        _BtnTakeOff.SetActiveEx(!FirstCompose);

        // HaveShowTip was reset to false at the top of Init, so the best-relic suggestion is
        // checked once on every Init.
        if (!HaveShowTip)
        {
            CanEquipBestAmulet((int)_RelicInfo.itemid);
        }
        HaveShowTip = true;
        RefreshPower();
    }

    //刷新总战力
    public void RefreshPower()
    {
        // Reads the formation from EmbattleData rather than _Fromation, so the power shown is that
        // of the formation EmbattleData holds at the moment.
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero CurHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null)
        {
            return;
        }
        m_LabelPower.SetTextEx(CurHero.Power.ToString());
    }

    //初始化材料
    private void InitMaterial(int Index)
    {
        // Every slot is hidden first, so slots this tier does not use stay hidden.
        for (int i = 0; i < m_lstNeedMaterial.Count; i++)
        {
            m_lstNeedMaterial[i].SetActiveEx(false);
            m_LabelNeedCost[i].SetActiveEx(false);
        }
        AmuletData _data = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex(Index);
        if (_data == null) { return;}

        // Requirements are collected in a fixed order: up to three equipment pieces (one each),
        // then up to two items with counts; ids equal to 0 are left out. Slot i of the UI maps to
        // entry i of this list.
        List<ItemDrop> _lstItemDrop = new List<ItemDrop>();
        if(_data.EquipNeed1 != 0)
        {
            _lstItemDrop.Add(new ItemDrop(_data.EquipNeed1,1));
        }
        if (_data.EquipNeed2 != 0)
        {
            _lstItemDrop.Add(new ItemDrop(_data.EquipNeed2,1));
        }
        if (_data.EquipNeed3 != 0)
        {
            _lstItemDrop.Add(new ItemDrop(_data.EquipNeed3,1));
        }
        if (_data.NeeedItemID1 != 0)
        {
            _lstItemDrop.Add(new ItemDrop(_data.NeeedItemID1,_data.NeedItemNum1));
        }
        if(_data.NeeedItemID2 != 0)
        {
            _lstItemDrop.Add(new ItemDrop(_data.NeeedItemID2,_data.NeedItemNum2));
        }

        for (int i = 0; i < _lstItemDrop.Count; i++)
        {
            // Reset for each requirement; only the branches where the player already has enough
            // set it to false.
            canBtnMaterial = true;
            // Item id 1 is drawn as the gold cost label instead of a material icon, and the
            // matching slot stays hidden.
            if(_lstItemDrop[i].ItemID == 1)  //金钱
            {
                m_LabelGoldCost.SetTextEx(_lstItemDrop[i].ItemNum.ToString());
                continue;
            }
            m_lstNeedMaterial[i].SetActiveEx(true);
            CItem CurItem = PlayerData.Instance.GetItemFromID(_lstItemDrop[i].ItemID);

            // The player holds none of this item: the icon's two flags come from whether the item
            // (51) or its fragment (other ids) can be composed, and the label shows a red 0
            // against the amount needed.
            if (CurItem == null)  //玩家没有这个材料
            {
                if(_lstItemDrop[i].ItemID ==51)
                {
                    m_lstNeedMaterial[i].InitAmuletMaterial(_lstItemDrop[i].ItemID, 0, IsPerfectStoneCanCompose(), !IsPerfectStoneCanCompose());
                }
                else if(_lstItemDrop[i].ItemID == 63)
                {
                    m_lstNeedMaterial[i].InitAmuletMaterial(_lstItemDrop[i].ItemID, 0, IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)), !IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)));
                }
                else
                {
                    m_lstNeedMaterial[i].InitAmuletMaterial(_lstItemDrop[i].ItemID, 0, IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)), !IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)));
                }

                m_LabelNeedCost[i].SetActiveEx(true);

                m_LabelNeedCost[i].SetTextEx("[ff0000]0[-]/" + _lstItemDrop[i].ItemNum);
            }
            else
            {
                // Equipment does not stack, so the held count is the number of bag entries with
                // this item id rather than CurItem.ItemNum.
                if (CurItem.Kind == ItemType.Equip)      //如果是护符的装备（特殊处理），因为装备不能叠加
                {
                    Dictionary<int, CItem> ColorDict = new Dictionary<int, CItem>(PlayerData.Instance.GetItemListFromType(ItemType.Equip));
                    List<CItem> LstAmulet = new List<CItem>(ColorDict.Values);
                    
                    if (ListHelper.IsNullOrEmpty(LstAmulet))   //玩家没有这个材料
                    {
                        m_LabelNeedCost[i].SetActiveEx(true);
                        m_lstNeedMaterial[i].InitAmuletMaterial(_lstItemDrop[i].ItemID, 0, IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)), !IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)));
                        m_LabelNeedCost[i].SetTextEx("[ff0000]0[-]/" + _lstItemDrop[i].ItemNum);                       
                    }
                    else
                    {
                        //玩家有这个材料，材料需求显示绿色的加白色的
                        List<int> LstItemID = new List<int>();
                        foreach (CItem item in LstAmulet)
                        {
                            LstItemID.Add((int)item.ItemID);
                        }
                        // Example: two bag entries with the needed id make ItemNum 2 and the label
                        // reads "[4eff00]2[-]/1", green markup for the count; the slot then gets
                        // no click handler.
                        if (LstItemID.Contains((int)CurItem.ItemID))
                        {
                            int ItemNum = 0;
                            foreach (int _itemid in LstItemID)
                            {
                                if (_itemid == CurItem.ItemID)
                                {
                                    ItemNum = ItemNum + 1;
                                }
                            }
                            m_LabelNeedCost[i].SetActiveEx(true);
                            m_lstNeedMaterial[i].InitAmuletMaterial(_lstItemDrop[i].ItemID,0, false, false);
                            m_LabelNeedCost[i].SetTextEx("[4eff00]" + ItemNum + "[-]/" + _lstItemDrop[i].ItemNum);
                            canBtnMaterial = false;
                        }
                        else
                        {
                            m_LabelNeedCost[i].SetActiveEx(true);
                            m_lstNeedMaterial[i].InitAmuletMaterial(_lstItemDrop[i].ItemID, 0, IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)), !IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)));
                            m_LabelNeedCost[i].SetTextEx("[ff0000]" + 0 + "[-]/" + _lstItemDrop[i].ItemNum);
                        }
                    }
                }
                else
                {
                    // Stackable item with fewer held than needed: the icon gets the compose flags
                    // so a tap can lead to composing or obtaining it.
                    if (_lstItemDrop[i].ItemNum > CurItem.ItemNum)   //材料需求超过玩家拥有的数量
                    {
                        if (_lstItemDrop[i].ItemID == 51)
                        {
                            m_lstNeedMaterial[i].InitAmuletMaterial(_lstItemDrop[i].ItemID, 0, IsPerfectStoneCanCompose(), !IsPerfectStoneCanCompose());
                        }
                        else if (_lstItemDrop[i].ItemID == 63)
                        {
                            m_lstNeedMaterial[i].InitAmuletMaterial(_lstItemDrop[i].ItemID, 0, IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)), !IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)));
                        }
                        else
                        {
                            m_lstNeedMaterial[i].InitAmuletMaterial(_lstItemDrop[i].ItemID, 0, IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)), !IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(_lstItemDrop[i].ItemID)));
                        }

                    }
                    else
                    {
                        m_lstNeedMaterial[i].InitAmuletMaterial(_lstItemDrop[i].ItemID, 0,false, false);                        
                        canBtnMaterial = false;
                    }
                    // The label looks the item up again and colours the held count green when it
                    // covers the need, red otherwise; for example 3 held with 5 needed gives
                    // "[ff0000]3[-]/5".
                    if (_lstItemDrop[i].ItemNum >= 1)
                    {
                        m_LabelNeedCost[i].SetActiveEx(true);
                        CItem _material = PlayerData.Instance.GetItemFromID(_lstItemDrop[i].ItemID);
                        if (_material == null)
                        {
                            m_LabelNeedCost[i].SetTextEx("[ff0000]0[-]/" + _lstItemDrop[i].ItemNum);
                        }
                        else
                        {
                            if (_material.ItemNum >= _lstItemDrop[i].ItemNum)
                            {
                                m_LabelNeedCost[i].SetTextEx("[4eff00]" + _material.ItemNum + "[-]/" + _lstItemDrop[i].ItemNum);
                            }
                            else
                            {
                                m_LabelNeedCost[i].SetTextEx("[ff0000]" + _material.ItemNum + "[-]/" + _lstItemDrop[i].ItemNum);
                            }
                        }
                    }
                }
            }
            // Slots the player cannot yet fill route taps to BtnMaterialIcon; filled slots clear
            // any handler left from an earlier redraw.
            if (canBtnMaterial)
            {
                m_lstNeedMaterial[i].DelegateClick = BtnMaterialIcon;
            }
            else
            {
                m_lstNeedMaterial[i].DelegateClick = null;
            }
        }
    }

    //初始化技能
    private void InitSkill()
    {
        // m_lstSkillIcon must hold at least as many entries as lststrindex, since both are indexed
        // by i.
        for (int i = 0; i < _RelicInfo.lststrindex.Count; i++)
        {
            if (FirstCompose) //首次加载
            {
                m_lstSkillIcon[i].SetSkillInfo(_Fromation.HeroIndex, (int)_RelicInfo.relicindex, (int)_RelicInfo.lststrindex[i], (int)_RelicInfo.itemid, false);
            }
            else
            {
                // The last argument is true when the equipped relic index is at or above the
                // selected tier; on the default relic it is always false.
                m_lstSkillIcon[i].SetSkillInfo(_Fromation.HeroIndex, (int)_RelicInfo.relicindex, (int)_RelicInfo.lststrindex[i], (int)_RelicInfo.itemid, (int)_RelicInfo.relicindex >= BtnAumletIndex);
            }
            // Each skill icon reports changes back through RefreshSkillInfo.
            m_lstSkillIcon[i].DelegateRefreshSkill = RefreshSkillInfo;
        }
    }
    /// <summary>
    /// Invokes the outer power callback first, then takes the new RelicInfo and redraws the power
    /// label.
    /// </summary>
    private void RefreshSkillInfo(RelicInfo info)  //刷新护符信息和战力
    {
        if (DelegateRefreshAmuletPower != null)
        {
            DelegateRefreshAmuletPower();
        }
        _RelicInfo = info;
        RefreshPower();
    }

    //初始化所有规格的护符
    private void InitAllSpecicalSkill()
    {
        List<AmuletData> AmuletCurDataList = CsharpSingleton<DataLoad>.Instance.GetAmuletListByItemID((int)_RelicInfo.itemid);
        if (ListHelper.IsNullOrEmpty(AmuletCurDataList)) { return;}

        int k = 0;
        int Index = 0;
        List<AmuletData> lst = new List<AmuletData>();
        List<AmuletStrut> LstAstruct = new List<AmuletStrut>();
        int AllRow = 0;
        // Tiers are split into rows of three, numbered from 1. Example with 7 tiers: rows 1 and 2
        // hold three each, and the trailing row, index 7/3+1 = 3, holds the seventh.
        AllRow = AmuletCurDataList.Count / 3;
        Allcount = AmuletCurDataList.Count;
        for (int i = 0; i < AmuletCurDataList.Count; i++ )
        {
            k++;
            lst.Add(AmuletCurDataList[i]);
            if(k == 3)
            {
                k = 0;
                Index++;
                AmuletStrut st = new AmuletStrut(lst,Index);
                lst = new List<AmuletData>();
                LstAstruct.Add(st);
            }
        }

        // The trailing row always gets added; when the count is a multiple of three it holds no
        // tiers.
        lst = new List<AmuletData>();
        for (int i = AllRow * 3; i < AmuletCurDataList.Count; i++)
        {
            lst.Add(AmuletCurDataList[i]);
        }
        AmuletStrut _strut = new AmuletStrut(lst, AmuletCurDataList.Count / 3 + 1);
        LstAstruct.Add(_strut);

        _Grid.Init(LstAstruct, InitSpecialSkillIcon);
    }

    /// <summary>
    /// Called by the grid for each row; it wires the tap and first-icon callbacks before Init so
    /// the icon can use them at once.
    /// </summary>
    private void InitSpecialSkillIcon(UI_AmuletSpecialIcon icon,AmuletStrut data)
    {
        CHero CurHero = PlayerData.Instance.GetRoleAttribute(_Fromation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null)
        {
            return;
        }

        icon.DelegateAmulectSkillIcon = BtnSpecilalIconDown;
        icon.GetFirstSkillIcon = GetFirstIcon;
        icon.Init(data.m_lstAmuletData, data.Index, CurHero, Allcount, (int)_RelicInfo.relicindex, FirstCompose);
    }
    /// <summary>
    /// Because TheLastSelectIcon is set before BtnSpecilalIconDown, the focus-switch branches are
    /// skipped for this icon and only InitButton takes effect.
    /// </summary>
    private void GetFirstIcon(SkillIcon icon)
    {
        TheLastSelectIcon = icon;
        BtnSpecilalIconDown(icon);
        BtnAumletIndex =icon._AmuletIndex;
    }
    /// <summary>
    /// Redraws buttons and materials for the tapped tier, then moves focus from the earlier icon to
    /// this one; tapping the focused icon again changes nothing.
    /// </summary>
    private void BtnSpecilalIconDown(SkillIcon icon)
    {
        InitButton(icon._AmuletIndex);

        if (null == TheLastSelectIcon)
        {
            TheLastSelectIcon = icon;
            icon.setFoucs(true);
        }
        else if (icon != TheLastSelectIcon)
        {
            TheLastSelectIcon.setFoucs(false);
            TheLastSelectIcon = icon;
            TheLastSelectIcon.setFoucs(true);
        }      
    }

    /// <summary>
    /// Compares the equipped relic index with the chosen tier. Lower tiers show the finished mark;
    /// the equipped tier shows compose only for the default relic; higher tiers show level-up with
    /// the materials.
    /// </summary>
    private void InitButton(int index)   //根据所点护符的状态显示按钮
    {
        BtnAumletIndex = index;
        InitMaterial(index);
        if (_RelicInfo.relicindex > index)//护符优于当前选择的护符
        {
            m_ComposeObj.SetActiveEx(false);
            m_MaterialObj.SetActiveEx(false);
            m_FinishMark.SetActiveEx(true);
            m_LevelUpObj.SetActiveEx(false);
        }
        else if (_RelicInfo.relicindex == index) //配置相同
        {
            if (FirstCompose)                    //系统默认护符
            {
                m_ComposeObj.SetActiveEx(true);
                m_LevelUpObj.SetActiveEx(false);
                m_FinishMark.SetActiveEx(false);
                m_MaterialObj.SetActiveEx(true);
            }
            else                                 //曾经升阶过
            {
                m_ComposeObj.SetActiveEx(false);
                m_MaterialObj.SetActiveEx(false);
                m_LevelUpObj.SetActiveEx(false);
                m_FinishMark.SetActiveEx(true);
            }
        }
        else                                      //选择了更高阶的护符
        {
            m_LevelUpObj.SetActiveEx(true);
            m_MaterialObj.SetActiveEx(true);
            m_FinishMark.SetActiveEx(false);
            m_ComposeObj.SetActiveEx(false);
        }
    }

    //------------------------------按钮相关回调函数---------------------------------

    //改造
    public void BtnLevelUp()
    {
        // Ends the "Embattle"/"RankUp" guide step before any check, so it ends even if the upgrade
        // is refused.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "RankUp");
        CHero CurHero = PlayerData.Instance.GetRoleAttribute(_Fromation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null) { return;}
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)CurHero.Profession);
        if (job == null) { return;}

        if (!FirstCompose)
        {
            // Material check first; JugdgeHaveEnoughMaterial shows its own tip or purchase box
            // when it fails, so this branch just returns.
            if (JugdgeHaveEnoughMaterial(BtnAumletIndex)) //条件满足弹出确认框
            {
                // Every strength entry of the equipped relic must reach that relic's StrengthMax
                // before an upgrade; the first one below it shows the tip with the max and stops.
                foreach (uint Index in _RelicInfo.lststrindex)
                {
                    AmuletData _data = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex((int)_RelicInfo.relicindex);
                    if (_data == null) { return;}
                    AmuletStrength _curdata = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex((int)Index);
                    if (_curdata == null) { return;}
                    if (_data.StrengthMax > _curdata.StrengthLv) //强化等级没满
                    {
                        SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet3"),_data.StrengthMax), true);
                        return;
                    }
                }
                // DataLoad decides whether moving from the equipped index to the chosen one is
                // allowed for this item; if not, a tip is shown.
                if (!CsharpSingleton<DataLoad>.Instance.CanComposeAmulet((int)_RelicInfo.relicindex, BtnAumletIndex, (int)_RelicInfo.itemid)) //护符级别跳跃改造
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet4"), true);
                    return;
                }
            }
            else //条件不满足，不能改造
            {
                return;
            }
        }
        else //第一次改造直接提升等级
        {
           if (!(JugdgeHaveEnoughMaterial(BtnAumletIndex)))  //条件不满足，不能改造
           {
               return;
           }
        }
        AmuletData CurAmulet = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex(BtnAumletIndex);
        if(CurAmulet == null){return;}
        if (CurHero.Level < CurAmulet.LevelNeed)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet1"), true);
            return;
        }

        // Only the equipment requirements are sent; stackable items and gold are not part of the
        // request list.
        List<uint>  _MatList = new List<uint>();
        if(CurAmulet.EquipNeed1 != 0)
        {
            _MatList.Add((uint)CurAmulet.EquipNeed1);
        }
        if(CurAmulet.EquipNeed2 != 0)
        {
            _MatList.Add((uint)CurAmulet.EquipNeed2);
        }
        if(CurAmulet.EquipNeed3 != 0)
        {
            _MatList.Add((uint)CurAmulet.EquipNeed3);
        }
        List<uint> lstSelectMaterila = new List<uint>();
        List<uint> lstResult = new List<uint>(); //消耗的真正的装备

        // For each needed equipment id, all bag entries with that id are gathered and sorted by
        // SortMaterialLst, and the one with the lowest power is chosen to be spent.
        for (int i = 0; i < _MatList.Count; i++ ) //选择战力最低的同类装备
        {
            lstSelectMaterila = new List<uint>();
            CItem citem = PlayerData.Instance.GetItemFromID((int)_MatList[i]);
            if (citem != null)           //如果玩家有该装备
            {
                Dictionary<int, CItem> ColorDict = new Dictionary<int, CItem>(PlayerData.Instance.GetItemListFromType(ItemType.Equip));
                List<CItem> _Materiallist = new List<CItem>(ColorDict.Values);
                foreach (CItem _itemdata in _Materiallist)
                {
                    if (_itemdata.ItemID == citem.ItemID)
                    {
                        lstSelectMaterila.Add((uint)_itemdata.Index);
                    }
                }
                lstSelectMaterila.Sort(SortMaterialLst);
                // Index 0 exists here because citem was found by this id, so the equipment list is
                // expected to hold at least that entry.
                lstResult.Add(lstSelectMaterila[0]);
            }
        }

        // If any chosen piece has an enchant or strength level above zero, the request waits for a
        // yes/no box instead of being sent at once.
        bool IsStrengthen = false;
        foreach(uint _Index in lstResult)
        {
            CItem _iitem = PlayerData.Instance.GetItemFromIndex((int)_Index);
            if (_iitem == null){return;}
            if (_iitem.EnchantLv != 0 || _iitem.StrengthLv != 0)
            {
                IsStrengthen = true;
                break;
            }
        }

        if(IsStrengthen)
        {
            // The list travels to ConfimBtnLevelUp wrapped as the first element of an object
            // array.
            object[] objs = new object[] { lstResult };
            object messageBoxObj = objs;
            SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet10"), ConfimBtnLevelUp,messageBoxObj);
            return;
        }

        // A negative hero index sends the profession with true; otherwise the hero index is sent.
        if (_Fromation.HeroIndex < 0)//征伐，副本，战役
        {
            NetMsg.Instance.SendmsgReqCompoundRelic(lstResult, (uint)job.Profession, _RelicInfo.itemid,true);
        }
        else
        {
            NetMsg.Instance.SendmsgReqCompoundRelic(lstResult, (uint)_Fromation.HeroIndex, _RelicInfo.itemid);
        }
    }

    //改造确认
    private void ConfimBtnLevelUp(bool value, object parm)
    {
        // Only a yes answer sends; the list is copied out of the object array that BtnLevelUp
        // packed.
        if (value)
        {
            object[] objs = parm as object[];
            if (objs.Length == 0) return;
            List<uint> _List = new List<uint>(objs[0] as List<uint>);
            if (objs.Length > 0)
            {
                CHero CurHero = PlayerData.Instance.GetRoleAttribute(_Fromation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
                if (CurHero == null) { return; }
                Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)CurHero.Profession);
                if (job == null) { return; }

                if (_Fromation.HeroIndex < 0)//征伐，副本，战役
                {
                    NetMsg.Instance.SendmsgReqCompoundRelic(_List, (uint)job.Profession, _RelicInfo.itemid,true);
                }
                else
                {
                    NetMsg.Instance.SendmsgReqCompoundRelic(_List, (uint)_Fromation.HeroIndex, _RelicInfo.itemid);
                }
            }
        }
    }

    /// <summary>
    /// 材料按战力从低到高排序
    /// </summary>
    private int SortMaterialLst(uint indexA, uint indexB)
    {
        CItem itemA = PlayerData.Instance.GetItemFromIndex((int)indexA);
        CItem itemB = PlayerData.Instance.GetItemFromIndex((int)indexB);
        if (itemA == null || itemB == null)
        {
            return 0;
        }
        return itemA.Power() - itemB.Power();
    }

    /// <summary>
    /// Checks the tier's level need and every requirement in turn, and on the first failure shows a
    /// tip or box and returns false. Ids equal to 0 are unused slots and are skipped.
    /// </summary>
    private bool JugdgeHaveEnoughMaterial(int index)//有的话是true,没有是false
    {
        AmuletData _curAmulet = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex(index);
        if (_curAmulet == null) { return false;}

        CHero CurHero = PlayerData.Instance.GetRoleAttribute(_Fromation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null) { return false;}
        if (CurHero.Level < _curAmulet.LevelNeed)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet1"), true);
            return false;
        }

        List<ItemDrop> _itemLst = new List<ItemDrop>();
        _itemLst.Add(new ItemDrop(_curAmulet.EquipNeed1, 1));
        _itemLst.Add(new ItemDrop(_curAmulet.EquipNeed2, 1));
        _itemLst.Add(new ItemDrop(_curAmulet.EquipNeed3, 1));
        _itemLst.Add(new ItemDrop(_curAmulet.NeeedItemID1, _curAmulet.NeedItemNum1));
        _itemLst.Add(new ItemDrop(_curAmulet.NeeedItemID2, _curAmulet.NeedItemNum2));
        foreach (ItemDrop _item in _itemLst)
        {
            if (_item.ItemID == 1)//货币
            {
                // Short of gold: the result of the gold purchase box is returned as the answer.
                if (PlayerData.Instance.Money < _item.ItemNum)
                {
                    return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold,false);
                }
            }
            else if (_item.ItemID == 0)//没有多余的需求材料
            {
                continue;
            }
            else
            {
                CItem citem = PlayerData.Instance.GetItemFromID(_item.ItemID);
                if(citem == null)  //材料没有
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet2"), true); 
                    return false;
                }
                // Equipment counts as present when any bag equipment entry has the same item id;
                // the amount is not compared, as each equipment requirement is one piece.
                if (citem.Kind == ItemType.Equip) //装备材料没有
                {
                    Dictionary<int, CItem> ColorDict = new Dictionary<int, CItem>(PlayerData.Instance.GetItemListFromType(ItemType.Equip));
                    List<CItem> _Materiallist = new List<CItem>(ColorDict.Values);
                    if (ListHelper.IsNullOrEmpty(_Materiallist))
                    {
                        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet2"),true);
                        return false;
                    }
                    List<int> _Allmateriallist = new List<int>();
                    foreach (CItem _itemdata in _Materiallist)
                    {
                        _Allmateriallist.Add((int)_itemdata.ItemID);
                    }
                    if (!_Allmateriallist.Contains(citem.ItemID))
                    {
                        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet2"), true);
                        return false;
                    }
                }
                else
                {
                    // Item 51 shows a need-material box when short instead of the usual tip.
                    if (citem.ItemID == 51) //完美宝石
                    {
                        if (citem.ItemNum < _item.ItemNum)
                        {
                            SceneCommon.Instance.GetNeedMaterialByLimitBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet9"));
                            return false;
                        }
                    }
                    else if (citem.ItemNum < _item.ItemNum)//改造材料没有
                    {
                        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet2"), true);
                        return false;
                    }
                }
            }
        }
        return true;
    }

    //初次改造和改造都可以通过这些接口
    //接受护符合成的消息
    private void AckComposeAmulset(clientmsg.msgAckCompoundRelic msg)
    {
        // Writes into the hero returned by GetRoleAttributeNotClone, replacing its relic list with
        // the single relic from the server.
        CHero CurHero = PlayerData.Instance.GetRoleAttributeNotClone(_Fromation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null) { return; }
        CurHero.m_lstAmuletInfo.Clear();
        CurHero.m_lstAmuletInfo.Add(msg.relicInfo);

        // From here on the relic is the player's own, so FirstCompose turns false and the take-off
        // button shows.
        FirstCompose = false;
        _RelicInfo = msg.relicInfo;
        // The new equipped index becomes the selection, so the view switches to the finished mark
        // for it.
        InitButton((int)msg.relicInfo.relicindex);
        RefreshGold();
        AmuletData _data = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex((int)msg.relicInfo.relicindex);
        if (_data == null) { return;}
        m_LabelAmuletName.SetTextEx(_data.AmuletName);

        ItemData _item = CsharpSingleton<DataLoad>.Instance.GetItemData((int)_RelicInfo.itemid);
        if (_item == null) { return;}
        m_LabelItemName.SetTextEx(_item.Name);

        _BtnTakeOff.SetActiveEx(!FirstCompose);

        // Skills and the tier grid are rebuilt for the new relic, then sound, tip, outer callback
        // and power follow.
        InitSkill();
        InitAllSpecicalSkill();
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("sq-jinjie"));
        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet7"),true);
        if (DelegateRefreshAmuletIcon != null)
        {
            DelegateRefreshAmuletIcon();
        }
        RefreshPower();

        if(null != TheLastSelectIcon)
        {
            TheLastSelectIcon.SetAmuletSpecialEffect();
        }
    }

    //脱下
    public void TakeOffAmulet()
    {
        // The default relic cannot be taken off, so nothing is sent in that case.
        if (!FirstCompose)
        {
            CHero CurHero = PlayerData.Instance.GetRoleAttribute(_Fromation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
            if (CurHero == null) { return; }
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)CurHero.Profession);
            if (job == null) { return; }

            if (_Fromation.HeroIndex < 0)
            {
                NetMsg.Instance.SendmsgReqUnEquipRelic((uint)job.Profession, _RelicInfo.itemid,true);
            }
            else
            {
                NetMsg.Instance.SendmsgReqUnEquipRelic((uint)_Fromation.HeroIndex, _RelicInfo.itemid);
            }
        }
    }

    //接受脱下护符的dmsg
    private void AckTakeAmulet(clientmsg.msgAckUnEquipRelic msg)
    {
        // Replies for other relic items are ignored.
        if (msg.itemid == _RelicInfo.itemid)
        {
            CHero CurHero = PlayerData.Instance.GetRoleAttributeNotClone(_Fromation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
            if (CurHero == null) { return; }
            CurHero.m_lstAmuletInfo.Clear();
            // The hero's relic list and _RelicInfo are cleared, then the panel closes, and
            // deactivation unsubscribes the handlers in OnDisable.
            _RelicInfo = null;
            if (DelegateRefreshAmuletIcon != null)
            {
                DelegateRefreshAmuletIcon();
            }

            ItemData _item = CsharpSingleton<DataLoad>.Instance.GetItemData((int)msg.itemid);
            if (_item == null) { return; }
            // Shows a reward tip built from two client tip strings with the item colour, name and
            // a count of 1.
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon16") + " " + CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon15"), _item.ColorString, _item.Name, 1), true, TipsType.Reward);

            RefreshPower();
            if (DelegaterCloseAmulet != null)
            {
                DelegaterCloseAmulet();
            }
            gameObject.SetActiveEx(false);
        }
    }

    //关闭界面
    public void BtnClose()
    {
        if (DelegaterCloseAmulet != null)
        {
            DelegaterCloseAmulet();
        }
        gameObject.SetActiveEx(false);
    }

    private void RefreshItem(clientmsg.msgRefreshItem msg)
    {
        m_LabelGold.SetTextEx(PlayerData.Instance.Money.ToString());
    }

    /// <summary>
    /// Opens the compose view for item 50 when IsPerfectStoneCanCompose is true, otherwise the
    /// obtain path for the hero's StarItem; the compose or obtain position is then set to 3 either
    /// way.
    /// </summary>
    public void OnBtnPerfectStone()   //完美宝石：能合成则打开合成界面，否则打开获取途径
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero CurHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null)
        {
            return;
        }
        if (!IsPerfectStoneCanCompose())
        {
            SceneCommon.Instance.OpenItemObtainPath(CurHero.StarItem);
        }
        else
        {
            // IsPerfectStoneCanCompose returned true only after finding item 50, so item is
            // non-null here.
            CItem item = PlayerData.Instance.GetItemFromID(50);
            SceneCommon.Instance.OpenItemCompose((int)item.Index);
        }
        SceneCommon.Instance.SetItemComposeObtainPos(3);
    }
    private void OnBtnNewItem()
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero CurHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null)
        {
            return;
        }
        // Uses the fragment id of item 63 to decide between opening its compose view and showing
        // where item 63 can be obtained.
        if (!IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(63)))
        {
            SceneCommon.Instance.OpenItemObtainPath(63);
        }
        else
        {
            CItem item = PlayerData.Instance.GetItemFromID(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(63));
            SceneCommon.Instance.OpenItemCompose((int)item.Index);
        }
        SceneCommon.Instance.SetItemComposeObtainPos(3);
    }
    /// <summary>
    /// False when there is no formation or hero, when the hero's StarItemNum is 0, or when item 50
    /// is not held; otherwise the held item's IsCanCompose.
    /// </summary>
    private bool IsPerfectStoneCanCompose()
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return false;
        }
        CHero CurHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null)
        {
            return false;
        }
        if (CurHero.StarItemNum == 0) //毕业升级物品为空
        {
            return false;
        }
        CItem item = PlayerData.Instance.GetItemFromID(50);
        bool ItemCompose = false;
        if (item != null)
        {
            ItemCompose = item.IsCanCompose;
        }
        return ItemCompose;
    }
    /// <summary>
    /// Callers pass a fragment id; the result is false when there is no formation, no hero, or the
    /// player holds none of that id.
    /// </summary>
    bool IsEquipCanCompose(int itemid)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return false;
        }
        CHero CurHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null)
        {
            return false;
        }
        CItem item = PlayerData.Instance.GetItemFromID(itemid);
        if (item == null)
        {
            return false;
        }
        bool ItemCompose = false;
        if (item != null)
        {
            ItemCompose = item.IsCanCompose;
        }
        return ItemCompose;
    }

    /// <summary>
    /// Public entry for an equipment material: compose its fragment when possible, otherwise open
    /// the obtain path for the equipment itself.
    /// </summary>
    public void BtnMaterialEquip(int itemid)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero CurHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null)
        {
            return;
        }

        if (!IsEquipCanCompose(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(itemid)))
        {
            SceneCommon.Instance.OpenItemObtainPath(itemid);
        }
        else
        {
            CItem item = PlayerData.Instance.GetItemFromID(CsharpSingleton<DataLoad>.Instance.GetItemFragmentIDbyItemID(itemid));
            SceneCommon.Instance.OpenItemCompose((int)item.Index);
        }
        SceneCommon.Instance.SetItemComposeObtainPos(3);
    }

    /// <summary>
    /// Routes by item: equipment, then id 51, then id 63; any other item does nothing on tap.
    /// </summary>
    public void BtnMaterialIcon(ItemIcon icon) //点击材料图标
    {
        if (null == icon)
        {
            return;
        }
        int itemId = icon.ItemId;
        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        if (data == null)
        {
            return;
        }
        if (data.Kind == ItemType.Equip)
        {
            BtnMaterialEquip(itemId);
        }
        else if (data.ItemId == 51)
        {
            OnBtnPerfectStone();
        }
        else if (data.ItemId == 63)
        {
            OnBtnNewItem();
        }
    }

    private void AckRefreshMatreial(msgUserOperateItemRes msg)  //消息接受出售道具消息后，刷新材料消耗
    {
        InitMaterial(BtnAumletIndex);
    }

    private void AckRefreshItem(CItem item)  //更新材料扣除消耗
    {
        InitMaterial(BtnAumletIndex);
    }

    public void BtnRule()
    {
        if (null != m_Rule)
        {
            // The rule text has its literal backslash-n sequences turned into real line breaks
            // before display.
            m_Rule.Init(CsharpSingleton<DataLoad>.Instance.enumText("RelicRule").Replace("\\n", "\n"));
            m_Rule.SetActiveEx(true);
        }
    }

    /**************************智能装备切换****************************************/
    /// <summary>
    /// 弹出推荐的最优护符
    /// </summary>
    /// <param name="itemid">护符的itemid</param>
    private void CanEquipBestAmulet(int itemid)
    {
        // Only offered while the hero has no relic of their own; it looks for bag items with the
        // same relic item id.
        if (FirstCompose)
        {
            List<CItem> lstAmuletItems = PlayerData.Instance.GetItemListFromID(itemid);
            if (ListHelper.IsNullOrEmpty(lstAmuletItems))
            {
                return;
            }
            // SortCitem orders by descending score, so entry 0 is the strongest spare relic, and
            // its bag index is kept for BtnYesNo.
            lstAmuletItems.Sort(SortCitem);  //背包里面最高优先级的护符

            if (ListHelper.IsNullOrEmpty(lstAmuletItems))
            {
                return;
            }
            _BestItemIDIndex = (int)lstAmuletItems[0].Index;
            SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Amulet8"), BtnYesNo);
        }
    }

    

    /// <summary>
    /// A yes answer equips the relic found by CanEquipBestAmulet; a no does nothing.
    /// </summary>
    private void BtnYesNo(bool value, object obj)
    {
        if (value)
        {
            PutOnAmulet(_BestItemIDIndex);
        }
    }

    //排序规则：护符阶级加上各技能强化等级之和，高的排在前面
    private int SortCitem(CItem a, CItem b)
    {
        int AScore = 0;
        int BScore = 0;
        AmuletData _Adata = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex((int)a.RelicInfo.relicindex); 
        if(_Adata == null){return 0;}
        AmuletData _Bdata = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex((int)b.RelicInfo.relicindex);
        if (_Bdata == null) { return 0; }
        AScore = _Adata.Rank;
        BScore = _Bdata.Rank;

        foreach(uint Index in a.RelicInfo.lststrindex) //a护符的等级的和 
        {
            AmuletStrength _Add = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex((int)Index);
            if(null == _Add){continue;}
            AScore = AScore + _Add.StrengthLv;
        }
        foreach (uint Index in b.RelicInfo.lststrindex) //b护符等级的和
        {
            AmuletStrength _Bdd = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex((int)Index);
            if (_Bdd == null) { continue; }
            BScore = BScore + _Bdd.StrengthLv;
        }

        return BScore - AScore;
    }

    //替换装备
    private void PutOnAmulet(int index)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero CurHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (CurHero == null)
        {
            return;
        }

        Job curjob = CsharpSingleton<DataLoad>.Instance.GetJob((int)CurHero.Profession);
        if (curjob == null)
        {
            return;
        }

        if (CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex < 0)
        {
            NetMsg.Instance.SendmsgReqEquipRelic((uint)index, (uint)curjob.Profession,true);
        }
        else
        {
            NetMsg.Instance.SendmsgReqEquipRelic((uint)index, (uint)CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex);
        }
    }

    /// <summary>
    /// Shared by the compound reply and the resource event so the gold label matches
    /// PlayerData.Money.
    /// </summary>
    private void RefreshGold()
    {
        m_LabelGold.SetTextEx(PlayerData.Instance.Money.ToString());
    }

}
