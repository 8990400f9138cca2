/*
 * Keeps one player's formations, heroes, bag items, common skills and pets, and rebuilds a hero's
 * combat attributes and power from them. Formations sit in m_ArrayList under a formation key, and
 * each slot records a hero index (negative for masters) and the bag item index worn in each
 * equipment part. The hero getters can return the stored CHero as is, or run ParseAttribute with
 * that formation's equipment, either on a clone or on the stored object itself (the NotClone
 * variants). ParseAttribute runs in a fixed order: job base and growth, derived stats, equipment,
 * jewels, amulets, pets, passive skills, and power last. Power is last because it reads the totals
 * and the skill lists gathered by the earlier steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clientmsg;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class CPlayer : CRole
{
    /// <summary>
    /// Formation key into m_ArrayList used by EctypeArray and the PvE master getters; PvPArray
    /// below does the same for the arena getters.
    /// </summary>
    public int PvEArray;
    public int PvPArray;
    /// <summary>
    /// When non-zero and the hero is a master (negative Index), ParseEquipAttribute adds an item
    /// with this ID in the wing part, without looking it up in the bag.
    /// </summary>
    public int WingID;
    public bool ShowWing = true;
    public int FightCheck;
    public string Decharation = string.Empty;

    /// <summary>
    /// Outer key is the formation key (IsPutOnArray and the two count properties use keys 1 and 2
    /// directly). Each inner CFormation holds a HeroIndex and PartEquip, which maps an equipment
    /// part to a bag item index.
    /// </summary>
    public Dictionary<int, Dictionary<int, CFormation>> m_ArrayList = new Dictionary<int, Dictionary<int, CFormation>>(); //阵法
    /// <summary>
    /// Keyed by skill ID. UsedCommSkillInfo below feeds talent power in ParsePower, which adds each
    /// entry's skill base power plus per-level power times its level.
    /// </summary>
    public Dictionary<int, CommonSkillInfo> CommSkillInfo = new Dictionary<int, CommonSkillInfo>();
    public Dictionary<int, CommonSkillInfo> UsedCommSkillInfo = new Dictionary<int, CommonSkillInfo>();
    //英雄属性列表
    public Dictionary<int, CHero> MasterList = new Dictionary<int, CHero>();
    /// <summary>
    /// GetRoleAttribute routes any non-negative hero index here. MasterList above is keyed by
    /// negative indices, e.g. GetMasterFromProindex looks up -ProIndex.
    /// </summary>
    public Dictionary<int, CHero> RetinueList = new Dictionary<int, CHero>();

    /// <summary>
    /// Keyed by bag index, which is the value stored in formation PartEquip entries. Its size is
    /// compared with the "ItemLimit" config value in IsBagFull.
    /// </summary>
    public Dictionary<int, CItem> ItemList = new Dictionary<int, CItem>(); //背包的所有道具列表

    /// <summary>
    /// Only the keys are read, as pet indices, by ParsePetAttribute. Every listed pet adds its
    /// stats to whichever hero is parsed with equipment.
    /// </summary>
    public Dictionary<int, PetUpDate> DicOnArray = new Dictionary<int, PetUpDate>();//玩家竞技场/普通副本上阵的宠物
    /// <summary>
    /// Pet data for players other than the local one, used by GetPetFromIndex when RoleID differs
    /// from PlayerData's RoleID.
    /// </summary>
    public Dictionary<int, PetAttr> DicPetAttr = new Dictionary<int, PetAttr>();//竞技场缓存布阵用的宠物数据

    /// <summary>
    /// Empty hook that ParseAttribute calls with the hero's Index when bEvent is true; subclasses
    /// can override it to react to power changes.
    /// </summary>
    public virtual void UpdatePower(int heroIndex)
    {
    }

    /// <summary>
    /// Falls back to the shared DictionaryEmpty&lt;CFormation&gt;.IntEmpty when PvEArray has no
    /// formation, so callers can iterate without checking for the key first.
    /// </summary>
    public Dictionary<int, CFormation> EctypeArray
    {
        get
        {
            if (m_ArrayList.ContainsKey(PvEArray))
                return m_ArrayList[PvEArray];
            return DictionaryEmpty<CFormation>.IntEmpty;
        }
    }

    public Dictionary<int, CFormation> ArenaArray
    {
        get
        {
            if (m_ArrayList.ContainsKey(PvPArray))
                return m_ArrayList[PvPArray];
            return DictionaryEmpty<CFormation>.IntEmpty;
        }
    }

    /// <summary>
    /// Collects the hero indices of retinue slots in the PvE formation. Masters (negative index)
    /// and slots with index 0 are skipped, and the order follows dictionary enumeration.
    /// </summary>
    public List<int> EctypeRetinue()
    {
        var retinueIndex = new List<int>(); 
        if (EctypeArray == null)
            return retinueIndex;
        foreach (var item in EctypeArray)
        {
            if (item.Value.HeroIndex <= 0)
                continue;
            retinueIndex.Add(item.Value.HeroIndex);
        }
        return retinueIndex;
    }

    /// <summary>
    /// Same as EctypeRetinue, but for the formation selected by PvPArray.
    /// </summary>
    public List<int> ArenaRetinue()
    {
        var retinueIndex = new List<int>();
        if (ArenaArray == null)
            return retinueIndex;
        foreach (var item in ArenaArray)
        {
            if (item.Value.HeroIndex <= 0)
                continue;
            retinueIndex.Add(item.Value.HeroIndex);
        }
        return retinueIndex;
    }

    public int RetinueCount
    {
        get { return this.RetinueList.Count; }
    }

    /// <summary>
    /// Reads formation key 1 directly rather than PvEArray, and counts every slot entry, including
    /// the master's slot and any slot whose HeroIndex is 0.
    /// </summary>
    public int EctypeRetinuCount
    {
        get
        {
            var count = 0;
            if (m_ArrayList.Keys.Contains(1))
                count = m_ArrayList[1].Count;
            return count;
        }
    }

    /// <summary>
    /// Same counting as EctypeRetinuCount, but for formation key 2.
    /// </summary>
    public int ArenaRetinuCount
    {
        get
        {
            var count = 0;
            if (m_ArrayList.Keys.Contains(2))
                count = m_ArrayList[2].Count;
            return count;
        }
    }
    /// <summary>
    /// 获得道具根据索引
    /// </summary>
    /// <param name="itemIndex"></param>
    /// <returns></returns>
    public CItem GetItemFromIndex(int itemIndex)
    {
        var item = (CItem)null;
        return ItemList.TryGetValue(itemIndex, out item) ? item : null;
    }

    public List<CItem> GetItemListFromID(int itemId)
    {
        var retItemList = new List<CItem>();
        // Unknown item IDs yield an empty list, and the bag is not scanned.
        var itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        if (itemData == null)
            return retItemList;

        foreach (var pair in ItemList)
        {
            // ItemID is cast to int because the comparison is made against a plain int ID.
            if ((int)pair.Value.ItemID != itemId)
                continue;
            retItemList.Add(pair.Value);
            // For equipment the scan stops at the first match, so the list has at most one entry;
            // other kinds collect every stack with that ID.
            if (itemData.Kind == ItemType.Equip)
                break;
        }

        return retItemList;
    }
    public CItem GetItemFromID(int itemId)
    {
        // ID 1 is not searched in the bag. A new CItem is built on every call, with ItemNum set to
        // PlayerData's Money.
        if (itemId == 1)
        {
            var newCItem = new CItem
            {
                ItemID = 1,
                ItemNum = (ObscuredInt)PlayerData.Instance.Money
            };
            return newCItem;
        }
        // Returns the first stack found in dictionary enumeration order, even if several stacks
        // share the ID.
        foreach (var pair in ItemList)
        {
            if ((int)pair.Value.ItemID == itemId)
                return pair.Value;
        }
        return null;
    }

    public int GetItemNumFromID(int itemId)
    {
        int count = 0;

        // Sums ItemNum over the matching stacks, so two stacks of 20 and 15 give 35. Equipment
        // counts at most one stack, and ID 1 is searched in the bag with no money special case.
        var listItem = GetItemListFromID(itemId);
        for (int i = 0; i < listItem.Count; i++)
        {
            count += listItem[i].ItemNum;
        }

        return count;
    }

    /// <summary>
    /// 获得相应类型的道具列表
    /// </summary>
    /// <param name="types"></param>
    /// <returns></returns>
    public Dictionary<int, CItem> GetItemListFromType(params ItemType[] types)
    {
        var itemList = new Dictionary<int, CItem>();
        foreach (var pair in ItemList)
        {
            // Items worn in formation 1 or 2 are left out; GetItemListFromTypeIncludeArray is the
            // variant that keeps them.
            if (IsPutOnArray(pair.Key))
                continue;
            // An item passes if its Kind is among the given types, or if ItemType.All is one of
            // them. With no types passed, nothing passes.
            if (!Array.Exists(types, type => type == pair.Value.Kind))
                if (!Array.Exists(types, type => type == ItemType.All))
                    continue;

            itemList.Add(pair.Key, pair.Value);
        }
        return itemList;
    }

    public Dictionary<int, CItem> GetItemPieceFromType(params ItemType[] types)
    {
        var itemList = new Dictionary<int, CItem>();
        foreach (var pair in ItemList)
        {
            if (IsPutOnArray(pair.Key))
                continue;
            if (!Array.Exists(types, type => type == pair.Value.Kind))
                if (!Array.Exists(types, type => type == ItemType.All))
                    continue;

            // Same filtering as GetItemListFromType, and it also keeps only entries whose
            // PieceKind equals 1.
            if (pair.Value.PieceKind == 1)
                itemList.Add(pair.Key, pair.Value);
        }
        return itemList;
    }

    /// <summary>
    /// 获得相应类型的道具列表包括上阵装备
    /// </summary>
    /// <param name="types"></param>
    /// <returns></returns>
    public Dictionary<int, CItem> GetItemListFromTypeIncludeArray(params ItemType[] types)
    {
        var itemList = new Dictionary<int, CItem>();
        foreach (var pair in ItemList)
        {
            // Applies the same type filter without the IsPutOnArray exclusion, so equipped items
            // are included.
            if (!Array.Exists(types, type => type == pair.Value.Kind))
                if (!Array.Exists(types, type => type == ItemType.All))
                    continue;

            itemList.Add(pair.Key, pair.Value);
        }

        return itemList;
    }

    /// <summary>
    /// 获得对应品质的装备（0为获得全部品质）
    /// </summary>
    /// <param name="quality">指定装备品质</param>
    /// <param name="IncludeArray">是否包含上阵装备</param>
    /// <returns></returns>
    public List<int> GetEquipsFromQuality(int quality, bool IncludeArray = false)
    {
        var itemList = new Dictionary<int, CItem>();
        // The empty dictionary created above is always replaced by one of these two calls.
        if (IncludeArray)
            itemList = GetItemListFromTypeIncludeArray(ItemType.Equip);
        else
            itemList = GetItemListFromType(ItemType.Equip);

        var result = new List<int>();
        foreach (var pair in itemList)
        {
            // Entries with no item or no ItemData are skipped rather than matched.
            if (pair.Value == null)
                continue;
            if (pair.Value.ItemData == null)
                continue;

            // A quality of 0 returns every equipment bag index; otherwise only exact quality
            // matches are returned.
            if (pair.Value.ItemData.Quality == quality || quality == 0)
                result.Add(pair.Key);
        }

        return result;
    }

    /// <summary>
    /// 这个道具是否有被上阵
    /// </summary>
    /// <param name="itemIndex"></param>
    /// <returns></returns>
    public bool IsPutOnArray(int itemIndex)
    {
        // Only formations 1 and 2 are checked; an item used in a formation under any other key
        // counts as not placed.
        if (IsPutOnArray(itemIndex, 1))
            return true;
        if (IsPutOnArray(itemIndex, 2))
            return true;

        return false;
    }
    public bool IsPutOnArray(int itemIndex, int arrayIndex)
    {
        if (!m_ArrayList.ContainsKey(arrayIndex))
            return false;
        foreach (var pair in m_ArrayList[arrayIndex])
        {
            // PartEquip values are bag indices, so this is a match on bag index, not on item ID.
            if (pair.Value.PartEquip.ContainsValue(itemIndex))
                return true;
        }
        return false;
    }
    /// <summary>
    /// 判满
    /// </summary>
    /// <returns></returns>
    public bool IsBagFull()
    {
        // The bag counts as full once the number of bag entries reaches the "ItemLimit" value from
        // DataLoad; stack sizes are not considered.
        return ItemList.Count >= CsharpSingleton<DataLoad>.Instance.enumValue("ItemLimit");
    }

    public bool IsRetinueFull()
    {
        // Compares the number of non-master heroes with the "CardLimit" config value.
        return RetinueList.Count >= CsharpSingleton<DataLoad>.Instance.enumValue("CardLimit");
    }

    public bool IsItemFull(int Index)
    {
        var item = GetItemFromIndex(Index);
        // A missing bag index reports not full. Otherwise the stack is full once ItemNum reaches
        // "ItemNumLimit".
        return item != null ? (int)item.ItemNum >= CsharpSingleton<DataLoad>.Instance.enumValue("ItemNumLimit")
               : false;
    }

    /// <summary>
    /// 获得通用技能信息
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public CommonSkillInfo GetCommonskillFromSkillId(int skillId)
    {
        if (CommSkillInfo.ContainsKey(skillId))
            return CommSkillInfo[skillId];

        return null;
    }

    public CommonSkillInfo GetCommonskillFromJobType(int Type)
    {
        // Returns the first entry in enumeration order whose job_type matches, or null when none
        // does.
        foreach (var pair in CommSkillInfo)
        {
            if ((int)pair.Value.job_type == Type)
                return pair.Value;
        }
        return null;
    }

    /// <summary>
    /// 根据英雄Id获得阵法阵位信息
    /// </summary>
    /// <param name="arrayIndex"></param>
    /// <param name="heroIndex"></param>
    /// <returns></returns>
    public CFormation GetFormationFromHeroIndex(int arrayIndex, int heroIndex)
    {
        if (!m_ArrayList.ContainsKey(arrayIndex))
            return null;
        // Returns the first slot in the formation holding this hero index, or null when the
        // formation key is absent.
        foreach (var pair in m_ArrayList[arrayIndex])
        {
            if (pair.Value.HeroIndex == heroIndex)
                return pair.Value;
        }
        return null;
    }

    /// <summary>
    /// 获得主角阵法信息
    /// </summary>
    /// <param name="arrayIndex"></param>
    /// <returns></returns>
    public CFormation GetFormationFromMaster(int arrayIndex)
    {
        if (!m_ArrayList.ContainsKey(arrayIndex))
            return null;
        // The master slot is identified by a negative HeroIndex; the first such slot found is
        // used.
        foreach (var pair in m_ArrayList[arrayIndex])
        {
            if (pair.Value.HeroIndex < 0)
                return pair.Value;
        }
        return null;
    }

    /// <summary>
    /// 根据阵法获得主角英雄
    /// </summary>
    /// <param name="arrayIndex"></param>
    /// <returns></returns>
    public CHero GetMasterFromFormation(int arrayIndex)
    {
        var formation = GetFormationFromMaster(arrayIndex);
        if (formation == null)
            return null;

        var hero = (CHero)null;
        // Returns the stored master as it is, without applying the formation's equipment.
        return MasterList.TryGetValue(formation.HeroIndex, out hero) ? hero : null;
    }

    /// <summary>
    /// 获得副本阵法主角
    /// </summary>
    /// <returns></returns>
    public CHero GetMasterEctype()
    {
        return GetMasterFromFormation(PvEArray);
    }

    /// <summary>
    /// 获得竞技场阵法主角
    /// </summary>
    /// <returns></returns>
    public CHero GetMasterArena()
    {
        return GetMasterFromFormation(PvPArray);
    }

    /// <summary>
    /// 克隆主角根据阵法
    /// </summary>
    /// <param name="arrayIndex"></param>
    /// <returns></returns>
    public CHero CloneMasterFromFormation(int arrayIndex)
    {
        var formation = GetFormationFromMaster(arrayIndex);
        if (formation == null)
            return null;

        var hero = (CHero)null;
        // The clone is parsed with the formation's equipment and bEvent false, so the stored
        // master and UpdatePower are left untouched.
        if (MasterList.TryGetValue(formation.HeroIndex, out hero))
        {
            var tempHero = hero.Clone();
            ParseAttribute(tempHero, formation.PartEquip, false);
            return tempHero;
        }

        return null;
    }

    /// <summary>
    /// 克隆副本主角
    /// </summary>
    /// <returns></returns>
    public CHero CloneMasterEctype()
    {
        return CloneMasterFromFormation(PvEArray);
    }

    /// <summary>
    /// 克隆竞技场主角
    /// </summary>
    /// <returns></returns>
    public CHero CloneMasterArena()
    {
        return CloneMasterFromFormation(PvPArray);
    }

    /// <summary>
    /// 根据包裹Id获得英雄
    /// </summary>
    /// <param name="heroIndex"></param>
    /// <param name="arrayIndex"></param>
    /// <returns></returns>
    public CHero GetMasterFromIndex(int heroIndex, int arrayIndex = 0)
    {
        var hero = (CHero)null;
        if (MasterList.TryGetValue(heroIndex, out hero))
        {
            // The formation's equipment is applied only when this hero is that formation's master.
            // Otherwise the stored instance is returned uncloned, e.g. with the default arrayIndex
            // 0 when m_ArrayList has no key 0.
            var formation = GetFormationFromMaster(arrayIndex);
            if (formation == null || formation.HeroIndex != heroIndex)
                return hero;

            var tempHero = hero.Clone();
            ParseAttribute(tempHero, formation.PartEquip, false);
            return tempHero;
        }

        return null;
    }

    /// <summary>
    /// 根据包裹Id获得英雄
    /// </summary>
    /// <returns></returns>
    public CHero GetMasterFromIndexNotClone(int heroIndex, int arrayIndex = 0)
    {
        var hero = (CHero)null;
        if (MasterList.TryGetValue(heroIndex, out hero))
        {
            var formation = GetFormationFromMaster(arrayIndex);
            if (formation == null || formation.HeroIndex != heroIndex)
                return hero;

            // Parses directly on the MasterList instance, so its attributes stay changed after the
            // call.
            ParseAttribute(hero, formation.PartEquip, false);
            return hero;
        }
        return null;
    }

    /// <summary>
    /// 根据职业获得对应主角英雄
    /// </summary>
    /// <param name="profession"></param>
    /// <returns></returns>
    public CHero GetMasterFromProfession(int profession, int arrayIndex = 0)
    {
        var job = CsharpSingleton<DataLoad>.Instance.GetJob(profession);
        if (job == null)
            return null;

        var hero = (CHero)null;
        // Masters are keyed by the negated ProIndex of their job.
        if (MasterList.TryGetValue(-job.ProIndex, out hero))
        {
            var formation = GetFormationFromMaster(arrayIndex);
            // Unlike GetMasterFromIndex, formation.HeroIndex is not compared here, so the
            // formation master's equipment is applied to whichever master this profession maps to.
            if (formation == null)
                return hero;

            var tempHero = hero.Clone();
            ParseAttribute(tempHero, formation.PartEquip, false);
            return tempHero;
        }
        return null;
    }

    public CHero GetMasterFromProindex(int ProIndex)
    {
        var hero = (CHero)null;
        return MasterList.TryGetValue(-ProIndex, out hero) ? hero : null;
    }

    /// <summary>
    /// 根据主角类型获得对应的英雄
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<CHero> GetMasterFromType(int type)
    {
        var heroList = new List<CHero>();
        foreach (var pair in MasterList)
        {
            if (pair.Value.Type == type)
                heroList.Add(pair.Value);
        }
        return heroList;
    }

    public int GetMasterJobIdFromProIndex(int ProIndex)
    {
        // Returns the Profession of the first master with this ProIndex, or -1 when none exists.
        foreach (var pair in MasterList)
        {
            if (pair.Value.ProIndex == ProIndex)
                return (int)pair.Value.Profession;
        }
        return -1;

    }

    public bool IsMasterUnLock(int ProIndex)
    {
        // A master counts as unlocked if any entry in MasterList has this ProIndex.
        foreach (var pair in MasterList)
        {
            if (pair.Value.ProIndex == ProIndex)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 根据包裹ID获得下属
    /// </summary>
    /// <param name="heroIndex"></param>
    /// <param name="arrayIndex"></param>
    /// <returns></returns>
    public CHero GetRetinueFromIndex(int heroIndex, int arrayIndex = 0)
    {
        var Hero = (CHero)null;
        if (RetinueList.TryGetValue(heroIndex, out Hero))
        {
            // The hero's own slot in the formation supplies the equipment; with no slot, the
            // stored hero is returned uncloned.
            var formation = GetFormationFromHeroIndex(arrayIndex, heroIndex);
            if (formation == null)
                return Hero;
            var hero = Hero.Clone();
            ParseAttribute(hero, formation.PartEquip, false);
            return hero;
        }
        return null;
    }

    public CHero GetRetinueFromIndexNotClone(int heroIndex, int arrayIndex = 0)
    {
        var Hero = (CHero)null;
        if (RetinueList.TryGetValue(heroIndex, out Hero))
        {
            var formation = GetFormationFromHeroIndex(arrayIndex, heroIndex);
            if (formation == null)
                return Hero;
            // Parses on the RetinueList instance itself, so its attributes stay changed.
            ParseAttribute(Hero, formation.PartEquip, false);
            return Hero;
        }
        return null;
    }

    /// <summary>
    /// 从id获得英雄相关属性
    /// </summary>
    /// <param name="heroIndex">主角id小于0 主力英雄id大于0</param>
    /// <param name="arrayIndex"></param>
    /// <returns></returns>
    public CHero GetRoleAttribute(int heroIndex, int arrayIndex = 0)
    {
        // The sign of the index chooses the list, and index 0 goes to the retinue lookup.
        if (heroIndex < 0)
            return GetMasterFromIndex(heroIndex, arrayIndex);
        else
            return GetRetinueFromIndex(heroIndex, arrayIndex);
    }

    public CHero GetRoleAttributeNotClone(int heroindex, int arrayIndex = 0)
    {
        if (heroindex < 0)
            return GetMasterFromIndexNotClone(heroindex, arrayIndex);
        else
            return GetRetinueFromIndexNotClone(heroindex, arrayIndex);
    }

    /**解析英雄属性,clone后的英雄属性解析***/
    //参数:1.英雄要加载的装备;2.是否触发战力更新
    public void ParseAttribute(CHero role, Dictionary<enumPartsType, int> partEquip = null, bool bEvent = true)
    {
        // A null role or unknown profession returns with no change at all, so the role keeps
        // whatever values it had.
        if (role == null)
            return;

        var job = CsharpSingleton<DataLoad>.Instance.GetJob((int)role.Profession);
        if (job == null)
            return;
        // Every later step adds with +=, on top of the values Cleanup leaves.
        role.Cleanup();
        //玩家基础属性
        role.Strength += job.BaseStr + job.GrowStr * (int)role.Level;
        role.Intellect += job.BaseInt + job.GrowInt * (int)role.Level;
        role.Sprit += job.BaseSpt + job.GrowSpt * (int)role.Level;
        role.Stamina += job.BaseCon + job.GrowCon * (int)role.Level;
        role.Agility += job.BaseAgt + job.GrowAgt * (int)role.Level;

        //设置角色加成
        role.heroAttribute[(int)AttrType.PhyCritHit].actualValue += job.PhyCritHit;
        role.heroAttribute[(int)AttrType.MagCritHit].actualValue += job.MagCritHit;
        role.heroAttribute[(int)AttrType.AtkCd].actualValue += job.AttackCD;

        //由力智耐速力计算得的各属性
        role.heroAttribute[(int)AttrType.MaxHp].actualValue += RoleMaxHealth(role);
        role.heroAttribute[(int)AttrType.PhyAtk].actualValue += RolePhysicalAttack(role);
        role.heroAttribute[(int)AttrType.PhyDef].actualValue += RolePhysicalDefense(role);
        role.heroAttribute[(int)AttrType.MagAtk].actualValue += RoleMagicAttack(role);
        role.heroAttribute[(int)AttrType.MagDef].actualValue += RoleMagicDefense(role);
        role.heroAttribute[(int)AttrType.PhyCritHit].actualValue += RolePhyCritHit(role);
        role.heroAttribute[(int)AttrType.MagCritHit].actualValue += RoleMagCritHit(role);
        role.heroAttribute[(int)AttrType.AtkAddMp].actualValue += RoleAuyiEnergy(role);

        // Collects flat power from equipment, set bonuses and jewels, which ParsePower adds to the
        // final power.
        var extraPower = 0;
        int tempPower = 0;

        // 装备等其它对属性的影响
        role.ListEquipSkillId.Clear();
        role.ListAmuletSkillId.Clear();
        // Jewel power goes through tempPower and is then folded into extraPower.
        ParseEquipAttribute(role, partEquip, ref extraPower);
        ParseJewelAttribute(role, ref tempPower);
        extraPower += tempPower;
        ParseAmuletAttribute(role);
        // Pets count only when an equipment map is given, which is the formation path; the pets
        // come from DicOnArray whichever formation is used.
        if (partEquip != null)
        {
            ParsePetAttribute(role, DicOnArray);
        }
        ParseSkillAttribute(role);

        //英雄战力
        ParsePower(role, partEquip, extraPower);

        //更新战力
        if (bEvent)
        {
            UpdatePower((int)role.Index);
        }
    }

    /// <summary>
    /// 解析装备属性
    /// </summary>
    /// <param name="role"></param>
    /// <param name="partEquip"></param>
    public void ParseEquipAttribute(CHero role, Dictionary<enumPartsType, int> partEquip, ref int extraPower)
    {
        if (role == null)
            return;
        //如果为主角且翅膀id不为0则添加翅膀属性
        if (role.Index < 0 && WingID != 0)
        {
            partEquip = (partEquip == null) ? new Dictionary<enumPartsType, int>() : new Dictionary<enumPartsType, int>(partEquip);
            partEquip[enumPartsType.enumParts_Wing] = WingID;
        }

        //这样的话，试衣服的时候就不会有加成属性
        if (partEquip == null)
            return;

        var equipSet = new Dictionary<int, int>();
        foreach (var pair in partEquip)
        {
            // The wing slot holds an item ID and is turned into a one-count CItem; every other
            // slot holds a bag index, and a missing bag entry is skipped.
            var item = (pair.Key != enumPartsType.enumParts_Wing) ? GetItemFromIndex(pair.Value) : new CItem(pair.Value, 1);
            if (item == null)
                continue;

            var data = item.EquipData;
            if (data == null)
                continue;

            // Equipment whose LevelNeed exceeds the hero's level gives no attributes, power,
            // skills or set count.
            if (role.Level < data.LevelNeed)
                continue;

            foreach (var attrType in HeroAttribute.GetAttrTypes())
            {
                // Every attribute type is summed from the item's AttrValue, including zero values.
                role.heroAttribute[(int)attrType].actualValue += item.AttrValue(attrType);
            }

            extraPower += data.ExtraPower;
            role.ListEquipSkillId.AddRange(data.ListAttachSkillId);

            // 计算物品集合
            if (data.SetAttr != null)
            {
                if (equipSet.ContainsKey(data.SetAttr.SetID))
                    equipSet[data.SetAttr.SetID]++;
                else
                    equipSet[data.SetAttr.SetID] = 1;
            }
        }

        ParseEquipSetAttribute(role, equipSet, ref extraPower);
    }



    /// <summary>
    /// 解析宝石属性
    /// </summary>
    /// <param name="role"></param>
    public void ParseJewelAttribute(CHero role, ref int extraPower)
    {
        if (role == null)
            return;
        var jewelInfoList = role.m_lstJewelInfo;
        foreach (var jewelInfo in jewelInfoList)
        {
            // Only jewels flagged as equipped contribute anything.
            if (!jewelInfo.equip)
            {
                continue;
            }
            // Rerolled wash values are added directly, and attribute IDs that fail ValidAttrId are
            // ignored.
            if (jewelInfo.wash != null && !ListHelper.IsNullOrEmpty(jewelInfo.wash.lst_attrval))
            {
                foreach (var attrVal in jewelInfo.wash.lst_attrval)
                {
                    var attrtype = (int)attrVal.attrId;
                    if (HeroAttribute.ValidAttrId(attrtype))
                    {
                        role.heroAttribute[attrtype].actualValue += (int)attrVal.val;
                    }
                }
            }

            var jewel = CsharpSingleton<DataLoad>.Instance.GetJewelData((int)jewelInfo.jewelID);
            // A jewel missing from DataLoad skips its power, main stats, strengthen bonus and wash
            // thresholds, though its wash values above were already added.
            if (jewel == null)
                continue;

            extraPower += jewel.ExtraPower;

            //宝石的三个主属性加成
            if (HeroAttribute.ValidAttrId(jewel.Attr1))
            {
                role.heroAttribute[jewel.Attr1].actualValue += jewel.Attr1Value;
            }

            if (HeroAttribute.ValidAttrId(jewel.Attr2))
            {
                role.heroAttribute[jewel.Attr2].actualValue += jewel.Attr2Value;
            }

            if (HeroAttribute.ValidAttrId(jewel.Attr3))
            {
                role.heroAttribute[jewel.Attr3].actualValue += jewel.Attr3Value;
            }

            //宝石强化的属性加成
            if (jewelInfo.strengthLv > 0)
            {
                var strength = CsharpSingleton<DataLoad>.Instance.GetJewelStrengthInfo((int)jewelInfo.strengthLv, (int)jewelInfo.jewelID);
                // Missing strengthen data skips the rest of this jewel, including the wash
                // threshold bonus below.
                if (strength == null)
                    continue;

                if (HeroAttribute.ValidAttrId(strength.Add1))
                {
                    role.heroAttribute[strength.Add1].actualValue += strength.Add1Value;
                }

                if (HeroAttribute.ValidAttrId(strength.Add2))
                {
                    role.heroAttribute[strength.Add2].actualValue += strength.Add2Value;
                }

                if (HeroAttribute.ValidAttrId(strength.Add3))
                {
                    role.heroAttribute[strength.Add3].actualValue += strength.Add3Value;
                }
            }

            int attrKey = 0;
            int attrValue = 0;

            // Picks the first non-zero of Attr1, Attr2 and Attr3 as the lookup key; it stays 0 if
            // all three are zero.
            if (jewel.Attr1 != 0)
            {
                attrKey = jewel.Attr1;
            }
            else if (jewel.Attr2 != 0)
            {
                attrKey = jewel.Attr2;
            }
            else if (jewel.Attr3 != 0)
            {
                attrKey = jewel.Attr3;
            }

            var jewelWash = CsharpSingleton<DataLoad>.Instance.GetJewelWashByAttType(attrKey);
            if (jewelWash == null)
                continue;


            // attrValue takes the first wash value whose attrId equals the config's AttType, and
            // stays 0 when there is none.
            if (jewelInfo.wash != null && !ListHelper.IsNullOrEmpty(jewelInfo.wash.lst_attrval))
            {
                foreach (var attrval in jewelInfo.wash.lst_attrval)
                {
                    if ((long)attrval.attrId == jewelWash.AttType)
                    {
                        attrValue = (int)attrval.val;
                        break;
                    }
                }
            }
            // The tiers add up. With minimums 10/20/30, values 5/10/20 and attrValue 25, the first
            // two tiers apply and add 15.
            if (attrValue >= jewelWash.DiamondTotalMin1)
            {
                role.heroAttribute[jewelWash.AttType].actualValue += jewelWash.Value1;
            }
            if (attrValue >= jewelWash.DiamondTotalMin2)
            {
                role.heroAttribute[jewelWash.AttType].actualValue += jewelWash.Value2;
            }
            if (attrValue >= jewelWash.DiamondTotalMin3)
            {
                role.heroAttribute[jewelWash.AttType].actualValue += jewelWash.Value3;
            }
        }


    }

    /// <summary>
    /// 解析护身符属性
    /// </summary>
    /// <param name="role"></param>
    public void ParseAmuletAttribute(CHero role)
    {
        if (role == null)
            return;

        var infoList = role.m_lstAmuletInfo;
        foreach (var amuletInfo in infoList)
        {
            // The amulet config list for this item ID. A null list skips both the skill and the
            // strengthen steps for this amulet.
            var list = CsharpSingleton<DataLoad>.Instance.GetAmuletListByItemID((int)amuletInfo.itemid);
            if (list == null)
                continue;

            foreach (var amulet in list)
            {
                if (amulet == null)
                    continue;

                // Special skill IDs are added in list order, up to and including the entry whose
                // Index equals relicindex; if none matches, every entry's skill is added.
                role.ListAmuletSkillId.Add(amulet.SpercialSkillID);

                if (amulet.Index == (int)amuletInfo.relicindex)
                {
                    break;
                }
            }

            //护身符等级属性加成
            foreach (var index in amuletInfo.lststrindex)
            {
                // Each strengthen index adds up to three attribute bonuses, and invalid attribute
                // IDs are ignored.
                var strength = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex((int)index);
                if (strength == null)
                    continue;
                if (HeroAttribute.ValidAttrId(strength.Add1))
                {
                    role.heroAttribute[strength.Add1].actualValue += strength.AddNum1;
                }

                if (HeroAttribute.ValidAttrId(strength.Add2))
                {
                    role.heroAttribute[strength.Add2].actualValue += strength.AddNum2;
                }

                if (HeroAttribute.ValidAttrId(strength.Add3))
                {
                    role.heroAttribute[strength.Add3].actualValue += strength.AddNum3;
                }
            }
        }
    }
    /**
      * 获得宠物属性
      * */
    private PetAttr GetPetFromIndex(int index)
    {
        // The local player's pets come from the PetData singleton; any other player's come from
        // the DicPetAttr cache.
        if (RoleID == PlayerData.Instance.RoleID)
            return CsharpSingleton<PetData>.Instance.GetPetFromIndex(index);
        else
        {
            if (DicPetAttr.ContainsKey(index))
                return DicPetAttr[index];
            return null;
        }
    }
    public void ParsePetAttribute(CHero role, Dictionary<int, PetUpDate> petOnArray)
    {
        // A null or empty pet map adds nothing.
        if (DictionaryHelper.IsNullOrEmpty(petOnArray))
            return;

        foreach (var pair in petOnArray)
        {
            // Pets without data are skipped. The stats of every other listed pet are summed into
            // the same hero.
            var petAttr = GetPetFromIndex(pair.Key);
            if (petAttr == null)
                continue;

            role.heroAttribute[(int)AttrType.PhyAtk].actualValue += petAttr.PhyAtk;   //宠物攻击
            role.heroAttribute[(int)AttrType.PhyDef].actualValue += petAttr.PhyDef; //宠物防御
            role.heroAttribute[(int)AttrType.MagAtk].actualValue += petAttr.MagAtk;   //宠物魔攻
            role.heroAttribute[(int)AttrType.MagDef].actualValue += petAttr.MagDef;  //宠物魔防
            role.heroAttribute[(int)AttrType.PhyCritHit].actualValue += petAttr.PhyCirtHit;  //宠物物理暴击
            role.heroAttribute[(int)AttrType.Dodge].actualValue += petAttr.Dodge;       //宠物闪避
            role.heroAttribute[(int)AttrType.MaxHp].actualValue += petAttr.MaxHp;       //宠物气血
            role.heroAttribute[(int)AttrType.MagCritHit].actualValue += petAttr.MagCirtHit;  //宠物魔法暴击
            role.heroAttribute[(int)AttrType.Hit].actualValue += petAttr.Hit;          //宠物命中
        }
    }

    /// <summary>
    /// 解析装备套装属性
    /// </summary>
    /// <param name="role"></param>
    /// <param name="equipSet"></param>
    public void ParseEquipSetAttribute(CHero role, Dictionary<int, int> equipSet, ref int extraPower)
    {
        if (role == null)
            return;
        // A null set map adds nothing.
        if (equipSet == null)
            return;

        foreach (var pair in equipSet)
        {
            var data = CsharpSingleton<DataLoad>.Instance.GetEquipSetData(pair.Key);
            if (data == null)
                continue;

            var maxCount = 0;
            var bonusPower = 0;
            List<int> bonusSkillId = new List<int>();

            // Every tier whose piece requirement is met adds its attributes, so the tiers add up.
            // With tiers at 2 and 4 pieces and 4 pieces worn, both tiers' attributes apply.
            foreach (var attrKeyPair in data.AttrList)
            {
                if (pair.Value < attrKeyPair.Key)
                    continue;

                // Set attributes apply only when both the ID and the value are positive.
                if (attrKeyPair.Value.Attr1ID > 0 && attrKeyPair.Value.Attr1Value > 0)
                {
                    ParseAttribute(role, attrKeyPair.Value.Attr1ID, attrKeyPair.Value.Attr1Value);
                }
                if (attrKeyPair.Value.Attr2ID > 0 && attrKeyPair.Value.Attr2Value > 0)
                {
                    ParseAttribute(role, attrKeyPair.Value.Attr2ID, attrKeyPair.Value.Attr2Value);
                }
                if (attrKeyPair.Value.Attr3ID > 0 && attrKeyPair.Value.Attr3Value > 0)
                {
                    ParseAttribute(role, attrKeyPair.Value.Attr3ID, attrKeyPair.Value.Attr3Value);
                }

                // 取生效的最高等级的战力加成与附加技能
                if (attrKeyPair.Key > maxCount)
                {
                    maxCount = attrKeyPair.Key;
                    bonusPower = attrKeyPair.Value.ExtraPower;
                    bonusSkillId = attrKeyPair.Value.ListAttachSkillId;
                }
            }

            extraPower += bonusPower;
            role.ListEquipSkillId.AddRange(bonusSkillId);
        }
    }

    /// <summary>
    /// 解析角色技能属性影响
    /// </summary>
    /// <param name="role"></param>
    public void ParseSkillAttribute(CHero role)
    {
        if (role == null)
            return;

        // Builds a merged level map: the hero's learned skills, then amulet skills set to level 1,
        // which replaces any learned level for the same ID.
        var SkillDict = new Dictionary<int, int>();
        foreach (var pair in role.SkillDict)
        {
            SkillDict[(int)pair.Key] = (int)pair.Value;
        }

        foreach (var id in role.ListAmuletSkillId)
        {
            SkillDict[id] = 1;
        }

        foreach (var pair in SkillDict)
        {
            // Skills at level 0 or below give no attributes.
            if (pair.Value <= 0)
                continue;

            var skill = CsharpSingleton<DataLoad>.Instance.GetSkill(pair.Key);
            if (skill == null)
                continue;
            if (skill.skillType == SkillType.Passivity)
            {
                //技能战力属性影响
                var status = CsharpSingleton<DataLoad>.Instance.GetStatus(skill.statusTriggerId);
                if (status == null)
                    continue;
                // Only passive skills whose status has type 0 and duration × 1000 of at least
                // 359999 apply attributes here; ParsePower uses the same test to leave them out of
                // skill-level power.
                if (status.statusType == 0 && status.duration * 1000f >= 359999f)
                {
                    // The effective level adds the clamped LearnSkillLv bonus; a level 3 skill
                    // with a bonus of 2 reads its values at level 5.
                    var skillLv = pair.Value + (int)role.heroAttribute.GetClampValue(AttrType.LearnSkillLv);//其他技能等级加成
                    for (int i = 0; i < status.listAttributeInfo.Count; i++)
                    {
                        ParseAttribute(role, status.listAttributeInfo[i].index, status.listAttributeInfo[i].GetCurValue(skillLv));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Set and skill bonuses go through this overload, so invalid attribute IDs are silently
    /// ignored.
    /// </summary>
    private void ParseAttribute(CHero role, int attrId, int value)
    {
        if (!HeroAttribute.ValidAttrId(attrId))
            return;
        role.heroAttribute[attrId].actualValue += value;
    }

    /// <summary>
    /// These wrappers pass the hero's current five primary stats into the matching table formula
    /// below.
    /// </summary>
    private float RoleMaxHealth(CHero attr)
    {
        return GetMaxHealth(attr.Strength, attr.Intellect, attr.Stamina, attr.Sprit, attr.Agility);
    }

    private float RolePhysicalAttack(CHero attr)
    {
        return GetPhysicalAttack(attr.Strength, attr.Intellect, attr.Stamina, attr.Sprit, attr.Agility);
    }

    private float RolePhysicalDefense(CHero attr)
    {
        return GetPhysicalDefense(attr.Strength, attr.Intellect, attr.Stamina, attr.Sprit, attr.Agility);
    }

    private float RoleMagicAttack(CHero attr)
    {
        return GetMagicAttack(attr.Strength, attr.Intellect, attr.Stamina, attr.Sprit, attr.Agility);
    }

    private float RoleMagicDefense(CHero attr)
    {
        return GetMagicDefense(attr.Strength, attr.Intellect, attr.Stamina, attr.Sprit, attr.Agility);
    }

    private float RolePhyCritHit(CHero attr)
    {
        return GetPhyCritHit(attr.Strength, attr.Intellect, attr.Stamina, attr.Sprit, attr.Agility);
    }

    private float RoleMagCritHit(CHero attr)
    {
        return GetMagCritHit(attr.Strength, attr.Intellect, attr.Stamina, attr.Sprit, attr.Agility);
    }

    private float RoleAuyiEnergy(CHero attr)
    {
        return GetAuyiEnergy(attr.Strength, attr.Intellect, attr.Stamina, attr.Sprit, attr.Agility);
    }


    /// <summary>
    /// 由五项基础属性计算气血
    /// </summary>
    /// <param name="strength"></param>
    /// <param name="intellect"></param>
    /// <param name="stamina"></param>
    /// <param name="sprit"></param>
    /// <param name="agility"></param>
    /// <returns></returns>
    private float GetMaxHealth(float strength, float intellect, float stamina, float sprit, float agility)
    {
        // Weighted sum of the five primaries. Each primary uses the MaxHealth coefficient from the
        // m_Roleattribute row at its profession index: strength from RP_WARRIOR, intellect from
        // RP_WIZARD, stamina from RP_SHAMAN, sprit from RP_HUNTER, agility from RP_SHORTARCHER. A
        // warrior coefficient of 5 with 100 strength gives 500.
        var ret = CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WARRIOR].MaxHealth * strength
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WIZARD].MaxHealth * intellect
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHAMAN].MaxHealth * stamina
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_HUNTER].MaxHealth * sprit
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHORTARCHER].MaxHealth * agility;
        return ret;
    }

    private float GetPhysicalAttack(float strength, float intellect, float stamina, float sprit, float agility)
    {
        // Same pairing of primaries to table rows as GetMaxHealth, but reading each row's
        // PhysicalAttact coefficient; the other formulas below follow the same pattern.
        var ret = CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WARRIOR].PhysicalAttact * strength
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WIZARD].PhysicalAttact * intellect
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHAMAN].PhysicalAttact * stamina
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_HUNTER].PhysicalAttact * sprit
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHORTARCHER].PhysicalAttact * agility;
        return ret;
    }

    private float GetPhysicalDefense(float strength, float intellect, float stamina, float sprit, float agility)
    {
        var ret = CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WARRIOR].PhysicalDefense * strength
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WIZARD].PhysicalDefense * intellect
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHAMAN].PhysicalDefense * stamina
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_HUNTER].PhysicalDefense * sprit
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHORTARCHER].PhysicalDefense * agility;
        return ret;
    }

    private float GetMagicAttack(float strength, float intellect, float stamina, float sprit, float agility)
    {
        var ret = CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WARRIOR].MagicAttack * strength
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WIZARD].MagicAttack * intellect
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHAMAN].MagicAttack * stamina
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_HUNTER].MagicAttack * sprit
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHORTARCHER].MagicAttack * agility;
        return ret;
    }

    private float GetMagicDefense(float strength, float intellect, float stamina, float sprit, float agility)
    {
        var ret = CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WARRIOR].MagicDefense * strength
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WIZARD].MagicDefense * intellect
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHAMAN].MagicDefense * stamina
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_HUNTER].MagicDefense * sprit
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHORTARCHER].MagicDefense * agility;
        return ret;
    }

    private float GetPhyCritHit(float strength, float intellect, float stamina, float sprit, float agility)
    {
        var ret = CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WARRIOR].PhyCritHit * strength
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WIZARD].PhyCritHit * intellect
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHAMAN].PhyCritHit * stamina
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_HUNTER].PhyCritHit * sprit
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHORTARCHER].PhyCritHit * agility;
        return ret;
    }

    private float GetMagCritHit(float strength, float intellect, float stamina, float sprit, float agility)
    {
        var ret = CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WARRIOR].MagCritHit * strength
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WIZARD].MagCritHit * intellect
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHAMAN].MagCritHit * stamina
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_HUNTER].MagCritHit * sprit
                 + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHORTARCHER].MagCritHit * agility;
        return ret;
    }

    private float GetAuyiEnergy(float strength, float intellect, float stamina, float sprit, float agility)
    {
        var ret = CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WARRIOR].AuyiEnergy * strength
                  + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_WIZARD].AuyiEnergy * intellect
                  + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHAMAN].AuyiEnergy * stamina
                  + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_HUNTER].AuyiEnergy * sprit
                  + CsharpSingleton<DataLoad>.Instance.m_Roleattribute[(int)ROLE_PROFESSION.RP_SHORTARCHER].AuyiEnergy * agility;
        return ret;
    }

    public float GetJobGrowPower(int jobId)
    {
        // An unknown job yields 0.
        var job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        if (null == job)
            return 0;

        // Feeds only the per-level growth values through the same formulas, so the result is the
        // power one level adds through the primary stats.
        var strength = job.GrowStr;
        var intellect = job.GrowInt;
        var stamina = job.GrowCon;
        var sprit = job.GrowSpt;
        var agility = job.GrowAgt;

        var MaxHealth = GetMaxHealth(strength, intellect, stamina, sprit, agility);
        var PhysicalAttact = GetPhysicalAttack(strength, intellect, stamina, sprit, agility);
        var PhysicalDefense = GetPhysicalDefense(strength, intellect, stamina, sprit, agility);
        var MagicAttack = GetMagicAttack(strength, intellect, stamina, sprit, agility);
        var MagicDefend = GetMagicDefense(strength, intellect, stamina, sprit, agility);
        var PhysicalCrit = GetPhyCritHit(strength, intellect, stamina, sprit, agility);
        var MagicCrit = GetMagCritHit(strength, intellect, stamina, sprit, agility);
        var EnergyRecover = GetAuyiEnergy(strength, intellect, stamina, sprit, agility);

        // Weights the eight derived values with the enumPowerConst constants, not the
        // per-attribute ratios ParsePower uses.
        var Power = (
            MaxHealth * enumPowerConst.Health +
            PhysicalAttact * enumPowerConst.PhysicalAttack +
            PhysicalDefense * enumPowerConst.PhysicalDefend +
            MagicAttack * enumPowerConst.MagicAttack +
            MagicDefend * enumPowerConst.MagicDefend +
            PhysicalCrit * enumPowerConst.PhysicalCrit +
            MagicCrit * enumPowerConst.MagicCrit +
            EnergyRecover * enumPowerConst.EnergyRecover);

        return Power;
    }

    /// <summary>
    /// 计算战力
    /// </summary>
    /// <param name="role"></param>
    private void ParsePower(CHero role, Dictionary<enumPartsType, int> partEquip, int extraPower)
    {
        if (role == null)
            return;
        //解析技能相关战力
        var skillLevel = 0;
        // Merged the same way as in ParseSkillAttribute: amulet skills count as level 1 and
        // replace a learned level for the same ID.
        var SkillDict = new Dictionary<int, int>();
        //合并后的技能字典
        foreach (var pair in role.SkillDict)
        {
            SkillDict[(int)pair.Key] = (int)pair.Value;
        }
        foreach (var id in role.ListAmuletSkillId) 
        {
            SkillDict[id] = 1;

        }
        foreach (var pair in SkillDict)
        {
            var skill = CsharpSingleton<DataLoad>.Instance.GetSkill(pair.Key);
            if (skill == null)
                continue;

            // Passive skills that ParseSkillAttribute turns into attributes are left out here, so
            // their effect is counted only through the attribute totals.
            if (skill.skillType == SkillType.Passivity)
            {
                //属性类被动技能不计入技能等级战力
                var status = CsharpSingleton<DataLoad>.Instance.GetStatus(skill.statusTriggerId);
                if (status == null)
                    continue;
                if (status.statusType == 0 && status.duration * 1000f >= 359999f)
                {
                    continue;
                }
            }

            // Each counted skill adds its level, plus the LearnSkillLv bonus when its level is
            // positive. Levels 3 and 0 with a bonus of 2 give 5.
            skillLevel += pair.Value;
            if (pair.Value > 0)
            {
                skillLevel += (int)role.heroAttribute.GetClampValue(AttrType.LearnSkillLv);
            }

        }

        // For masters, when more than one master shares this Type, (SwitchSkillLv + 1) × count is
        // added; two masters with SwitchSkillLv 1 add 4.
        if (role.Index < 0)
        {
            var heros = GetMasterFromType(role.Type);
            if (heros.Count > 1)
            {
                skillLevel += ((int)role.heroAttribute.GetClampValue(AttrType.SwitchSkillLv) + 1) * heros.Count;
            }
        }

        var talentPower = 0;
        // Talent power counts only when an equipment map is given, as on the formation path.
        if (partEquip != null)
        {
            foreach (var pair in UsedCommSkillInfo)
            {
                var skill = CsharpSingleton<DataLoad>.Instance.GetSkill(pair.Key);
                if (skill == null)
                    continue;

                talentPower += (skill.TalentBasePower + skill.TalentLevelPower * (int)pair.Value.level);
            }
        }

        float ret = 0;
        float value = 0;


        // Attribute power reads offsetValue, not actualValue, and skips values within 0.001 of
        // zero.
        foreach (var attrType in HeroAttribute.GetAttrTypes())
        {
            value = (float)role.heroAttribute[(int)attrType].offsetValue;

            if (Mathf.Abs(value) < 0.001f)
                continue;
            ret += value * HeroAttribute.GetPowerRatio(attrType);
        }

        //技能战力影响系数
        var skillPower = enumPowerConst.SkillScale * skillLevel;
        // skillPower and skillPowerLevel both scale the same skillLevel, using different
        // constants.
        var skillPowerLevel = skillLevel * enumPowerConst.SkillLevel;

        // Attribute power is truncated first, then talent, 1 + skillPower, skillPowerLevel and
        // extraPower are added. Attribute power 1000.7, talent 50, skillLevel 5 with SkillScale 10
        // and SkillLevel 4, and extraPower 30 give 1000 + 50 + 51 + 20 + 30 = 1151.
        role.Power = (int)((int)ret + talentPower + (1 + skillPower) + skillPowerLevel + extraPower);
    }
}
