/*
 * Builds display text for equipment and jewel attributes, and sorts lists of bag indexes or item
 * ids. Every attribute line goes through AttrLine, which drops ids outside AttrType and formats
 * the value with HeroAttribute's equipment format and scale; AttrLines walks the attribute types
 * in show priority and joins the lines for non-zero values. The bag sorts share CompareItem, which
 * orders by usability at a level, then quality, item id and grid index. Each comparison fetches
 * the items from PlayerData by index, so the player's bag must be loaded before sorting.
 */
using System.Collections.Generic;

public static class ItemHelper
{
    // value shown in the attribute table's equipment format, divided by its scale
    static string AttrValue(int attrId, float value)
    {
        string format = HeroAttribute.GetEquipShowFormat((AttrType)attrId);
        int scale = HeroAttribute.GetEquipShowScale((AttrType)attrId);
        // A scale of 1, 0 or below shows the raw value; scale 100 turns 250 into 2.5.
        float shown = scale > 1 ? value / scale : value;
        // Without a format the value prints with at most two decimals, so 2.5 shows as "2.5" and 3
        // as "3".
        return string.IsNullOrEmpty(format) ? shown.ToString("0.##") : StringHelper.FormatEx(format, shown);
    }

    static string AttrLine(int attrId, float value, string color, string plus, string tail)
    {
        if (!System.Enum.IsDefined(typeof(AttrType), attrId)) return string.Empty; // an empty slot (0) has no line
        // Line layout is colour, name, sign, value, tail, then "[-]" to close the colour only when
        // a colour was given, and a closing newline that some callers trim.
        return color + HeroAttribute.GetName(attrId) + plus + AttrValue(attrId, value) + tail + (string.IsNullOrEmpty(color) ? "" : "[-]") + "\n";
    }

    public static string GetItemEquipSingleAttrValueDes(int attrId, int value, string color, bool plus)
    {
        return AttrLine(attrId, value, color, " +", "");
    }

    public static string GetItemEquipSingleAttrValueDes(EquipAttrType attr, int value, string color, bool plus)
    {
        return GetItemEquipSingleAttrValueDes((int)attr, value, color, plus);
    }

    // add, when not 0, is the change that value already holds, e.g. "46 (+6)"
    public static string GetJewelSetDes(int attrId, int value, string color, int add)
    {
        // The added amount goes through the same format and scale as the total.
        return AttrLine(attrId, value, color, " +", add != 0 ? " (+" + AttrValue(attrId, add) + ")" : "");
    }

    public static string GetJewelAwardDesValue(int attrId, int value, string color, int active)
    {
        return AttrLine(attrId, value, color, " +", "");
    }

    public static string GetMaxChangeSetDes(int attrId, int value, string color)
    {
        // A single line, so its trailing newline is dropped.
        return AttrLine(attrId, value, color, " +", "").TrimEnd('\n');
    }

    public static string GetItemEquipLevelNeed(int itemId, int heroId = 0)
    {
        EquipData equip = CsharpSingleton<DataLoad>.Instance.GetEquipData(itemId);
        // No equip entry, or a level need of 0 or less, shows nothing.
        if (equip == null || equip.LevelNeed <= 0)
            return string.Empty;
        // heroId 0 means there is no hero to compare against, so the text stays uncoloured.
        CHero hero = heroId == 0 ? null : PlayerData.Instance.GetRoleAttributeNotClone(heroId);
        // Red only opens here, with no closing tag: hero level 20 against a need of 30 gives
        // "[ff0000]Lv.30".
        return (hero != null && hero.Level < equip.LevelNeed ? "[ff0000]" : "") + "Lv." + equip.LevelNeed;
    }

    static string AttrLines(System.Func<AttrType, float> value)
    {
        string des = string.Empty;
        foreach (AttrType type in HeroAttribute.GetAttrTypesFromShowPriority())
        {
            float v = value(type);
            // Values within 0.001 of zero count as absent, so a type only gets a line when the
            // item changes it.
            if (UnityEngine.Mathf.Abs(v) >= 0.001f)
                des += AttrLine((int)type, v, "", " +", "");
        }
        // Drops the newline after the last line; an item with no values gives an empty string.
        return des.TrimEnd('\n');
    }

    public static string GetItemEquipAttrDes(int itemId)
    {
        // A temporary CItem built from the id gives access to its EquipData and base values.
        CItem item = new CItem(itemId, 0);
        return item.EquipData == null ? string.Empty : AttrLines(item.BaseAttrValue);
    }

    // base and strength values (the strength part scaled by the enchant ratio)
    public static string GetItemEquipStrenthDes(CItem item)
    {
        if (item == null || item.EquipData == null)
            return string.Empty;
        return AttrLines(t => item.BaseAttrValue(t) + item.AttrStrengthValue(t));
    }

    public static string GetItemEquipEnchantDes(CItem item)
    {
        // No enchant data, or an enchant level of 0 or below, gives no text.
        if (item == null || item.EnchantData == null || item.EnchantLv <= 0)
            return string.Empty;
        return AttrLines(t => item.EnchantAttr(t));
    }

    // bag: usable at the level first (when a level is given), then higher quality, then item id and grid
    public static void SortItemBag(ref List<int> indexes, int level)
    {
        // List.Sort is not stable, but CompareItem ends on the grid index, so equal items still
        // land in a fixed order.
        indexes.Sort((a, b) => CompareItem(PlayerData.Instance.GetItemFromIndex(a), PlayerData.Instance.GetItemFromIndex(b), level, true));
    }

    // equipment: recommended first (if asked), then the wanted equip type, then as in the bag
    public static void SortEquip(ref List<int> indexes, int level, int equipType, bool recommendFirst)
    {
        indexes.Sort((a, b) =>
        {
            CItem x = PlayerData.Instance.GetItemFromIndex(a), y = PlayerData.Instance.GetItemFromIndex(b);
            // y is compared to x so that true sorts before false; a null item counts as not
            // recommended.
            int r = recommendFirst ? Flag(y != null && y.IsRecommend).CompareTo(Flag(x != null && x.IsRecommend)) : 0;
            if (r == 0 && equipType != 0)
                r = Flag(IsType(y, equipType)).CompareTo(Flag(IsType(x, equipType)));
            return r != 0 ? r : CompareItem(x, y, level, true);
        });
    }

    // disposal: lowest quality first, so what is least worth keeping comes up first
    public static void SortEquipDisposal(ref List<int> indexes, int level)
    {
        // bestFirst false flips only the quality step; usability at the level still comes first.
        indexes.Sort((a, b) => CompareItem(PlayerData.Instance.GetItemFromIndex(a), PlayerData.Instance.GetItemFromIndex(b), level, false));
    }

    public static void SortItemByQuality(ref List<int> itemIds)
    {
        itemIds.Sort((a, b) =>
        {
            ItemData x = CsharpSingleton<DataLoad>.Instance.GetItemData(a), y = CsharpSingleton<DataLoad>.Instance.GetItemData(b);
            // Descending by quality, with an id missing from the table counting as quality 0 and
            // so sinking to the end; ties go by ascending id, so ids 8 (q5), 3 (q3), 9 (q5) sort
            // 8, 9, 3.
            int r = (y == null ? 0 : y.Quality).CompareTo(x == null ? 0 : x.Quality);
            return r != 0 ? r : a.CompareTo(b);
        });
    }

    static int Flag(bool value)
    {
        return value ? 1 : 0;
    }

    static bool IsType(CItem item, int equipType)
    {
        return item != null && item.EquipData != null && item.EquipData.EquipType == equipType;
    }

    static int CompareItem(CItem x, CItem y, int level, bool bestFirst)
    {
        if (x == null || y == null)
            return Flag(x == null).CompareTo(Flag(y == null));
        int r = 0;
        // Any negative level turns the usability step off.
        if (level >= 0)
            r = Flag(Usable(y, level)).CompareTo(Flag(Usable(x, level)));
        if (r == 0)
            r = bestFirst ? y.Quality.CompareTo(x.Quality) : x.Quality.CompareTo(y.Quality);
        if (r == 0)
            r = ((int)x.ItemID).CompareTo((int)y.ItemID);
        // The grid index is the last tie-break, so two stacks of the same item still get a fixed
        // order.
        return r != 0 ? r : ((int)x.Index).CompareTo((int)y.Index);
    }

    static bool Usable(CItem item, int level)
    {
        // An item without equip data counts as usable at any level.
        return item.EquipData == null || item.EquipData.LevelNeed <= level;
    }

    // takes the entries of one resource id out of the list and returns their sum
    public static int GetActivityResource(int id, ref List<KeyValuePair<int, int>> list)
    {
        int num = 0;
        // Walks backward so RemoveAt does not shift entries still to be visited;
        // [(5,10),(7,1),(5,3)] with id 5 returns 13 and leaves [(7,1)].
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].Key == id)
            {
                num += list[i].Value;
                list.RemoveAt(i);
            }
        }
        return num;
    }
}
