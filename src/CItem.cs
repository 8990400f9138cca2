/*
 * Combines one owned item instance with its static configuration. Per-instance values (slot index,
 * item id, count, strengthen and enchant levels, jewel and relic info) come from a server ItemInfo
 * or from the constructors. Table data such as ItemData, EquipData and EquipStrengthData is looked
 * up lazily through the DataLoad singleton by ItemID and cached. Most read-only properties forward
 * to ItemData and return a neutral default when the id has no entry. Attribute and power methods
 * stack base and extra equipment values, strengthen values scaled by an enchant ratio, and
 * per-slot enchant bonuses.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class CItem
{
    /// <summary>
    /// ObscuredInt comes from the anti-cheat library and is assigned directly from plain ints in
    /// the constructors.
    /// </summary>
    public ObscuredInt Index;
    public ObscuredInt ItemID;
    public ObscuredInt ItemNum;

    public ObscuredInt StrengthLv;
    public ObscuredInt EnchantLv;

    public bool IsRecommend;
    public clientmsg.RecoinJewelInfo reCoinJewelInfo;
    public clientmsg.RelicInfo RelicInfo;

    public CItem()
    {

    }

    /// <summary>
    /// Index and both levels stay 0; table data is resolved later from ItemID alone.
    /// </summary>
    public CItem(int itemId, int num)
    {
        ItemID = itemId;
        ItemNum = num;
    }

    public CItem(clientmsg.ItemInfo info)
    {
        Index = info.grid_id;
        ItemID = info.item_id;
        ItemNum = info.item_num;

        StrengthLv = info.growth_lv;

        // The optional sub-messages are null-checked, so EnchantLv stays 0 and the jewel and relic
        // fields stay null when the server omits them.
        if (info.fm_parts_info != null)
        {
            EnchantLv = info.fm_parts_info.fm_lv;
        }
        if (info.recoinJewelInfo != null)
        {
            reCoinJewelInfo = info.recoinJewelInfo;
        }
        if(info.relic_info != null)
        {
            RelicInfo = info.relic_info;
        }
    }

    //——————————————————————————物品属性——————————————————————————	
    public string Name
    {
        get
        {
            // The forwarding properties below all follow this pattern: a missing ItemData yields
            // an empty string, 0, an empty list or null instead of throwing.
            if (ItemData == null)
                return string.Empty;
            return ItemData.Name;
        }
    }

    public string Icon
    {
        get
        {
            if (ItemData == null)
                return string.Empty;
            return ItemData.Icon;
        }
    }
    public ItemType Kind
    {
        get
        {
            // A missing entry reports ItemType.All.
            if (ItemData == null)
                return ItemType.All;
            return ItemData.Kind;
        }
    }
    public string Description
    {
        get
        {
            if (ItemData == null)
                return string.Empty;
            return ItemData.Description;
        }
    }

    public int Quality
    {
        get
        {
            if (ItemData == null)
                return 0;
            return ItemData.Quality;
        }

    }
    public bool Tradeble
    {
        get
        {
            // A missing entry counts as tradeable, the opposite of the zero defaults used by the
            // other properties.
            if (ItemData == null)
                return true;
            return ItemData.Tradeble;
        }
    }
    public int Price
    {
        get
        {
            if (ItemData == null)
                return 0;
            return ItemData.Price;
        }
    }
    public int FirstPrice
    {
        get
        {
            if (ItemData == null)
                return 0;

            return ItemData.FirstPrice;
        }
    }

    public int ComposeNum
    {
        get
        {
            if (ItemData == null)
                return 0;
            return ItemData.ComposeNum;
        }
    }
    public int ComposeTarget
    {
        get
        {
            if (ItemData == null)
                return 0;
            return ItemData.ComposeTarget;
        }
    }
    public int ComposeGold
    {
        get
        {
            if (ItemData == null)
                return 0;
            return ItemData.ComposeGold;
        }
    }

    public int SpecialValue
    {
        get
        {
            if (ItemData == null)
                return 0;
            return ItemData.SpecialValue;
        }
    }

    public List<ForgeData> ForgeList
    {
        get
        {
            if (ItemData == null)
                return ListEmpty<ForgeData>.Empty;
            return ItemData.ForgeList;
        }
    }

    public ForgeData MainForgeMaterial
    {
        get
        {
            if (ItemData == null)
                return null;
            return ItemData.MainForgeMaterial;
        }
    }

    public List<int> ListLMDropPath
    {
        get
        {
            if (ItemData == null)
                return ListHelper.IntEmpty;
            return ItemData.ListLMDropPath;
        }
    }
    /// <summary>
    /// 默认获取路径
    /// </summary>
    public List<int> ListBLDropPath
    {
        get
        {
            if (ItemData == null)
                return ListHelper.IntEmpty;
            return ItemData.ListBLDropPath;
        }
    }
    /// <summary>
    /// 默认获取路径描述
    /// </summary>
    public string ObtainDes
    {
        get
        {
            if (ItemData == null)
                return string.Empty;
            return ItemData.ObtainDes;
        }
    }

    public int PieceKind
    {
        get
        {
            if (ItemData == null)
                return 0;
            return ItemData.PieceKind;
        }
    }

    public Color QualityColor
    {
        get
        {
            // Inside this class the name ItemData refers to the property, so the global:: prefix
            // is needed to reach the static White member of the ItemData type.
            if (ItemData == null)
                return global::ItemData.White;
            return ItemData.QualityColor;
        }
    }
    public string ColorString
    {
        get
        {
            if (ItemData == null)
                return string.Empty;

            return ItemData.ColorString;
        }
    }

    //——————————————————————————定义属性——————————————————————————
    private ItemData m_ItemData;
    public ItemData ItemData
    {
        get
        {
            // A found entry is cached for good, so changing ItemID afterwards is not picked up; a
            // null result is not cached and the lookup is tried again on each read.
            if (m_ItemData == null)
            {
                m_ItemData = CsharpSingleton<DataLoad>.Instance.GetItemData(ItemID);
            }
            return m_ItemData;
        }
    }

    private EquipData m_EquipData;
    public EquipData EquipData
    {
        get
        {
            if (m_EquipData == null)
            {
                m_EquipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(ItemID);
            }
            return m_EquipData;
        }
    }

    private EquipStrengthData m_StrengthData;
    public EquipStrengthData StrengthData
    {
        get
        {
            // The cache is refreshed whenever StrengthLv differs from the level of the cached
            // record, so raising the strengthen level picks up new data on the next read; an
            // ItemID change is not detected.
            if (m_StrengthData == null || StrengthLv != m_StrengthData.StrengthLv)
            {
                m_StrengthData = CsharpSingleton<DataLoad>.Instance.GetEquipStrengthData(ItemID, StrengthLv);
            }
            return m_StrengthData;
        }
    }

    public EquipEnchantData EnchantData
    {
        get
        {
            if (EquipData == null)
                return null;
            // The EquipData getter in the check above has filled m_EquipData, which is why the
            // field can be read directly here.
            return m_EquipData.EnchantAttr;
        }
    }


    //——————————————————————————扩展检测——————————————————————————
    public bool IsContainProJob(JobLocationType type)
    {
        if (EquipData == null)
            return false;
        // A 0 entry in the recommended list matches every job type.
        if (EquipData.ListProRecommend.Contains((int)type) || EquipData.ListProRecommend.Contains(0))
            return true;
        return false;
    }

    public bool IsCanCompose
    {
        get
        {
            // With no ItemData, ComposeNum is 0, so this is true for any non-negative count.
            return ItemNum >= ComposeNum;
        }
    }

    //——————————————————————————扩展功能——————————————————————————

    //获取属性值
    public float BaseAttrValue(AttrType attrType)
    {
        if (EquipData == null)
            return 0;
        // Base value only: base plus extra equipment attributes, without strengthen or enchant
        // parts.
        return EquipData.GetBaseAttrValue((int)attrType) + EquipData.GetExtraAttrValue((int)attrType);
    }

    public float AttrValue(AttrType attrType)
    {
        if (EquipData == null)
            return 0;
        // Full value is the enchant bonus (including the All* bonuses), the ratio-scaled
        // strengthen value, and the base and extra equipment values.
        return FinalEnchantAttr(attrType) + AttrStrengthValue(attrType) + EquipData.GetBaseAttrValue((int)attrType) + EquipData.GetExtraAttrValue((int)attrType);
    }
    //基本属性+强化属性+附魔值

    public int EnchantAttr(AttrType attrType)
    {
        if (EnchantData == null)
            return 0;

        int type = (int)attrType;
        int value = 0;
        // Slot n counts only once EnchantLv reaches n, and matching slots add up: with EnchantLv 3
        // and the attribute in slots 1 and 4, only EnchantValue1 is added.
        if (type == EnchantData.EnchantAttr1 && EnchantLv >= 1)
            value += EnchantData.EnchantValue1;
        if (type == EnchantData.EnchantAttr2 && EnchantLv >= 2)
            value += EnchantData.EnchantValue2;
        if (type == EnchantData.EnchantAttr3 && EnchantLv >= 3)
            value += EnchantData.EnchantValue3;
        if (type == EnchantData.EnchantAttr4 && EnchantLv >= 4)
            value += EnchantData.EnchantValue4;
        if (type == EnchantData.EnchantAttr5 && EnchantLv >= 5)
            value += EnchantData.EnchantValue5;

        return value;
    }

    public float AttrStrengthValue(AttrType attrType)
    {
        if (StrengthData == null)
            return 0;

        // With no enchant data the ratio is 1, leaving the strengthen value unchanged.
        var value = StrengthData.GetAttrValue((int)attrType) * EnchantRatioForStrength();
        return value;
    }

    public int FinalEnchantAttr(AttrType attrType)
    {
        int value = EnchantAttr(attrType);
        // Physical and magical variants also receive the matching All* enchant bonus; other
        // attribute types get only their own slots.
        switch (attrType)
        {
            case AttrType.PhyAtk:
            case AttrType.MagAtk:
                value += EnchantAttr(AttrType.AllAtk);
                break;
            case AttrType.PhyDef:
            case AttrType.MagDef:
                value += EnchantAttr(AttrType.AllDef);
                break;
            case AttrType.PhyCritHit:
            case AttrType.MagCritHit:
                value += EnchantAttr(AttrType.AllCirtHit);
                break;
        }
        return value;
    }

    private float EnchantRatioForStrength()
    {
        if (EnchantData == null)
            return 1;

        // Ratios are in units of 1/10000 added to a base of 10000: EnchantLv 2 with ratios 500 and
        // 1000 gives 11500 / 10000 = 1.15.
        float total = 10000;
        if (EnchantLv >= 1)
            total += EnchantData.EnchantRatio1;
        if (EnchantLv >= 2)
            total += EnchantData.EnchantRatio2;
        if (EnchantLv >= 3)
            total += EnchantData.EnchantRatio3;
        if (EnchantLv >= 4)
            total += EnchantData.EnchantRatio4;
        if (EnchantLv >= 5)
            total += EnchantData.EnchantRatio5;
        return total / 10000;
    }


    //基础战力
    public int BasePower()
    {
        float power = 0;
        float value = 0;
        foreach (var k in HeroAttribute.GetAttrTypes())
        {
            value = BaseAttrValue(k);
            // Values within 0.001 of zero are skipped, so they add nothing to the power.
            if (Mathf.Abs(value) < 0.001f)
                continue;

            power += value * HeroAttribute.GetPowerRatio(k);
        }
        if (EquipData != null)
            power += EquipData.ExtraPower;
        // The weighted sum plus ExtraPower is truncated toward zero by the int cast.
        return (int)power;
    }

    //实际战力
    public int Power()
    {
        // Same weighting as BasePower, but applied to AttrValue, so strengthen and enchant are
        // included.
        float power = 0;
        float value = 0;
        foreach (var k in HeroAttribute.GetAttrTypes())
        {
            value = AttrValue(k);
            if (Mathf.Abs(value) < 0.001f)
                continue;

            power += value * HeroAttribute.GetPowerRatio(k);
        }
        if (EquipData != null)
            power += EquipData.ExtraPower;
        return (int)power;
    }
}
