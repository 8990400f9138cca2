/*
 * Keeps one AttrInfo per AttrType in a dictionary keyed by the enum's integer value, and works out
 * each attribute's final value from formulas attached to it in the table. GetFormulaValue starts
 * from the actual value. For each entry shaped like <op=expression>, it evaluates the right side
 * with ParseFormula and merges the result through ParseAssign. Any operand that equals an
 * attribute's enum name resolves to that attribute's clamped value. The static half builds, once
 * and on first use, parallel arrays of names, display formats, scales, priorities and power ratios
 * indexed by enum position, which the static getters read. Factory methods fill a fresh or cloned
 * set from a hero, summon or monster.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class HeroAttribute : ICloneable
{
    /// <summary>
    /// Keyed by (int)AttrType. The constructor adds one entry for every name Enum.GetNames reports,
    /// so lookups with a value that is not defined throw KeyNotFoundException.
    /// </summary>
    private Dictionary<int, AttrInfo> _dicAttrInfo;
	
	public HeroAttribute()
	{
		// The first call here builds the static attribute tables.
		AttrType[] attrTypes = GetAttrTypes();
		int count = attrTypes.Length;
		_dicAttrInfo = new Dictionary<int, AttrInfo>(count);
		for( int i=0; i<count; ++i)
		{
			_dicAttrInfo[(int)attrTypes[i]] = new AttrInfo(attrTypes[i]);
		}
	}


    /// <summary>
    /// Takes the raw enum integer and returns the live AttrInfo, so callers that set actualValue
    /// through it change this set in place.
    /// </summary>
    public AttrInfo this[int index]
    {
        get { return _dicAttrInfo[index]; }
    }
    
    // 克隆
    public object Clone()
    {
        // The new set already holds fresh entries for every type. The loop replaces each one with
        // a clone so the actual values carry over.
        HeroAttribute tHeroAttribute = new HeroAttribute();
        foreach (KeyValuePair<int, AttrInfo> kv in _dicAttrInfo)
        {
            tHeroAttribute._dicAttrInfo[kv.Key] = kv.Value.Clone() as AttrInfo;
        }
        return tHeroAttribute;
    }
    
    // 获取限定后的属性公式的获得的值
    public ObscuredInt GetClampValue(AttrType attrType)
    {
        // The formula result is clamped to the table range. For example, a formula value of 130
        // with min 0 and max 100 gives 100.
        int resultValue = (int)GetFormulaValue(attrType);
        return Mathf.Clamp(resultValue, (int)_dicAttrInfo[(int)attrType].minValue, (int)_dicAttrInfo[(int)attrType].maxValue);
    }
    
	// 获取属性公式得到的值
    public ObscuredInt GetFormulaValue(AttrType attrType)
    {
        // The actual value is the starting point. Formulas then adjust it in list order, so later
        // entries see the results of earlier ones.
        float resultValue = _dicAttrInfo[(int)attrType].actualValue;
        List<string> listAttach = _dicAttrInfo[(int)attrType].listAttachFormula;
        for (int i = 0; i < listAttach.Count; ++i)
        {
            string strFormula = listAttach[i];
            // Only the angle brackets are stripped. Worked example: "<+=X*2>", where X names an
            // attribute whose clamped value is 10, becomes "+=X*2" and splits into "+" and "X*2".
            // ParseFormula gives 20, and a starting value of 5 ends at 25.
            strFormula = strFormula.TrimStart('<');
            strFormula = strFormula.TrimEnd('>');
            
            string[] strFormulas = strFormula.Split('=');
            // An entry with no '=' or with more than one (such as "==") is skipped and leaves the
            // running value unchanged.
            if (strFormulas.Length != 2)
            {
                continue;
            }

            string strAssign = strFormulas[0];
            string strSecondFormula = strFormulas[1];
            
            float parseValue = ParseFormula(strSecondFormula);

            resultValue = ParseAssign(strAssign, resultValue, parseValue);
        }
        
        return Mathf.RoundToInt(resultValue);
    }

    // 根据赋值符号把解析出的值合并到结果中
    private float ParseAssign(string strAssign, float resultValue, float parseValue)
    {
        // Only the four single-character operators combine with the running value. Any other left
        // side, including an empty one, replaces the running value with the parsed one.
        if (strAssign.Equals("+"))
        {
            resultValue += parseValue;
        }
        else if (strAssign.Equals("-"))
        {
            resultValue -= parseValue;
        }
        else if (strAssign.Equals("*"))
        {
            resultValue *= parseValue;
        }
        else if (strAssign.Equals("/"))
        {
            resultValue /= parseValue;
        }
        else
        {
            resultValue = parseValue;
        }
        return resultValue;
    }

    // 解析相应的表达式
    private float ParseFormula(string strFormula)
    {
        // Each operator is wrapped in '^' so that Split('^') gives alternating operand and
        // operator tokens. For example, "2+3*4" becomes "2^+^3^*^4", which splits into [2, +, 3,
        // *, 4].
        strFormula = strFormula.Replace("+", "^+^");
        strFormula = strFormula.Replace("-", "^-^");
        strFormula = strFormula.Replace("*", "^*^");
        strFormula = strFormula.Replace("/", "^/^");
        string[] strFormulas = strFormula.Split('^');
        int count = strFormulas.Length;
        List<string> stackFormula = new List<string>(count);
        for (int i = 0; i < count; ++i )
        {
            stackFormula.Add(strFormulas[i]);
        }

        // This pass repeatedly finds the leftmost * or /. It writes the result over the left
        // operand, removes the operator and the right operand, and rescans from the start. It
        // stops when none are left, so [2, +, 3, *, 4] becomes [2, +, 12].
        while (true)
        {
            bool markBreak = true;
            for (int i = 0; i < stackFormula.Count; ++i)
            {
                bool isMultiply = stackFormula[i].Equals("*");
                bool isDivide = stackFormula[i].Equals("/");
                if (isMultiply || isDivide)
                {
                    string tempStr4 = string.Empty;
                    // Results are stored back as strings, so later steps parse them again through
                    // ParesFloat.
                    float tempParse3 = ParesFloat(stackFormula[i - 1]);
                    float tempParse4 = ParesFloat(stackFormula[i + 1]);
                    if (isMultiply)
                    {
                        tempStr4 = (tempParse3 * tempParse4).ToString();
                    }
                    else if (isDivide)
                    {
                        tempStr4 = (tempParse3 / tempParse4).ToString();
                    }
                    stackFormula[i - 1] = tempStr4;
                    stackFormula.RemoveAt(i + 1);
                    stackFormula.RemoveAt(i);
                    markBreak = false;
                    break;
                }
            }

            if (markBreak)
            {
                break;
            }
        }


        // 先算出乘除 再算加减

        // ------------------ 不同的优先级计算

        while (true)
        {
            // The same reduction runs for + and -, always at the leftmost operator, so subtraction
            // groups to the left. For example, "10-3-2" becomes 7-2 and then 5.
            bool markBreak = true;
            for (int i = 0; i < stackFormula.Count; ++i)
            {
                bool isAdd = stackFormula[i].Equals("+");
                bool isSubtraction = stackFormula[i].Equals("-");
                if (isAdd || isSubtraction)
                {
                    string tempStr5 = string.Empty;
                    float tempParse4 = ParesFloat(stackFormula[i - 1]);
                    float tempParse5 = ParesFloat(stackFormula[i + 1]);
                    if (isAdd)
                    {
                        tempStr5 = (tempParse4 + tempParse5).ToString();
                    }
                    else if (isSubtraction)
                    {
                        tempStr5 = (tempParse4 - tempParse5).ToString();
                    }
                    stackFormula[i - 1] = tempStr5;
                    stackFormula.RemoveAt(i + 1);
                    stackFormula.RemoveAt(i);
                    markBreak = false;
                    break;
                }
            }

            if (markBreak)
            {
                break;
            }
        }

        // After both passes a single token remains, and it holds the value of the expression.
        return ParesFloat(stackFormula[0]);
    }

    // parse str 2 float
    private float ParesFloat(string str)
    {
        // Attribute names are checked first. A token that equals an enum name yields that
        // attribute's clamped actual value, and only other tokens are parsed as numbers by
        // FloatHelper.Parse.
        foreach (KeyValuePair<int, AttrInfo> kv in _dicAttrInfo)
        {
            if (str.Equals(GetString((AttrType)kv.Key)))
            {
                return kv.Value.clampActualValue;
            }
        }
        return FloatHelper.Parse(str);
    }
    
	
///////////////////////////////////////
///////////////////////////////////////
    
	// 属性固定部分 ( 获取的方法 )
    // 对属性的每个字段进一步的管理
	private static bool _isAttrGenerated = false;

    // 属性 ( _attrTypes 需要重新构建 xml表里属性的数量 )
	private static AttrType[] _attrTypes;
    // 属性对应的名称
	private static string[] _attrNames;
    // 属性相应的字符串
	private static string[] _attrStrs;
	
    // 装备属性显示的格式
	private static string[] _attrEquipShowFormat;
    // 装备属性显示按比例缩放
	private static int[] _attrEquipShowScale;
	
    // 属性显示优先级
	private static int[] _attrShowPriority;
	
    // 属性对应的战斗力的比率
	private static float[] _attrPowerRatio;
    
    // 按照显示优先级从枚举属性中获取
	private static AttrType[] _attrShowPriorityTypes;
	
	// 属性对应的字典序列 ( 枚举属性对应的下标 )
    private static Dictionary<int, int> _dicAttrTypeIndex;

    // 获取属性的ID数组
	public static AttrType[] GetAttrTypes()
	{
		// The tables are built the first time any getter runs.
		if( !_isAttrGenerated )
		{
			GenerateAttrPara();
		}
		return _attrTypes;
	}
	
    // 更具属性显示优先级获取属性id的数组
	public static AttrType[] GetAttrTypesFromShowPriority()
	{
		if( !_isAttrGenerated )
		{
			GenerateAttrPara();
		}
		return _attrShowPriorityTypes;
	}

	// 获取属性id对应的字符串数组
	public static string[] GetAttrStrings()
	{
		if( !_isAttrGenerated )
		{
			GenerateAttrPara();
		}
		return _attrStrs;
	}
    
	// 根据属性id获取属性对应的名字
    public static string GetName(AttrType attrType)
	{
		int idx = GetAttrTypeIndex(attrType);
		if( idx >=0 )
		{
			return _attrNames[idx];
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Casts the raw integer to AttrType and delegates, so the same lookup rules apply.
	/// </summary>
	public static string GetName(int index)
	{
		return GetName((AttrType)index);
	}
	
	
	/// <summary>
	/// Returns the enum member's name. ParesFloat matches formula tokens against this.
	/// </summary>
	public static string GetString(AttrType attrType)
	{
		int idx = GetAttrTypeIndex(attrType);
		if( idx >=0 )
		{
			return _attrStrs[idx];
		}
		return string.Empty;
	}
	
	public static float GetPowerRatio(AttrType attrType)
	{
		int idx = GetAttrTypeIndex(attrType);
		if( idx >= 0 )
		{
			return _attrPowerRatio[idx];
		}
		return 0;
	}
	
	// 根据属性id获取装备属性的显示格式
	public static string GetEquipShowFormat(AttrType attrType)
	{
		int idx = GetAttrTypeIndex(attrType);
		if( idx >=0 )
		{
			return _attrEquipShowFormat[idx];
		}
		return string.Empty;
	}
	
    // 根据属性id获取装备属性的显示的缩放比例
	public static int GetEquipShowScale(AttrType attrType)
	{
		int idx = GetAttrTypeIndex(attrType);
		if( idx >=0 )
		{
			return _attrEquipShowScale[idx];
		}
		return 1;
	}
	
    // 根据属性id获取属性对应的显示优先级排序
	public static int GetShowPriority(AttrType attrType)
	{
		int idx = GetAttrTypeIndex(attrType);
		if (idx >= 0)
        {
            return _attrShowPriority[idx];
		}
        // Matches the default priority that GenerateAttrPara gives attributes without table data,
        // so such types sort after ones with real priorities.
        return 9999;
	}

	// 优先级比较方法 ( comparasion )
	private static int ComparePriority(AttrType attrType1, AttrType attrType2)
	{
		// The result is negative when the first type has the smaller priority number, so sorting
		// puts smaller numbers first.
		return (int)(GetShowPriority(attrType1) - GetShowPriority(attrType2));
	}
	
	// 属性类枚举
	public static bool ValidAttrId (int attrId)
	{
		// Checks the raw integer against the values defined in AttrType.
		return System.Enum.IsDefined (typeof(AttrType), attrId);
	}

    /// <summary>
    /// Returns true only for the three combined types listed.
    /// </summary>
    public static bool IsAllAttr(AttrType attrType)
    {
        switch (attrType)
        {
            case AttrType.AllAtk:
            case AttrType.AllDef:
            case AttrType.AllCirtHit:
                return true;
        }
        return false;
    }

    // 根据枚举类型获取属性在属性数组里面的下标
	private static int GetAttrTypeIndex(AttrType attrType)
	{
		if( !_isAttrGenerated )
		{
			GenerateAttrPara();
		}
		// Uses the dictionary indexer, so a value that was never registered throws.
		return _dicAttrTypeIndex[(int)attrType];
	}
    
	#region generate attr parameter
	// 生成属性对应的参数
	private static void GenerateAttrPara()
	{
		// The flag is set before the tables are filled. The Sort below calls ComparePriority,
		// which reaches GetAttrTypeIndex, and that check must not start generation again.
		_isAttrGenerated = true;
		
		System.Type eAttrType = typeof(AttrType);
		_attrStrs = Enum.GetNames(eAttrType);
		int count = _attrStrs.Length;
		
		_attrTypes = new AttrType[count];
		_attrNames = new string[count];
		_attrEquipShowFormat = new string[count];
		_attrEquipShowScale = new int[count];
		_attrShowPriority = new int[count];
		_attrPowerRatio = new float[count];
		_dicAttrTypeIndex = new Dictionary<int, int>(count);

		for(int i=0; i<count; ++i)
		{
			// Enum.Parse turns each name back into its value, giving the positions that
			// _dicAttrTypeIndex records.
			AttrType tAttrType = (AttrType)(System.Enum.Parse(eAttrType, _attrStrs[i]));

			_attrTypes[i] = tAttrType;
			_dicAttrTypeIndex[(int)tAttrType] = i;
			
			AttrInfoData tAttrInfoData = CsharpSingleton<DataLoad>.Instance.GetAttrInfoData(tAttrType);
			if( null != tAttrInfoData )
			{
				_attrNames[i] = tAttrInfoData.name;
				_attrEquipShowFormat[i] = tAttrInfoData.equipShowFormat;
				_attrEquipShowScale[i] = tAttrInfoData.equipShowScale;
				_attrShowPriority[i] = tAttrInfoData.showPriority;
				// The power ratio comes from DataLoad.enumNumber, keyed by the row's
				// powerMappingsTag.
				_attrPowerRatio[i] = CsharpSingleton<DataLoad>.Instance.enumNumber(tAttrInfoData.powerMappingsTag);
			}
			else
			{
				// Without table data the defaults are an empty name and format, scale 1, priority
				// 9999 and ratio 0.
				_attrNames[i] = string.Empty;
				_attrEquipShowFormat[i] = string.Empty;
				_attrEquipShowScale[i] = 1;
				_attrShowPriority[i] = 9999;
				_attrPowerRatio[i] = 0;
			}
		}

		// sort priority attr types
		List<AttrType> showPriorityTypes = new List<AttrType>(_attrTypes);
		// List.Sort is not stable, so types with equal priority can come out in any order.
		showPriorityTypes.Sort( ComparePriority );
		_attrShowPriorityTypes = showPriorityTypes.ToArray();
	}
	#endregion
	
	#region extend function
	// 原来的heroInfo hero 统一最后要的都是一个heroAttribute
	
	// 根据英雄生成对应的属性 ( 英雄的属性包括装备对该英雄的效果, 但是敌对对英雄的属性是不包含装备的 )
	public static HeroAttribute CreateFromHero(CHero hero)
	{
        // Works on a clone so the hero's own attribute set is not changed. The entry keyed 100 is
        // then overwritten with the hero's level.
        HeroAttribute heroAttribute = hero.heroAttribute.Clone() as HeroAttribute;
        heroAttribute[100].actualValue = (int)hero.Level;
		return heroAttribute;
	}
	
    // 根据召唤体生成对应属性
	public static HeroAttribute CreateFromSummon(Summon summon)
	{
		// A fresh set starts from the table's initial values. Only the listed keys are
		// overwritten, and keys 13 and 102 both receive maxHp.
		HeroAttribute hah = new HeroAttribute();
        hah[100].actualValue = summon.level;
        hah[13].actualValue = summon.maxHp;
        hah[102].actualValue = summon.maxHp;
        hah[6].actualValue = summon.phyAtk;
        hah[8].actualValue = summon.phyDef;
        hah[7].actualValue = summon.magAtk;
        hah[9].actualValue = summon.magDef;
        hah[10].actualValue = summon.phyCritHit;
        hah[31].actualValue = summon.magCritHit;
        hah[20].actualValue = summon.attackCd;

		return hah;
	}
	
    // 根据敌对单位的相应属性生成
	public static HeroAttribute CreateFromMonster(Monster monster, int level)
	{
		HeroAttribute hah = new HeroAttribute();
        hah[100].actualValue = level;
        // Growing stats are base plus growth times level. For example, hp 100 with hpAdd 10 at
        // level 5 gives 150. Attack cooldown, hit, dodge and the anti-crit values are not scaled.
        hah[13].actualValue = monster.hp + monster.hpAdd * level;
        hah[102].actualValue = monster.hp + monster.hpAdd * level;
        hah[6].actualValue = monster.phyAtk + monster.phyAtkAdd * level;
        hah[8].actualValue = monster.phyDef + monster.phyDefAdd * level;
        hah[7].actualValue = monster.magAtk + monster.magAtkAdd * level;
        hah[9].actualValue = monster.magDef + monster.magDefAdd * level;
        hah[10].actualValue = monster.phyCritHit + monster.phyCritHitAdd * level;
        hah[31].actualValue = monster.magCritHit + monster.magCritHitAdd * level;
        hah[20].actualValue = monster.attackCd;
        hah[28].actualValue = monster.hit;
        hah[12].actualValue = monster.dodge;
        hah[45].actualValue = monster.antiPhyCritHit;
        hah[46].actualValue = monster.antiMagCritHit;
        
        return hah;
    }
	#endregion


    // 判断是否是人类
    public bool IsHuman()
    {
        // The entry keyed 103 is rounded to an integer and cast to RoleType. Any value not listed
        // falls to the default branch and counts as not human.
        int rType = Mathf.RoundToInt(_dicAttrInfo[103].actualValue);
        RoleType roleType = (RoleType)rType;
        switch (roleType)
        {
            case RoleType.Leader:
            case RoleType.Retinue:
            case RoleType.SummonPlayer:
            case RoleType.Helper:
                return true;
            case RoleType.Monster:
            case RoleType.BossNormal:
            case RoleType.SummonMonster:
            case RoleType.BossGold:
            case RoleType.BossSilver:
                return false;
            default:
                return false;
        }
    }
}
