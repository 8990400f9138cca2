/*
 * Holds the create-role choices as a singleton: the camp the player picked, a profession table
 * built from DataLoad jobs, and fixed pairs of skill ids for each profession type. The constructor
 * fills both tables once, so GetProfession and GetSkillId work as soon as Instance exists. The
 * camp field keeps its default until UI_CreateRole writes it on a camp click, and the UI reads it
 * back to pick every camp-specific branch.
 */
using System.Collections.Generic;
using clientmsg;


public class CreateRoleDate : CsharpSingleton<CreateRoleDate>
{
    /// <summary>
    /// 选择的阵营
    /// </summary>
    public enumCampType camp;
    /// <summary>
    ///技能信息 [key为typeId , value为技能列表] (手动添加)
    /// </summary>
    private Dictionary<int, List<int>> _dicTypeSkillInfo;

    /// <summary>
    /// 职业转换表{key  typeId|>职业分类,value |>职业列表} 用之前先调用Init
    /// </summary>
    public Dictionary<int, ProfessionInfo> dicProfessionInfo;

    /// <summary>  未开放Id(临时)</summary>
    public List<int> unOpenId;

    public CreateRoleDate()
    {
        _dicTypeSkillInfo = new Dictionary<int, List<int>>();
        dicProfessionInfo = new Dictionary<int, ProfessionInfo>();
        unOpenId = new List<int>
        {
            25,
            57,
            89,
            113,
            153,
            177,
            217,
            233,
            249,
            289,
            297
        };
        InitPrefessions();
        InitTypeSkill();
    }



    /// <summary>
    ///根据类型返回一个职业
    /// </summary>
    /// <param name="typeId">1 战士 2 剑客 3 斧王 4 法师 5 头陀 6 青云 7 枪魂 8 刺客  9 暗系 10 召唤</param>
    public ProfessionInfo GetProfession(int typeId)
    {
        // Returns null for a typeId with no loaded Job, so callers must check the result.
        if (dicProfessionInfo.ContainsKey(typeId))
        {
            return dicProfessionInfo[typeId];
        }
        return null;
    }

    /// <summary>
    /// 根据类型和技能Index位置找到对应的技能Id
    /// 超出技能数量的Index会按技能数量循环取值
    /// </summary>
    public int GetSkillId(int typeId, int skillIndex)
    {
        // A negative index and an unknown type both give 0.
        if (skillIndex < 0)
        {
            return 0;
        }
        if (!_dicTypeSkillInfo.ContainsKey(typeId))
        {
            return 0;
        }
        var info = _dicTypeSkillInfo[typeId];
        // Wraps an index past the end by subtracting the count. For type 1 with {12002, 12003},
        // index 3 becomes 1 and returns 12003, and index 4 becomes 0 and returns 12002.
        while (skillIndex >= info.Count)
        {
            skillIndex -= info.Count;
        }
        if (skillIndex < 0 || skillIndex >= info.Count)
        {
            return 0;
        }
        return info[skillIndex];
    }

    /// <summary>
    /// 初始化职业信息字典
    /// </summary>
    private void InitPrefessions()
    {
        // Clears first, so the table holds only what DataLoad returns now.
        dicProfessionInfo.Clear();
        Dictionary<int, int> professions = CsharpSingleton<DataLoad>.Instance.GetProfessions();
        if (DictionaryHelper.IsNullOrEmpty(professions))
        {
            return;
        }
        // Only the values of the profession map are used, as Job ids; an entry whose Job cannot be
        // found is skipped.
        foreach (KeyValuePair<int, int> pair in professions)
        {
            Job data = CsharpSingleton<DataLoad>.Instance.GetJob(pair.Value);
            if (data == null)
            {
                continue;
            }
            // The first Job met for a Type becomes baseJobId and is not put in listJobId; each
            // later Job of that Type is appended to listJobId, so listJobId holds the other
            // professions of that type.
            if (!dicProfessionInfo.ContainsKey(data.Type))
            {
                ProfessionInfo info = new ProfessionInfo();
                info.baseJobId = data.Profession;
                dicProfessionInfo[data.Type] = info;
            }
            else
            {
                dicProfessionInfo[data.Type].listJobId.Add(data.Profession);
            }
        }
    }

    /// <summary>
    /// 手动增加技能信息字典
    /// </summary>
    private void InitTypeSkill()
    {
        //  战士 前普通技能
        _dicTypeSkillInfo[1] = new List<int>() { 12002, 12003 };
        //  剑客
        _dicTypeSkillInfo[2] = new List<int>() { 12043, 12044 };
        // 斧王
        _dicTypeSkillInfo[3] = new List<int>() { 12084, 12082 };
        //  法师
        _dicTypeSkillInfo[4] = new List<int>() { 12122, 12124 };
        //头陀
        _dicTypeSkillInfo[5] = new List<int>() { 12163, 12164 };
        //青云
        _dicTypeSkillInfo[6] = new List<int>() { 12202, 12204 };
        //枪魂
        _dicTypeSkillInfo[7] = new List<int>() { 12242, 12243 };
        //刺客
        _dicTypeSkillInfo[8] = new List<int>() { 12284, 12282 };
        //暗系
        _dicTypeSkillInfo[9] = new List<int>() { 12334, 12332 };
        //召唤
        _dicTypeSkillInfo[10] = new List<int>() { 12372, 12375 };
    }

}

/// <summary>
/// One entry per job Type in dicProfessionInfo, built by InitPrefessions.
/// </summary>
public class ProfessionInfo
{
    public int baseJobId;           //  基础职业Id
    public List<int> listJobId = new List<int>();       // 完整职业数组
}
