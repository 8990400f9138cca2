/*
 * Builds and removes temporary player data for one fixed tutorial dungeon, ectype 51002, and
 * stores a flag for skipping it. EnterNoviceEctype looks up the ectype, fills PlayerData's master
 * list, retinue list and formation slots with level-60 heroes built from fixed Job table rows,
 * then asks SceneCommon to load the map. ExitNoviceEctype removes those heroes again using the
 * same id arrays, so generation and removal must agree on keys: masters use the negated ProIndex,
 * retinues use their job id. A PlayerPrefs integer marks whether the player may go straight to
 * role creation.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 新人服处理逻辑
/// </summary>
public class PSNoviceCommon : CsharpSingleton<PSNoviceCommon>
{
    // 角色等级
    private readonly int ROLE_LEVEL = 60;
    // 技能等级
    private readonly int SKILL_LEVEL = 1;
    // 主角Job表Id
    private readonly int[] MASTER_JOB_IDS = new int[] { 20001, 20006, 20007 };
    // 援军Job表Id
    private readonly int[] RETINUE_JOB_IDS = new int[] { 20002, 20003, 20004, 20005 };

    public PSNoviceCommon()
    {

    }

    public void EnterNoviceEctype()
    {
        Ectype ectypeItem = CsharpSingleton<DataLoad>.Instance.GetEctype(51002);
        // If ectype 51002 is not in the table, no data is generated and no scene is loaded.
        if (ectypeItem == null) { return; }
        GenerateNoviceData();
        SceneCommon.Instance.LoadEctype(ectypeItem.mapResourse);
    }

    public void ExitNoviceEctype()
    {
        // Only MasterList and RetinueList entries are removed; formations, EctypeArray and
        // EctypeId set on entry are left as they are.
        DestroyNoviceData();
    }

    /// <summary>
    /// 跳过本地图进入创角
    /// </summary>
    public void SkipNoviceEctype()
    {
        SceneCommon.Instance.LoadCreatRoleScene();
    }


    public bool GetCanSkipNoviceEctype()
    {
        // An unset key reads as 0, so skipping stays off until SetCanSkipNoviceEctype has run
        // once.
        return PlayerPrefs.GetInt("CanSkipNoviceEctype") == 1;
    }


    public void SetCanSkipNoviceEctype()
    {
        PlayerPrefs.SetInt("CanSkipNoviceEctype", 1);
        // Save writes the flag out at once instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }


    /// <summary>
    /// 生成新手阵形和职业数据
    /// </summary>
    private void GenerateNoviceData()
    {
        CsharpSingleton<GlobalSet>.Instance.EctypeId = 51002;
        // 生成阵形数据
        Job masterJob = CsharpSingleton<DataLoad>.Instance.GetJob(MASTER_JOB_IDS[0]);
        // A missing first master job returns before anything is cleared, though EctypeId has
        // already been set to 51002.
        if (masterJob == null) { return; }
        // Only MasterList is cleared here; RetinueList keeps whatever entries it already holds.
        PlayerData.Instance.MasterList.Clear();
        PlayerData.Instance.PvEArray = 1;
        PlayerData.Instance.m_ArrayList[1] = new Dictionary<int, CFormation>();
        PlayerData.Instance.m_ArrayList[2] = new Dictionary<int, CFormation>();
        // Formations 1 and 2 both put the first master in slot 0, referenced by its negated
        // ProIndex, the same key it gets in MasterList below.
        PlayerData.Instance.m_ArrayList[1][0] = new CFormation(0, -masterJob.ProIndex);
        PlayerData.Instance.m_ArrayList[2][0] = new CFormation(0, -masterJob.ProIndex);

        // 生成主角数据
        for (int i = 0; i < MASTER_JOB_IDS.Length; i++)
        {
            Job profJob = CsharpSingleton<DataLoad>.Instance.GetJob(MASTER_JOB_IDS[i]);
            if (profJob == null) { continue; }
            CHero heroInfo = new CHero();
            // Masters are keyed by the negated ProIndex, e.g. ProIndex 3 becomes index -3;
            // DestroyNoviceData removes them by this key.
            heroInfo.Index = -profJob.ProIndex;
            heroInfo.Profession = MASTER_JOB_IDS[i];
            heroInfo.Level = ROLE_LEVEL;
            // Each of the six skill fields is added at level 1 only when ValidSkillId accepts it.
            if (FightSkill.ValidSkillId(profJob.AttackSkill))
            {
                heroInfo.SkillDict.Add(profJob.AttackSkill, SKILL_LEVEL);
            }
            if (FightSkill.ValidSkillId(profJob.UltraSkill))
            {
                heroInfo.SkillDict.Add(profJob.UltraSkill, SKILL_LEVEL);
            }
            if (FightSkill.ValidSkillId(profJob.TalentID1))
            {
                heroInfo.SkillDict.Add(profJob.TalentID1, SKILL_LEVEL);
            }
            if (FightSkill.ValidSkillId(profJob.TalentID2))
            {
                heroInfo.SkillDict.Add(profJob.TalentID2, SKILL_LEVEL);
            }
            if (FightSkill.ValidSkillId(profJob.TalentID3))
            {
                heroInfo.SkillDict.Add(profJob.TalentID3, SKILL_LEVEL);
            }
            if (FightSkill.ValidSkillId(profJob.TalentID4))
            {
                heroInfo.SkillDict.Add(profJob.TalentID4, SKILL_LEVEL);
            }
            PlayerData.Instance.ParseAttribute(heroInfo,null,true);
            PlayerData.Instance.MasterList.Add((int)heroInfo.Index, heroInfo);
        }

        // 生成援军数据
        for (int j = 0; j < RETINUE_JOB_IDS.Length; j++)
        {
            Job profJob = CsharpSingleton<DataLoad>.Instance.GetJob(RETINUE_JOB_IDS[j]);
            if (profJob == null) { continue; }
            CHero heroInfo = new CHero();
            // Retinues are keyed by their job id itself, e.g. 20003.
            heroInfo.Index = RETINUE_JOB_IDS[j];
            heroInfo.Profession = RETINUE_JOB_IDS[j];
            heroInfo.Level = ROLE_LEVEL;
            if (FightSkill.ValidSkillId(profJob.AttackSkill))
            {
                heroInfo.SkillDict.Add(profJob.AttackSkill, SKILL_LEVEL);
            }
            if (FightSkill.ValidSkillId(profJob.UltraSkill))
            {
                heroInfo.SkillDict.Add(profJob.UltraSkill, SKILL_LEVEL);
            }
            if (FightSkill.ValidSkillId(profJob.TalentID1))
            {
                heroInfo.SkillDict.Add(profJob.TalentID1, SKILL_LEVEL);
            }
            if (FightSkill.ValidSkillId(profJob.TalentID2))
            {
                heroInfo.SkillDict.Add(profJob.TalentID2, SKILL_LEVEL);
            }
            if (FightSkill.ValidSkillId(profJob.TalentID3))
            {
                heroInfo.SkillDict.Add(profJob.TalentID3, SKILL_LEVEL);
            }
            if (FightSkill.ValidSkillId(profJob.TalentID4))
            {
                heroInfo.SkillDict.Add(profJob.TalentID4, SKILL_LEVEL);
            }
            PlayerData.Instance.ParseAttribute(heroInfo,null,true);
            PlayerData.Instance.RetinueList.Add((int)heroInfo.Index, heroInfo);
                // Loop index j fills EctypeArray slot j+1, so jobs 20002 to 20005 land in slots 1
                // to 4; a skipped job leaves its slot unchanged.
                PlayerData.Instance.EctypeArray[j+1] = new CFormation(j+1, (int)heroInfo.Index);
        }
    }

    /// <summary>
    /// 销毁新手阵形和职业数据
    /// </summary>
    private void DestroyNoviceData()
    {
        for (int i = 0; i < MASTER_JOB_IDS.Length; i++)
        {
            Job profJob = CsharpSingleton<DataLoad>.Instance.GetJob(MASTER_JOB_IDS[i]);
            // A missing master job ends the whole method, so later masters and all retinues stay
            // in the lists.
            if (profJob == null) { return; }
            PlayerData.Instance.MasterList.Remove(-profJob.ProIndex);
        }
        for (int j = 0; j < RETINUE_JOB_IDS.Length; j++)
        {
            // Retinues are removed by job id directly, so no Job table lookup is needed here.
            PlayerData.Instance.RetinueList.Remove(RETINUE_JOB_IDS[j]);
        }
    }
}
