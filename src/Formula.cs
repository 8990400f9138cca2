/// <summary>
/// 伤害公式：比率类属性与技能、状态的百分比均为万分比
/// </summary>
public static class Formula
{
    /// <summary>
    /// Carries one calculation's outcome: the type used, the miss and crit flags, the main amount
    /// and a separate attached amount.
    /// </summary>
    public class FormulaInfo
    {
        public FormulaType formulaType;
        public bool isMiss;
        public bool isNormalCrit;
        public bool isAttachCrit;
        public int value;
        public int attach;
    }

    public static FormulaInfo SkillDamage(System.Random random, int skillId, int level, PSBattleRole atkRole, PSBattleRole defRole, float skillRatio, bool ignoreMiss, float finalDamageRatio, int preValue)
    {
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        // Level 1 uses the base numbers and each level above adds the increment once, so level 3
        // with damagePercent 10000 and damagePercentAdd 500 gives 11000.
        int lv = level - 1;
        return Calculate(random, skill.formulaType, skill.damagePercent + skill.damagePercentAdd * lv, skill.damageValue + skill.damageValueAdd * lv,
            skill.damageReal + skill.damageRealAdd * lv, atkRole, defRole, skillRatio, ignoreMiss || skill.isIgnoreMiss, finalDamageRatio, preValue);
    }

    public static FormulaInfo BuffDamage(System.Random random, int statusId, int level, PSBattleRole atkRole, PSBattleRole defRole, float finalDamageRatio)
    {
        Status status = CsharpSingleton<DataLoad>.Instance.GetStatus(statusId);
        int lv = level - 1;
        // Status damage always skips the miss roll and uses a skill ratio of 1 and a preset value
        // of 0.
        return Calculate(random, status.formulaType, status.damagePercent + status.damagePercentAdd * lv, status.damageValue + status.damageValueAdd * lv,
            status.damageReal + status.damageRealAdd * lv, atkRole, defRole, 1f, true, finalDamageRatio, 0);
    }

    // 基础值 = 百分比 × 参照值 + 固定值；攻防类再减防御、乘增减伤比率、判定暴击，真实伤害不受防御影响
    private static FormulaInfo Calculate(System.Random random, FormulaType type, int percent, int value, int real, PSBattleRole atkRole, PSBattleRole defRole,
        float skillRatio, bool ignoreMiss, float finalDamageRatio, int preValue)
    {
        HeroAttribute atk = atkRole.fightAttribute;
        HeroAttribute def = defRole.fightAttribute;
        FormulaInfo info = new FormulaInfo();
        info.formulaType = type;
        // Cure, mana and MaxPhyMag types are neither physical nor magic here; MaxPhyMag still
        // takes the physical side of hit, defence and crit below, because isMag is false.
        bool isPhy = type == FormulaType.Phy || type == FormulaType.PhyUnDef || type == FormulaType.PhyMaxHp || type == FormulaType.PhyCurHp;
        bool isMag = type == FormulaType.Mag || type == FormulaType.MagUnDef || type == FormulaType.MagMaxHp || type == FormulaType.MagCurHp;

        float baseValue;
        switch (type)
        {
            case FormulaType.PhyMaxHp: case FormulaType.MagMaxHp: case FormulaType.CureMaxHp: baseValue = defRole.maxHp; break;
            case FormulaType.PhyCurHp: case FormulaType.MagCurHp: baseValue = defRole.curHp; break;
            case FormulaType.CureSubHp: baseValue = defRole.maxHp - defRole.curHp; break;
            case FormulaType.MpAdd: case FormulaType.MpSub: baseValue = 0f; break;
            case FormulaType.MaxPhyMag: baseValue = UnityEngine.Mathf.Max(Get(atk, AttrType.PhyAtk), Get(atk, AttrType.MagAtk)) + Get(atk, AttrType.AllAtk); break;
            case FormulaType.Phy: case FormulaType.PhyUnDef: baseValue = Get(atk, AttrType.PhyAtk) + Get(atk, AttrType.AllAtk); break;
            // Every other type, including Mag, MagUnDef and Cure, scales from magic attack plus
            // all-attack.
            default: baseValue = Get(atk, AttrType.MagAtk) + Get(atk, AttrType.AllAtk); break;
        }
        // Percent is in ten-thousandths, so percent 5000 on a base of 800 with value 100 and
        // preValue 0 gives 0.5 × 800 + 100 = 500.
        float result = 0.0001f * percent * baseValue + value + preValue;

        if (type == FormulaType.Cure || type == FormulaType.CureMaxHp || type == FormulaType.CureSubHp)
        {
            result *= Ratio(Get(atk, AttrType.CureRatio) + Get(def, AttrType.BeCureRatio)) * skillRatio;
            // Cure skips miss, defence and crit; flat cure bonuses are added after the ratio, and
            // the result never goes below 0.
            info.value = UnityEngine.Mathf.Max(0, UnityEngine.Mathf.RoundToInt(result + Get(atk, AttrType.CureValue) + Get(def, AttrType.BeCureValue)));
            return info;
        }
        if (!isPhy && !isMag && type != FormulaType.MaxPhyMag)
        {
            info.value = UnityEngine.Mathf.RoundToInt(result * skillRatio);
            return info;
        }

        int hit = Get(atk, isMag ? AttrType.MagHit : AttrType.Hit) + Get(atk, AttrType.AllHit);
        int dodge = Get(def, isMag ? AttrType.MagDodge : AttrType.Dodge) + Get(def, AttrType.AllDodge);
        // The miss chance is dodge minus hit, capped by the defender's MaxDodge, and the check is
        // skipped entirely when ignoreMiss is set.
        if (!ignoreMiss && MTRandom.IsSelect(UnityEngine.Mathf.Min(dodge - hit, Get(def, AttrType.MaxDodge)), random))
        {
            info.isMiss = true;
            return info;
        }

        if (type != FormulaType.PhyUnDef && type != FormulaType.MagUnDef)
        {
            int defValue = Get(def, isMag ? AttrType.MagDef : AttrType.PhyDef) + Get(def, AttrType.AllDef);
            // Defence is subtracted before any ratio with a floor of 1, so 500 against 600 defence
            // becomes 1 rather than negative.
            result = UnityEngine.Mathf.Max(1f, result - defValue);
        }
        // All bonuses and reductions are summed in ten-thousandths before one Ratio call, so +2000
        // and -500 together give ×1.15; the human bonuses count only when the other side IsHuman.
        result *= Ratio(Get(atk, isMag ? AttrType.MagRatio : AttrType.PhyRatio) - Get(def, isMag ? AttrType.BeMagRatio : AttrType.BePhyRatio)
            - Get(def, isMag ? AttrType.MagRed : AttrType.PhyRed) + Get(atk, AttrType.AllDamageRatio) - Get(def, AttrType.BeAllDamageRatio) - Get(def, AttrType.FinalRed)
            + (def.IsHuman() ? Get(atk, AttrType.HumanRatio) : 0) - (atk.IsHuman() ? Get(def, AttrType.BeHumanRatio) : 0));

        AttrType critHit = isMag ? AttrType.MagCritHit : AttrType.PhyCritHit;
        AttrType antiCrit = isMag ? AttrType.AntiMagCritHit : AttrType.AntiPhyCritHit;
        // The crit multiplier is in ten-thousandths and never below 1, so 15000 gives ×1.5 and
        // 8000 still gives ×1.
        float critValue = UnityEngine.Mathf.Max(1f, 0.0001f * Get(atk, isMag ? AttrType.MagCritValue : AttrType.PhyCritValue));
        int critRate = Get(atk, critHit) + Get(atk, AttrType.AllCirtHit) - Get(def, antiCrit);
        info.isNormalCrit = MTRandom.IsSelect(critRate, random);
        if (info.isNormalCrit)
        {
            result *= critValue;
        }
        float attach = Get(atk, AttrType.AttachDamage);
        // Attached damage rolls its own crit at the same rate, and only when it is positive.
        info.isAttachCrit = attach > 0 && MTRandom.IsSelect(critRate, random);
        if (info.isAttachCrit)
        {
            attach *= critValue;
        }

        // Real damage is added after every ratio and crit, so only the other part is scaled by
        // skillRatio and finalDamageRatio.
        result = result * skillRatio * finalDamageRatio + real + Get(atk, AttrType.RealDamage);
        info.value = UnityEngine.Mathf.Max(1, UnityEngine.Mathf.RoundToInt(result));
        // Attached damage skips defence, bonuses and skillRatio but is scaled by finalDamageRatio.
        info.attach = UnityEngine.Mathf.RoundToInt(attach * finalDamageRatio);
        return info;
    }

    private static int Get(HeroAttribute attr, AttrType type)
    {
        return (int)attr.GetClampValue(type);
    }

    // 万分比增减：1000 → 1.1，最低为0
    private static float Ratio(int value)
    {
        // A sum of -10000 or lower gives 0, which zeroes the scaled part; damage still ends at
        // least 1 through the floor applied afterwards.
        return UnityEngine.Mathf.Max(0f, 1f + 0.0001f * value);
    }
}
