/*
 * Picks one piece of advice to show after a lost battle by running a fixed sequence of checks
 * against the player's formations, heroes, equipment and skills. GetFailurePromoteWay calls the
 * Judge_ methods in priority order and returns the first rule found whose group differs from the
 * excluded one. Each check fetches its candidate rule from the loaded rule table through
 * GetBatteRuleFromType. It then inspects PlayerData to decide whether the player still falls short
 * in that area. The two GetSkillLvMax overloads read the per-profession, per-level skill caps that
 * the skill and talent checks compare against.
 */
using clientmsg;
using System;
using System.Collections.Generic;

public class BatteFallTool : CsharpSingleton<BatteFallTool>
{
    public BatteFallTool()
    {
    }

    /// <summary>
    /// Order matters because the first accepted check wins, so earlier checks take priority over
    /// later ones. Hero gacha is not checked for Activity dungeons. A rule in ExcludeGroup is
    /// passed over and the next check is tried. If nothing is accepted, the finger-operation result
    /// is returned without the group test, and it may be null.
    /// </summary>
    public BattleFailRule GetFailurePromoteWay(EctypeType _type, FailRuleGroupType ExcludeGroup)
    {
        BattleFailRule result = null;
        if (_type != EctypeType.Activity)
        {
            result = this.Judge_HeroGacha();
            if (result != null && result.Group != ExcludeGroup)
            {
                return result;
            }
        }
        result = this.Judge_EquipeCollection();
        if (result != null && result.Group != ExcludeGroup)
        {
            return result;
        }
        result = this.Judge_SetCollection();
        if (result != null && result.Group != ExcludeGroup)
        {
            return result;
        }
        result = this.Judge_EquipeStrenth();
        if (result != null && result.Group != ExcludeGroup)
        {
            return result;
        }
        result = this.Judge_EquipEnchant();
        if (result != null && result.Group != ExcludeGroup)
        {
            return result;
        }
        result = this.Judge_SkillLearnt();
        if (result != null && result.Group != ExcludeGroup)
        {
            return result;
        }
        result = this.Judge_TalentSet();
        if (result != null && result.Group != ExcludeGroup)
        {
            return result;
        }
        result = this.Judge_HeroStar();
        if (result != null && result.Group != ExcludeGroup)
        {
            return result;
        }
        result = this.Judge_FingerOperate();
        if (result != null && result.Group != ExcludeGroup)
        {
            return result;
        }
        return result;
    }

    /// <summary>
    /// Returns the rule to use for a type, or null when the table has none. For equipment
    /// strengthening and hero star, the list is scanned in order and the first rule whose condition
    /// accepts the player's level is taken, so list order decides which level band applies; the
    /// result is null when no band matches. Every other type simply uses the first entry.
    /// </summary>
    private BattleFailRule GetBatteRuleFromType(FailRuleType type)
    {
        LinkedList<BattleFailRule> battleFailRuleFromType = CsharpSingleton<DataLoad>.Instance.GetBattleFailRuleFromType(type);
        if (LinkedListHelper.IsNullOrEmpty<BattleFailRule>(battleFailRuleFromType))
        {
            return null;
        }
        if (type == FailRuleType.EquipeStrenth || type == FailRuleType.HeroStar)
        {
            BattleFailRule value = null;
            for (LinkedListNode<BattleFailRule> linkedListNode = battleFailRuleFromType.First; linkedListNode != null; linkedListNode = linkedListNode.Next)
            {
                if (linkedListNode.Value.CheckCondition(PlayerData.Instance.Level))
                {
                    value = linkedListNode.Value;
                    break;
                }
            }
            return value;
        }
        return battleFailRuleFromType.First.Value;
    }

    /// <summary>
    /// Strengthening advice is only offered once the player level reaches the StrengthUnlock value.
    /// The rule is returned as soon as any equipped item in any formation has a strength level the
    /// rule does not count as reached. Empty formations and item indexes that resolve to nothing
    /// are skipped.
    /// </summary>
    private BattleFailRule Judge_EquipeStrenth()
    {
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("StrengthUnlock"))
        {
            return null;
        }
        BattleFailRule batteRuleFromType = this.GetBatteRuleFromType(FailRuleType.EquipeStrenth);
        if (batteRuleFromType == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, CFormation> current in PlayerData.Instance.EctypeArray)
        {
            if (current.Value == null)
            {
            }
            else
            {
                using (Dictionary<enumPartsType, int>.Enumerator enumerator2 = current.Value.PartEquip.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        KeyValuePair<enumPartsType, int> current2 = enumerator2.Current;
                        // PartEquip maps each part slot to an item index, which is resolved here
                        // to the item itself.
                        CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(current2.Value);
                        if (itemFromIndex == null)
                        {
                        }
                        else if (!batteRuleFromType.IsReach(itemFromIndex.StrengthLv))
                        {
                            return batteRuleFromType;
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the rule when any non-empty formation has fewer than eight entries in PartEquip. For
    /// example, seven equipped parts trigger it and eight do not.
    /// </summary>
    private BattleFailRule Judge_EquipeCollection()
    {
        BattleFailRule batteRuleFromType = this.GetBatteRuleFromType(FailRuleType.EquipeCollection);
        if (batteRuleFromType == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, CFormation> current in PlayerData.Instance.EctypeArray)
        {
            if (current.Value == null)
            {
            }
            else if (current.Value.PartEquip.Count < 8)
            {
                return batteRuleFromType;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the rule as soon as any non-empty formation reports that not all of its sets are
    /// active.
    /// </summary>
    private BattleFailRule Judge_SetCollection()
    {
        BattleFailRule batteRuleFromType = this.GetBatteRuleFromType(FailRuleType.SetCollection);
        if (batteRuleFromType == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, CFormation> current in PlayerData.Instance.EctypeArray)
        {
            if (current.Value == null)
            {
            }
            else if (!current.Value.IsAllSetActive())
            {
                return batteRuleFromType;
            }
        }
        return null;
    }

    /// <summary>
    /// Gated by EnchantUnlock, like the strengthening check. Enchant advice is given only when
    /// nothing is enchanted: any equipped item with an enchant level above zero ends the check at
    /// once with null, and otherwise the rule is returned after the scan.
    /// </summary>
    private BattleFailRule Judge_EquipEnchant()
    {
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("EnchantUnlock"))
        {
            return null;
        }
        BattleFailRule batteRuleFromType = this.GetBatteRuleFromType(FailRuleType.EquipEnchant);
        if (batteRuleFromType == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, CFormation> current in PlayerData.Instance.EctypeArray)
        {
            if (current.Value == null)
            {
                return null;
            }
            using (Dictionary<enumPartsType, int>.Enumerator enumerator2 = current.Value.PartEquip.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    KeyValuePair<enumPartsType, int> current2 = enumerator2.Current;
                    CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(current2.Value);
                    if (itemFromIndex != null && itemFromIndex.EnchantLv > 0)
                    {
                        return null;
                    }
                }
            }
        }
        return batteRuleFromType;
    }

    /// <summary>
    /// Returns the rule when any formation hero has a non-talent skill below the cap for its
    /// profession and current level.
    /// </summary>
    private BattleFailRule Judge_SkillLearnt()
    {
        BattleFailRule batteRuleFromType = this.GetBatteRuleFromType(FailRuleType.SkillLearn);
        if (batteRuleFromType == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, CFormation> current in PlayerData.Instance.EctypeArray)
        {
            if (current.Value == null)
            {
            }
            else
            {
                // A formation whose hero cannot be resolved stops the whole check with null
                // instead of moving on to the next formation.
                CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(current.Value.HeroIndex);
                if (roleAttribute == null)
                {
                    return null;
                }
                using (Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>.Enumerator enumerator2 = roleAttribute.SkillDict.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        KeyValuePair<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> current2 = enumerator2.Current;
                        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(current2.Key);
                        // The cap comes from the first overload. When the skill is absent from the
                        // study row, the cap is -1, so no current level is below it and that skill
                        // never triggers advice.
                        int skillLvMax = this.GetSkillLvMax(roleAttribute, current2.Key);
                        if (current2.Value < skillLvMax && skill.attackType != AttackType.Talent)
                        {
                            return batteRuleFromType;
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Runs only once talent skills are open. The rule triggers in two ways: fewer talent slots are
    /// filled than the player's level has unlocked, or any filled slot holds a skill still below
    /// its cap.
    /// </summary>
    private BattleFailRule Judge_TalentSet()
    {
        if (!PlayerData.Instance.IsTalentSkillOpen())
        {
            return null;
        }
        BattleFailRule batteRuleFromType = this.GetBatteRuleFromType(FailRuleType.TalentSet);
        if (batteRuleFromType == null)
        {
            return null;
        }
        // These are the unlock levels for three slots, read from config, and num counts those at
        // or below the player level. Example: unlock levels 10, 20 and 30 at player level 25 give
        // num 2, so having only one used skill returns the rule.
        int[] array = new int[3];
        array[0] = CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1");
        array[1] = CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2");
        array[2] = CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3");
        int[] array2 = array;
        int count = PlayerData.Instance.UsedCommSkillInfo.Count;
        int num = 0;
        for (int i = 0; i < array2.Length; i++)
        {
            if (array2[i] <= PlayerData.Instance.Level)
            {
                num++;
            }
        }
        if (count < num)
        {
            return batteRuleFromType;
        }
        foreach (KeyValuePair<int, CommonSkillInfo> current in PlayerData.Instance.UsedCommSkillInfo)
        {
            if (this.IsTalentSkillUnLearnMax(current.Value))
            {
                return batteRuleFromType;
            }
        }
        return null;
    }

    /// <summary>
    /// Checks that the formations cover three roles: defend, damage (magic and physical both set
    /// the same flag) and cure. A tip string is added to the rule's Lackhero list for each missing
    /// role, and the rule is returned only if at least one role is missing.
    /// </summary>
    private BattleFailRule Judge_HeroGacha()
    {
        BattleFailRule batteRuleFromType = this.GetBatteRuleFromType(FailRuleType.HeroGacha);
        if (batteRuleFromType == null)
        {
            return null;
        }
        bool flag = false;
        bool flag2 = false;
        bool flag3 = false;
        foreach (KeyValuePair<int, CFormation> current in PlayerData.Instance.EctypeArray)
        {
            // Like the other checks, this skips an empty formation before reading HeroIndex.
            if (current.Value == null)
            {
                continue;
            }
            CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(current.Value.HeroIndex);
            if (roleAttribute == null)
            {
                // An unresolvable hero abandons the whole check with null instead of skipping that
                // formation.
                return null;
            }
            if (roleAttribute.JobLoaction == JobLocationType.Defend)
            {
                flag = true;
            }
            if (roleAttribute.JobLoaction == JobLocationType.Magic)
            {
                flag2 = true;
            }
            if (roleAttribute.JobLoaction == JobLocationType.Physical)
            {
                flag2 = true;
            }
            if (roleAttribute.JobLoaction == JobLocationType.Cure)
            {
                flag3 = true;
            }
        }
        // The list is cleared first so that it holds only the roles missing in this call.
        batteRuleFromType.Lackhero.Clear();
        if (!flag)
        {
            batteRuleFromType.Lackhero.Add(CsharpSingleton<DataLoad>.Instance.GetClientTips("BatteFallTool1"));
        }
        if (!flag2)
        {
            batteRuleFromType.Lackhero.Add(CsharpSingleton<DataLoad>.Instance.GetClientTips("BatteFallTool2"));
        }
        if (!flag3)
        {
            batteRuleFromType.Lackhero.Add(CsharpSingleton<DataLoad>.Instance.GetClientTips("BatteFallTool3"));
        }
        if (batteRuleFromType.Lackhero.Count > 0)
        {
            return batteRuleFromType;
        }
        return null;
    }

    /// <summary>
    /// Gated by MasterStarUnlock. Returns the rule when any formation hero's star has not reached
    /// the requirement of the level band chosen by GetBatteRuleFromType.
    /// </summary>
    private BattleFailRule Judge_HeroStar()
    {
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("MasterStarUnlock"))
        {
            return null;
        }
        BattleFailRule batteRuleFromType = this.GetBatteRuleFromType(FailRuleType.HeroStar);
        if (batteRuleFromType == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, CFormation> current in PlayerData.Instance.EctypeArray)
        {
            if (current.Value == null)
            {
            }
            else
            {
                CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(current.Value.HeroIndex);
                if (roleAttribute == null)
                {
                    return null;
                }
                if (!batteRuleFromType.IsReach(roleAttribute.Star))
                {
                    return batteRuleFromType;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// There is no condition beyond the rule existing, so as the last check it serves as the
    /// fallback advice.
    /// </summary>
    private BattleFailRule Judge_FingerOperate()
    {
        BattleFailRule batteRuleFromType = this.GetBatteRuleFromType(FailRuleType.FingerOperate);
        if (batteRuleFromType == null)
        {
            return null;
        }
        return batteRuleFromType;
    }

    /// <summary>
    /// True when a talent skill can still be levelled. It maps the skill's job type to its base
    /// job, finds the player's master hero of that profession, and compares the skill level with
    /// that profession's cap at the master's level. Any lookup that comes back null yields false.
    /// </summary>
    private bool IsTalentSkillUnLearnMax(CommonSkillInfo comskill)
    {
        if (comskill == null)
        {
            return false;
        }
        Job baseJobFromType = CsharpSingleton<ProfessionDate>.Instance.GetBaseJobFromType((int)comskill.job_type);
        if (baseJobFromType == null)
        {
            return false;
        }
        CHero masterFromProindex = PlayerData.Instance.GetMasterFromProindex((int)((short)baseJobFromType.Profession));
        if (masterFromProindex == null)
        {
            return false;
        }
        // Uses the second overload, where an unknown row or skill gives a cap of 0, so such a
        // skill counts as maxed unless its level is negative.
        int skillLvMax = this.GetSkillLvMax((int)((short)baseJobFromType.ProIndex), (int)comskill.skillid, (int)masterFromProindex.Level);
        return comskill.level < skillLvMax;
    }

    /// <summary>
    /// Reads the study row for the hero's profession and level, then matches skillId against the
    /// ultra slot and slots one to six in that order. Returns the matching cap, or -1 when the row
    /// or the skill is missing.
    /// </summary>
    private int GetSkillLvMax(CHero role, int skillId)
    {
        SkillStudy skillStudy = CsharpSingleton<DataLoad>.Instance.GetSkillStudy(role.ProIndex, (int)role.Level);
        if (skillStudy == null)
        {
            return -1;
        }
        if (skillStudy.UltraSkill == skillId)
        {
            return (int)skillStudy.UltraSkillLv;
        }
        if (skillStudy.Skill1 == skillId)
        {
            return (int)skillStudy.SkillLv1;
        }
        if (skillStudy.Skill2 == skillId)
        {
            return (int)skillStudy.SkillLv2;
        }
        if (skillStudy.Skill3 == skillId)
        {
            return (int)skillStudy.SkillLv3;
        }
        if (skillStudy.Skill4 == skillId)
        {
            return (int)skillStudy.SkillLv4;
        }
        if (skillStudy.Skill5 == skillId)
        {
            return (int)skillStudy.SkillLv5;
        }
        if (skillStudy.Skill6 == skillId)
        {
            return (int)skillStudy.SkillLv6;
        }
        return -1;
    }

    /// <summary>
    /// The same lookup with an explicit profession and level, but it returns 0 instead of -1 when
    /// nothing matches.
    /// </summary>
    private int GetSkillLvMax(int ProIndex, int skillId, int RoleLv)
    {
        SkillStudy skillStudy = CsharpSingleton<DataLoad>.Instance.GetSkillStudy(ProIndex, RoleLv);
        if (skillStudy == null)
        {
            return 0;
        }
        if (skillStudy.UltraSkill == skillId)
        {
            return (int)skillStudy.UltraSkillLv;
        }
        if (skillStudy.Skill1 == skillId)
        {
            return (int)skillStudy.SkillLv1;
        }
        if (skillStudy.Skill2 == skillId)
        {
            return (int)skillStudy.SkillLv2;
        }
        if (skillStudy.Skill3 == skillId)
        {
            return (int)skillStudy.SkillLv3;
        }
        if (skillStudy.Skill4 == skillId)
        {
            return (int)skillStudy.SkillLv4;
        }
        if (skillStudy.Skill5 == skillId)
        {
            return (int)skillStudy.SkillLv5;
        }
        if (skillStudy.Skill6 == skillId)
        {
            return (int)skillStudy.SkillLv6;
        }
        return 0;
    }
}
