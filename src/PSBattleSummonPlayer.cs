/*
 * A summoned ally built from the player's own hero of the job named by the summon id. Attributes
 * and HP/MP come from that hero, range, model and born skill come from the Job table, and skills
 * are merged from the hero's skill levels plus its equipment and amulet skills. EnterRun is
 * replaced by Arrive.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 召唤角色
/// </summary>
public class PSBattleSummonPlayer : PSBattleSummoner
{
    /// <summary>
    /// 初始化职业属性
    /// </summary>
    protected override void InitJobProperty(CPlayer cPlayer)
    {
        _fightInfo.roleType = RoleType.SummonPlayer; // 自己人

        // The summon id is used directly as the job id.
        _fightInfo.jobId = _fightInfo.id;
        _fightInfo.level = cPlayer.Level;

        Job jobData = CsharpSingleton<DataLoad>.Instance.GetJob(_fightInfo.jobId);
        if (jobData == null)
        {
            return;
        }

        // If the job or the player's hero for it is missing, the method returns and no attributes
        // are set.
        CHero cHero = cPlayer.GetMasterFromProfession(_fightInfo.jobId);
        if (cHero == null)
        {
            return;
        }

        baseAttribute = HeroAttribute.CreateFromHero(cHero);
        fightAttribute = baseAttribute.Clone() as HeroAttribute;

        int maxHp = (int)fightAttribute.GetClampValue(AttrType.MaxHp);
        int initMp = (int)fightAttribute.GetClampValue(AttrType.InitMp);
        if (_isPVP)
        {
            maxHp = (int)(maxHp * PSBattleSetting.pvpHpRatio);
        }
        InitHp(maxHp, maxHp);
        InitMp(initMp);

        _baseAttackDist = jobData.AttackRange / 1.2f;
        _fightAttackDist = _baseAttackDist;

        _bornSkillId = jobData.BornSkill;
        _jobLocationType = jobData.JobLoaction;
        _modelName = jobData.Model;
        _mass = jobData.Mass;

        Dictionary<int, int> dicSkillId = new Dictionary<int, int>();
        foreach (var item in cHero.SkillDict)
        {
            dicSkillId[item.Key] = item.Value;
        }

        foreach (int item in cHero.ListEquipSkillId)
        {
            // Later writes win, so a skill found in SkillDict at level 5 and also equipped ends up
            // at level 1.
            dicSkillId[item] = 1;
        }

        foreach (int item in cHero.ListAmuletSkillId)
        {
            dicSkillId[item] = 1;
        }

        InitAllSkill(dicSkillId);
    }

    /// <summary>
    /// 进入跑动
    /// </summary>
    protected override void EnterRun()
    {
        Arrive();
    }
}
