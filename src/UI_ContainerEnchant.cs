/*
 * Shows and drives enchanting for the equipment in one slot of a formation: it finds the slot's
 * item, shows its current and next-level attributes, the gold and material cost, and sends single
 * or one-key enchant requests. Init is the central refresh. OnEnable, every message handler and
 * the enchant response all call it again with the stored m_Formation and m_part, so labels follow
 * the latest player data. Init also records m_EnchantLv, which OnMsgEnchant uses as the level
 * before the response. OnMsgEnchant is subscribed before OnMsgItemOperate to the same event, and
 * it needs m_EnchantLv to still hold the old level, which any other Init call would overwrite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;
public class UI_ContainerEnchant : MonoBehaviour
{
    /// <summary>
    /// Matches the five per-level cost fields read by GoldNumFromLv and MatNumFromLv. InitMat shows
    /// no cost at this level because there is no sixth column.
    /// </summary>
    private const int MAX_ENCHANT = 5;
    [SerializeField]
    private ItemIcon m_ItemIcon;
    [SerializeField]
    private UILabel m_LabelAttributeMaxLevel;
    [SerializeField]
    private UILabel m_LabelAttributeBefore;
    [SerializeField]
    private UILabel m_LabelAttributeAfter;
    [SerializeField]
    private UILabel m_LabelAttributeMax;
    [SerializeField]
    private UILabel m_LabelCost;
    [SerializeField]
    private UILabel m_LabelMaterial;
    [SerializeField]
    private ItemIcon m_ItemIconMaterial;
    [SerializeField]
    private GameObject m_UIRoot;
    [SerializeField]
    private GameObject m_Effect;
    [SerializeField]
    private UILabel m_LabelGold;
    [SerializeField]
    private GameObject m_UnMaxGo;
    [SerializeField]
    private GameObject m_OneKeyEnchantGo;
    [SerializeField]
    private UI_EmbattleControl            _EquipmentControl      = null;
    [SerializeField]
    private UILabel m_LabelEnchantTip;
    [SerializeField]
    private UISprite m_SpriteMaterialUnEnoughMark;

    /// <summary>
    /// Slot being shown. Init sets it, and InitMat, the button handlers and the checks read it.
    /// </summary>
    private enumPartsType m_part;
    /// <summary>
    /// Enchant level seen by the last full Init. OnMsgEnchant compares the new level against it to
    /// build the gain tips.
    /// </summary>
    private int m_EnchantLv;

    public delegate void OnEnchatHandler();
    /// <summary>
    /// Called after each accepted enchant response, once the panel has been refreshed.
    /// </summary>
    public OnEnchatHandler OnDelegateEnChat;
    /// <summary>
    /// Starts non-null so the Init in the first OnEnable, before any outside Init, gets past the
    /// null check.
    /// </summary>
    private CFormation m_Formation = new CFormation();

    void OnEnable()
    {
        // Turned off so the off-then-on toggle in OnMsgEnchant replays the effect from the start.
        m_Effect.SetActiveEx(false);
        MessageDispatcher.msgRefreshResource += OnUpdateResource;
        MessageDispatcher.msgUserOperateItemRes += OnMsgEnchant;
        MessageDispatcher.msgUserOperateItemRes += OnMsgItemOperate;
        // Refreshes with the stored slot because money and items may have changed while the panel
        // was hidden.
        Init(m_Formation,m_part);
    }

    void OnDisable()
    {
        // Mirrors OnEnable. Without it a hidden panel would keep refreshing, and each enable would
        // add another copy of every handler.
        MessageDispatcher.msgRefreshResource -= OnUpdateResource;
        MessageDispatcher.msgUserOperateItemRes -= OnMsgEnchant;
        MessageDispatcher.msgUserOperateItemRes -= OnMsgItemOperate;
    }

    //Init
    public void Init(CFormation formation, enumPartsType part)
    {
        // A null formation leaves every field and label as it was.
        if(formation == null)
        {
            return;
        }
        // Stored before any lookup so InitMat and the handlers work on the same slot.
        m_part = part;
        m_Formation = formation;
        m_ItemIcon.Empty();
        // The one-key button shows only when the VIP row allows it and some equipped item in the
        // formation can be enchanted right now.
        m_OneKeyEnchantGo.SetActiveEx(OneKeyEnchantVerfiy());
        m_LabelGold.SetTextEx(PlayerData.Instance.Money.ToString());
        CItem item = PlayerData.Instance.GetItemFromIndex(m_Formation.GetEquipFromPart(part));
        if (item == null)
        {
            // An empty slot hides the whole root and the tip and blanks the cost area. m_EnchantLv
            // is left unchanged.
            m_UIRoot.SetActiveEx(false);
            m_LabelEnchantTip.SetActiveEx(false);
            ClearMat();
            return;
        }
        EquipData equipData = item.EquipData;
        // Missing equip or enchant data returns early, leaving the previous display and
        // m_EnchantLv in place.
        if(equipData == null)
        {
            return;
        }
        EquipEnchantData enchantAttr = equipData.EnchantAttr;
        if(enchantAttr == null)
        {
            return;
        }
        // Recorded here so the next enchant response can compute the gain from this level.
        m_EnchantLv = (int)item.EnchantLv;
        m_UIRoot.SetActiveEx(true);
        m_ItemIcon.SetActiveEx(true);
        m_LabelEnchantTip.SetActiveEx(true);
        InitMat();
        // Compares the strength cap for the current enchant level with the item's strength level.
        // For example, cap 40, strength 40 and enchant 2 of max 5 gives true. A cap of 50 gives
        // false. A reached cap at max enchant leaves the icon's state untouched.
        if (DataLoad.Instance.GetNowEnchantLvMaxStrenthLv((int)item.ItemID, (int)item.EnchantLv) <= (int)item.StrengthLv)
        {
            if ((int)item.EnchantLv < (int)enchantAttr.MaxEnchantLv)
            {
                m_ItemIcon.EnchantStrengthInit(item, true);
            }
        }
        else
        {
            m_ItemIcon.EnchantStrengthInit(item, false);
        }
        int currentLv = (int)item.EnchantLv;
        int nextLv = currentLv + 1;
        // At max level the cost area is hidden. Quality below 3 shows Max on both sides. Higher
        // quality shows the current attributes and a tip formatted with the current strength cap.
        if (currentLv >= enchantAttr.MaxEnchantLv)
        {
            m_UnMaxGo.SetActiveEx(false);
            if(item.Quality < 3)
            {
                m_LabelAttributeBefore.SetTextEx("Max");
                m_LabelAttributeAfter.SetTextEx("Max");
                m_LabelEnchantTip.SetTextEx(DataLoad.Instance.GetClientTips("UI_ContainerEnchant1"));
            }else
            {
                m_LabelAttributeBefore.SetTextEx(PlayerData.Instance.CombineAttrString((int)item.StrengthLv, part, (int)item.ItemID, currentLv, enchantAttr,m_Formation));
                m_LabelAttributeAfter.SetTextEx("Max");
                m_LabelEnchantTip.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_ContainerEnchant2"),DataLoad.Instance.GetNowEnchantLvMaxStrenthLv((int)item.ItemID, currentLv)));
            }
        }else
        {
            // m_UnMaxGo is switched on here and switched off in the max branch above.
            m_UnMaxGo.SetActiveEx(true);
            // Before and after use the current and next level, for example 2 and 3. The tip is
            // formatted with the current level, the current strength cap and the cap at max level.
            m_LabelAttributeBefore.SetTextEx(PlayerData.Instance.CombineAttrString((int)item.StrengthLv, part, (int)item.ItemID, currentLv, enchantAttr,m_Formation));
            m_LabelAttributeAfter.SetTextEx(PlayerData.Instance.CombineAttrString((int)item.StrengthLv, part, (int)item.ItemID, nextLv, enchantAttr,m_Formation));
            m_LabelEnchantTip.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_ContainerEnchant3"), currentLv, DataLoad.Instance.GetNowEnchantLvMaxStrenthLv((int)item.ItemID, currentLv),DataLoad.Instance.GetNowEnchantLvMaxStrenthLv((int)item.ItemID, (int)enchantAttr.MaxEnchantLv)));
        }
    }

    //Clear Mat
    private void ClearMat()
    {
        // Blanks both labels and the material icon, and hides the not-enough mark.
        m_LabelCost.SetTextEx(string.Empty);
        m_LabelMaterial.SetTextEx(string.Empty);
        m_ItemIconMaterial.Empty();
        m_SpriteMaterialUnEnoughMark.SetActiveEx(false);
    }

    //Init Mat
    private void InitMat()
    {
        // Reads m_Formation and m_part, so it must run after Init has stored them.
        CItem item = PlayerData.Instance.GetItemFromIndex(m_Formation.GetEquipFromPart(m_part));
        if (item == null)
        {
            ClearMat();
            return;
        }
        EquipData equipData = item.EquipData;
        if (equipData == null)
        {
            return;
        }
        EquipEnchantData enchantAttr = equipData.EnchantAttr;
        if (enchantAttr == null)
        {
            return;
        }
        int currentLv = (int)item.EnchantLv;
        int nextLv = currentLv + 1;
        // No cost is shown at max level, at level 5, or for quality below 3, even when the item is
        // not at max.
        if (currentLv >= enchantAttr.MaxEnchantLv || item.Quality < 3 || currentLv == MAX_ENCHANT)
        {
            ClearMat();
            return;
        }
        // The cost is for the level being reached. From level 2 it reads GoldNum3.
        int num = GoldNumFromLv(enchantAttr, nextLv);
        bool flag = (int)PlayerData.Instance.Money >= num;
        if (!flag)
        {
            // NGUI colour markup turns the cost red when the player's money is below it.
            m_LabelCost.SetTextEx("[ff0000]" + num.ToString()+"[-]");
        }else
        {
            m_LabelCost.SetTextEx(num.ToString());
        }
        
        // Shows the part's material and routes clicks to OnBtnMaterial, which opens the obtain
        // path only when the material is short.
        m_ItemIconMaterial.Init(this.MatFromPart(m_part), 0, 0);
        m_ItemIconMaterial.DelegateClick = OnBtnMaterial;
        int num2 = (int)PlayerData.Instance.GetItemNumFromID(MatFromPart(m_part));
        // Shows owned/required in green or red. Owning 3 of a required 5 shows 3/5 with the 3 in
        // red.
        bool flag2 = num2 >= MatNumFromLv(enchantAttr, nextLv);
        if (flag2)
        {
            m_LabelMaterial.SetTextEx(StringHelper.FormatEx("[4eff00]{0}[-]/{1}", num2, MatNumFromLv(enchantAttr, nextLv)));
        }else
        {
            m_LabelMaterial.SetTextEx(StringHelper.FormatEx("[ff2400]{0}[-]/{1}", num2, MatNumFromLv(enchantAttr, nextLv)));
        }
        // The mark appears only when the material is short.
        m_SpriteMaterialUnEnoughMark.SetActiveEx(!flag2);
    }

    //MatNum From Lv
    private int MatNumFromLv(EquipEnchantData enchantData,int lv)
    {
        // Maps a target level 1 to 5 onto its material column. Any other level, including 0 or 6,
        // costs 0.
        switch (lv)
        {
            case 1:
                return enchantData.MatNum1;
            case 2:
                return enchantData.MatNum2;
            case 3:
                return enchantData.MatNum3;
            case 4:
                return enchantData.MatNum4;
            case 5:
                return enchantData.MatNum5;
            default:
                return 0;
        }
    }
    //GoldNum From Lv
    private int GoldNumFromLv(EquipEnchantData enchantData, int lv)
    {
        // Maps a target level 1 to 5 onto its gold column. Any other level gives 0.
        switch (lv)
        {
            case 1:
                return enchantData.GoldNum1;
            case 2:
                return enchantData.GoldNum2;
            case 3:
                return enchantData.GoldNum3;
            case 4:
                return enchantData.GoldNum4;
            case 5:
                return enchantData.GoldNum5;
            default:
                return 0;
        }
    }
    //Mat From Part
    private int MatFromPart(enumPartsType part)
    {
        // Each slot part has its own material item id. Parts not listed give 0, which then goes to
        // the item-count lookup.
        switch (part)
        {
            case enumPartsType.enumParts_Amulet:
                return 30;
            case enumPartsType.enumParts_Armor:
                return 25;
            case enumPartsType.enumParts_Helmet:
                return 23;
            case enumPartsType.enumParts_Necklace:
                return 29;
            case enumPartsType.enumParts_Ring:
                return 28;
            case enumPartsType.enumParts_Shoes:
                return 26;
            case enumPartsType.enumParts_Shoulder:
                return 24;
            case enumPartsType.enumParts_Weapon:
                return 27;
            default:
                return 0;
        }
    }
    //Get Enchant Attr
    Dictionary<int,int> GetEnchantAttr(int enchantLv,EquipEnchantData enchantData)
    {
        // Sums the first enchantLv attribute entries into a map from attribute id to value, adding
        // entries that share an id. For example, level 3 with A:10, B:7 and A:5 gives {A:15, B:7}.
        // Levels above 5 act as 5, and 0 or less gives an empty map.
        Dictionary<int, int> enchantAttrs = new Dictionary<int, int>();
        if (enchantLv > 0)
        {
            if (enchantAttrs.ContainsKey(enchantData.EnchantAttr1))
            {
                enchantAttrs[enchantData.EnchantAttr1] += enchantData.EnchantValue1;
            }else
            {
                enchantAttrs[enchantData.EnchantAttr1] = enchantData.EnchantValue1;
            }
        }
        if (enchantLv > 1)
        {
            if (enchantAttrs.ContainsKey(enchantData.EnchantAttr2))
            {
                enchantAttrs[enchantData.EnchantAttr2] += enchantData.EnchantValue2;
            }
            else
            {
                enchantAttrs[enchantData.EnchantAttr2] = enchantData.EnchantValue2;
            }
        }
        if (enchantLv > 2)
        {
            if (enchantAttrs.ContainsKey(enchantData.EnchantAttr3))
            {
                enchantAttrs[enchantData.EnchantAttr3] += enchantData.EnchantValue3;
            }
            else
            {
                enchantAttrs[enchantData.EnchantAttr3] = enchantData.EnchantValue3;
            }
        }
        if (enchantLv > 3)
        {
            if (enchantAttrs.ContainsKey(enchantData.EnchantAttr4))
            {
                enchantAttrs[enchantData.EnchantAttr4] += enchantData.EnchantValue4;
            }
            else
            {
                enchantAttrs[enchantData.EnchantAttr4] = enchantData.EnchantValue4;
            }
        }
        if (enchantLv > 4)
        {
            if (enchantAttrs.ContainsKey(enchantData.EnchantAttr5))
            {
                enchantAttrs[enchantData.EnchantAttr5] += enchantData.EnchantValue5;
            }
            else
            {
                enchantAttrs[enchantData.EnchantAttr5] = enchantData.EnchantValue5;
            }
        }
        return enchantAttrs;
    }
    //CombineSingleAttr
    private string CombineSingleAttr(int attr,int value)
    {
        string attrString = string.Empty;

        // Attribute 39 gives two percent lines from value / 10000, so 250 shows as 2.5 percent.
        // Attributes 15 and 16 each give two lines with the same plain value. Any other attribute
        // goes to ItemHelper.
        if(attr == 39)
        {
            attrString += DataLoad.Instance.GetClientTips("UI_ContainerEnchant4") + " +" + StringHelper.FormatEx("{0:P}", value / 10000f) + "\n";
            attrString += DataLoad.Instance.GetClientTips("UI_ContainerEnchant5") + " +" + StringHelper.FormatEx("{0:P}", value / 10000f) + "\n";
        }else if(attr == 15)
        { 
            attrString += DataLoad.Instance.GetClientTips("UI_ContainerEnchant6") + " +" + value.ToString() + "\n";
            attrString += DataLoad.Instance.GetClientTips("UI_ContainerEnchant7") + " +" + value.ToString() + "\n";
        }else if(attr == 16)
        { 
            attrString += DataLoad.Instance.GetClientTips("UI_ContainerEnchant8") + " +" + value.ToString() + "\n";
            attrString += DataLoad.Instance.GetClientTips("UI_ContainerEnchant9") + " +" + value.ToString() + "\n";
        }else
        {
            attrString += ItemHelper.GetItemEquipSingleAttrValueDes(attr, value, string.Empty, true);
        }
        return attrString;
    }
    //Calcu Flutter Attr
    public string CalcuFlutterAttr(int LastenChantLv, int CurEnchantLv,EquipEnchantData enchantData)
    {
        // Builds the gain text between two levels: one line per attribute that grew or first
        // appears, then the change in the summed ratio coefficient. OnMsgEnchant splits the result
        // on newlines and shows each line as a separate tip.
        float attrCoeffiBefore = 0;
        float attrCoeffiAfter = 0;
        Dictionary<int, int> attrInfoBefore = GetEnchantAttr(LastenChantLv,enchantData);
        Dictionary<int, int> AttrInfoAfter = GetEnchantAttr(CurEnchantLv, enchantData);
        Dictionary<int, int> attrFlutter = new Dictionary<int, int>();
        foreach (var onedata in AttrInfoAfter)
        {
            if (attrInfoBefore.ContainsKey(onedata.Key))
            {
                // Attributes that stayed the same or dropped are left out of the gain.
                int value = onedata.Value - attrInfoBefore[onedata.Key];
                if (value > 0)
                {
                    attrFlutter[onedata.Key] = value;
                }
            }
            else
            {
                attrFlutter[onedata.Key] = onedata.Value;
            }
        }
        if (CurEnchantLv > 0)
        {
            // Sums the first CurEnchantLv ratios and divides by 100. With ratios 10, 20 and 30 at
            // level 3 this gives 0.6. A level above the list length leaves the sum at 0.
            if (CurEnchantLv <= enchantData.m_lstEnchantRation.Count)
            {
                for (int i = 0; i < CurEnchantLv; i++)
                {
                    attrCoeffiAfter += enchantData.m_lstEnchantRation[i];
                }
            }
            if (attrCoeffiAfter > 0)
            {
                attrCoeffiAfter /= 100;
            }
        }

        if (LastenChantLv > 0)
        {
            if (LastenChantLv <= enchantData.m_lstEnchantRation.Count)
            {
                for (int i = 0; i < LastenChantLv; i++)
                {
                    attrCoeffiBefore += enchantData.m_lstEnchantRation[i];
                }
            }
            if (attrCoeffiBefore > 0)
            {
                attrCoeffiBefore /= 100;
            }
        }
        // With level 2 before (0.3) and level 3 after (0.6), the appended value is 0.3.
        float CoeffiValue = attrCoeffiAfter - attrCoeffiBefore;
        string flutterAttr = string.Empty;
        foreach (var info in attrFlutter)
        {
            flutterAttr += CombineSingleAttr(info.Key, info.Value);
        }
        flutterAttr += DataLoad.Instance.GetClientTips("UI_ContainerEnchant10")+CoeffiValue+"%";

        return flutterAttr.TrimEnd('\n');
    }
    //OnEnchat
    public void OnEnchantClick()
    {
        // The guide step ends on every click, even when the request is not sent.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "EnchantComfir");

        CItem item = m_Formation != null ? PlayerData.Instance.GetItemFromIndex(m_Formation.GetEquipFromPart(m_part)) : null;
        if (item == null)
        {
            return;
        }
        // EnchantVerfiy may show a tip or open a dialog. A false result stops the request.
        if (!EnchantVerfiy(item))
        {
            return;
        }
        // The result arrives later through msgUserOperateItemRes and is handled by OnMsgEnchant.
        NetMsg.Instance.SendEquipFm((int)item.Index);
        CItem itemNew = PlayerData.Instance.GetItemFromIndex(m_Formation.GetEquipFromPart(m_part));
        if (itemNew == null)
        {
            return;
        }
        // The cost label is rebuilt from the level read before sending, using the item looked up
        // again afterwards.
        int currentLv = (int)item.EnchantLv;
        int nextLv = currentLv + 1;
        EquipData equipData = itemNew.EquipData;
        if (equipData == null)
        {
            return;
        }
        EquipEnchantData enchantAttr = equipData.EnchantAttr;
        int num = GoldNumFromLv(enchantAttr, nextLv);
        if ((int)PlayerData.Instance.Money < num)
        {
            m_LabelCost.SetTextEx("[ff0000]" + num.ToString() + "[-]");
        }
        else
        {
            m_LabelCost.SetTextEx(num.ToString());
        }
    }
    public void OnBtnMaterial(ItemIcon icon)
    {
        // When the material is enough the click does nothing. IsMatEnough also returns false for
        // an empty slot or missing data, so the obtain path opens in those cases too.
        if(IsMatEnough())
        {
            return;
        }
        int mat = MatFromPart(m_part);
        SceneCommon.Instance.OpenItemObtainPath(mat);
        SceneCommon.Instance.SetItemComposeObtainPos(2);
    }
    public void OnBtnOnekeyEnchant()
    {
        if (m_Formation == null)
        {
            return;
        }
        // Runs the same checks and dialogs as a single enchant before sending the one-key request.
        // Its response type is also accepted by OnMsgEnchant.
        CItem item = PlayerData.Instance.GetItemFromIndex(m_Formation.GetEquipFromPart(m_part));
        if (!EnchantVerfiy(item))
        {
            return;
        }
        NetMsg.Instance.SendOnKeyEnchant(m_Formation.GetEquipFromPart(m_part));
    }
    //OneKeyEnchat Verify
    private bool OneKeyEnchantVerfiy()
    {
        // Needs a VIP row with IsSuperEnchant set. After that, a single equipped item in the
        // formation that passes the silent check is enough to return true.
        VIP vip = DataLoad.Instance.GetVIP(PlayerData.Instance.Vip);
        if (vip == null)
        {
            return false;
        }
        if (vip.IsSuperEnchant == 0)
        {
            return false;
        }
        foreach (KeyValuePair<enumPartsType, int> one in m_Formation.PartEquip)
        {
            CItem item = PlayerData.Instance.GetItemFromIndex(one.Value);
            if (item == null)
            {
                continue;
            }
            if(EnchantVerfiyWithoutTips(item,one.Key))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same order of checks as EnchantVerfiy but with no tips or dialogs, and for the given part
    /// rather than m_part. Short gold simply returns false here.
    /// </summary>
    private bool EnchantVerfiyWithoutTips(CItem item,enumPartsType part)
    {
        if (item == null)
        {
            return false;
        }
        EquipData equipData = item.EquipData;
        if (equipData == null)
        {
            return false;
        }
        EquipEnchantData enchantAttr = equipData.EnchantAttr;
        if (enchantAttr == null)
        {
            return false;
        }
        int currentLv = (int)item.EnchantLv;
        int num = GoldNumFromLv(enchantAttr, currentLv + 1);
        int num2 = MatNumFromLv(enchantAttr, currentLv + 1);
        int money = (int)PlayerData.Instance.Money;
        int num3 = (int)PlayerData.Instance.GetItemNumFromID(MatFromPart(part));
        if (currentLv >= enchantAttr.MaxEnchantLv)
        {
            return false;
        }
        if (money < num)
        {
            return false;
        }
        if (num3 < num2)
        {
            return false;
        }
        return true;
    }
    private bool IsMatEnough()
    {
        if(m_Formation == null)
        {
            return false;
        }
        int mat = MatFromPart(m_part);
        CItem item = m_Formation != null ? PlayerData.Instance.GetItemFromIndex(m_Formation.GetEquipFromPart(m_part)) : null;
        if (item == null)
        {
            return false;
        }
        EquipData equipData = item.EquipData;
        if (equipData == null)
        {
            return false;
        }
        EquipEnchantData enchantAttr = equipData.EnchantAttr;
        if (enchantAttr == null)
        {
            return false;
        }
        int currentLv = (int)item.EnchantLv;
        int num2 = MatNumFromLv(enchantAttr, currentLv + 1);
        int num3 = (int)PlayerData.Instance.GetItemNumFromID(mat);
        return num3 >= num2;
    }
    //Enchat Verfiy
    private bool EnchantVerfiy(CItem item)
    {
        // Checks run in order: max level, then material, then gold. Each failing check shows its
        // own tip or dialog.
        if (item == null)
        {
            return false;
        }
        EquipData equipData = item.EquipData;
        if (equipData == null)
        {
            return false;
        }
        EquipEnchantData enchantAttr = equipData.EnchantAttr;
        if (enchantAttr == null)
        {
            return false;
        }
        int currentLv = (int)item.EnchantLv;
        int num = GoldNumFromLv(enchantAttr, currentLv + 1);
        int num2 = MatNumFromLv(enchantAttr, currentLv + 1);
        int money = (int)PlayerData.Instance.Money;
        int num3 = (int)PlayerData.Instance.GetItemNumFromID(MatFromPart(m_part));
        if (currentLv >= enchantAttr.MaxEnchantLv)
        {
            // The request proceeds or stops according to ShowTips' return value.
            return SceneCommon.Instance.ShowTips(DataLoad.Instance.GetText("EnchantMax"), false, TipsType.None);
        }
        if (num3 < num2)
        {
            // Choosing yes in this box opens the activity panel through OnConfirmSkipActivity.
            SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_ContainerEnchant11"), OnConfirmSkipActivity, null);
            return false;
        }
        // The purchase box opens only when gold is short. Its return value then decides whether to
        // send.
        return money >= num || SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
    }
    private void OnConfirmSkipActivity(bool value, object param)
    {
        // Acts only on yes. The activity list is copied into a new list, which stays empty when
        // there are none. The three entries go in a fixed order: list, tab, activity type.
        if (value)
        {
            List<clientmsg.Event> ActivityLst = new List<clientmsg.Event>();
            if (CsharpSingleton<ActivityData>.Instance.GetActivityLst1() != null)
            {
                ActivityLst.AddRange(CsharpSingleton<ActivityData>.Instance.GetActivityLst1());
            }
            ArrayList ar = new ArrayList();
            ar.Add(ActivityLst);
            ar.Add((int)DialogActivityTabType.DOUBLE_ACTIVITY);
            ar.Add(ActivityType.EXP);
            SceneCommon.Instance.OpenUI(UIFlag.UI_Activity, ar);
        }
    }
    private void OnUpdateResource(msgRefreshResource msg)
    {
        // Money or item counts changed, so costs, colours and the one-key button are rebuilt.
        Init(m_Formation,m_part);
    }
    //Msg Enchat
    private void OnMsgEnchant(msgUserOperateItemRes msg)
    {
        // Only enchant responses for the slot's item are handled. Stats and data come from the
        // slot's item, and the new level comes from msg.item_index.
        CItem item = m_Formation != null ? PlayerData.Instance.GetItemFromIndex(m_Formation.GetEquipFromPart(m_part)) : null;
        if (item == null)
        {
            return;
        }
        // Responses of other types, or for another item index, are ignored.
        if ((msg.type != ItemUseType.ItemUseType_FM && msg.type != ItemUseType.ItemUseType_FM_OneKey) || (int)msg.item_index != (int)item.Index)
        {
            return;
        }
        EquipData equipData = item.EquipData;
        if (equipData == null)
        {
            return;
        }
        EquipEnchantData enchantAttr = equipData.EnchantAttr;
        if (enchantAttr == null)
        {
            return;
        }
        CItem itemNew = PlayerData.Instance.GetItemFromIndex((int)msg.item_index);
        if(itemNew == null)
        {
            return;
        }
        // The gain runs from the level at the last Init to the new level. This covers one step,
        // such as 2 to 3, or several at once after a one-key enchant, such as 2 to 5.
        string[] textArray = CalcuFlutterAttr(m_EnchantLv, (int)itemNew.EnchantLv,enchantAttr).Split(new char[]
        {
            '\n'
        });
        for (int i = 0; i < textArray.Length; i++)
        {
            m_ItemIcon.ShowTips(textArray[i],true);
        }
        // Runs after the tips so m_EnchantLv moves to the new level before the next response.
        Init(m_Formation, this.m_part);
        // Switching off and then on restarts the effect even if it is still playing.
        m_Effect.SetActiveEx(false);
        m_Effect.SetActiveEx(true);
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("fumochenggong"));
        if (OnDelegateEnChat != null)
        {
            OnDelegateEnChat();
        }

        // Each achievement returned for this type is passed with the enchanted item's index to the
        // achievement data.
        var achievementList = new List<Achievement>(CsharpSingleton<AchievementData>.Instance.GetNeedAchievementByType(12));
        if (!ListHelper.IsNullOrEmpty(achievementList))
        {
            foreach (var ach in achievementList)
            {
                CsharpSingleton<AchievementData>.Instance.GetEnchantAchievement((int)msg.item_index, ach);
            }
        }
    }

    private void OnMsgItemOperate(msgUserOperateItemRes msg)
    {
        // Refreshes after every item-operation response, whatever its type or item.
        Init(m_Formation, m_part);
    }
}
