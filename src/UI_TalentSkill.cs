/*
 * Drives a talent skill slot that belongs to a profession, not to a single hero, through UI_Skill.
 * SetTalentSkill shows either the unlock state, with a scroll cost, or the learned state with its
 * level, and looks up the profession's master for the level checks. Unlocking runs the two checks,
 * asks for confirmation and sends _Type. Upgrading uses the inherited press-and-hold loop:
 * TalentSkillUpVerify and ShowSkillUpgrade raise the level locally, and StopUpgrad sends the skill
 * id and the pending count. The cost always comes from the TalentID4 of the job resolved from
 * ProIndex. Two dialogs raise DelegateUnLockJob or DelegateLevelLack with _Type so a listener can
 * act on it.
 */
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_TalentSkill : UI_Skill
{
    public delegate void IntHandler(int type);
    public IntHandler DelegateUnLockJob;
    public IntHandler DelegateLevelLack;

    [SerializeField]
    UILabel _LabelItemCost;

    [SerializeField]
    UIButton _ButtonUnLock;

    int _Profession = 0; //职业id
    /// <summary>
    /// Slot index of this skill. It is sent with the unlock request, passed to both delegates and
    /// used to look up the masters and the shared skill info.
    /// </summary>
    int _Type = 0; //技能序号

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public void SetTalentSkill(int skillId, int skilllevel, int JobId, int seriexIndex)
    {
        // Same stale-level guard as in UI_HeroSkill, but keyed on the profession.
        if (m_SkillLv > skilllevel && skilllevel > 1 && _Profession == JobId)
        {
            return;
        }

        Job jobInfo = DataLoad.Instance.GetJob(JobId);
        if (jobInfo == null)
        {
            return;
        }
        Skill skill = DataLoad.Instance.GetSkill(skillId);
        if (skill == null)
        {
            return;
        }
        CHero unit = PlayerData.Instance.GetMasterFromProfession(JobId, 0);
        // m_HeroIndex changes only when a master exists, so without one it keeps its earlier
        // value.
        if (unit != null)
        {
            m_HeroIndex = (int)unit.Index;
        }

        m_SkillID = skillId;
        m_SkillLv = skilllevel;
        _Type = seriexIndex;
        _Profession = JobId;

        int  jobId = ProfessionDate.Instance.GetJobIdFromDataProindex(jobInfo.ProIndex);
        Job job = DataLoad.Instance.GetJob(jobId);
        // The price comes from the TalentID4 of the job resolved from ProIndex, not from
        // m_SkillID.
        int skillCost = GetSkillCost(_Profession, job.TalentID4, m_SkillLv);

        // A learned skill shows the upgrade button and its level. An unlearned one shows the
        // unlock button and the scroll count it needs.
        if (skilllevel > 0)
        {
            _LabelItemCost.SetActiveEx(false);
            _ButtonUnLock.SetActiveEx(false);
            _ButtonSkill.SetActiveEx(true);
            m_LabelLv.SetTextEx("[de8623]lv." + skilllevel.ToString());
        }
        else
        {
            _LabelItemCost.SetActiveEx(true);
            _ButtonUnLock.SetActiveEx(true);
            _ButtonSkill.SetActiveEx(false);
            _LabelItemCost.SetTextEx(skill.scrollNum.ToString());
            m_LabelLv.SetTextEx(string.Empty);
        }
        m_LabelName.SetTextEx(skill.name);
        m_SpriteIcon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(skill.iconFile), false);
        m_SpriteUp.SetActiveEx(false);
        //判断是否开启上锁槽
        int learnLv = DataLoad.Instance.GetSkillLearnLv(jobInfo.ProIndex, skillId);
        m_LabelLock.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_TalentSkill1"), learnLv));
        // The lock label shows for an unlearned skill and is hidden once the master reaches the
        // learn level. In other cases its previous visibility stays.
        if (skilllevel < 1)
        {
            m_LabelLock.SetActiveEx(true);
        }
        // Without a master the arrow stays hidden and the max badges are left as they were.
        if (unit == null)
        {
            return;
        }
        // skillMax is true while the skill is below the cap for the master's level.
        bool skillMax = skilllevel < GetSkillLvMax(jobInfo.ProIndex, skillId, (int)unit.Level);
        m_SpriteUp.SetActiveEx((int)PlayerData.Instance.Money >= skillCost && skillMax == true && skilllevel > 0);
        if ((int)unit.Level >= learnLv)
        {
            m_LabelLock.SetActiveEx(false);
        }

        bool bMaxLv = IsSkillLvMax(jobInfo.ProIndex, skillId, (int)unit.Level, m_SkillLv);
        _SkillMaxGo.SetActiveEx(bMaxLv);
        _SkillUnMaxGo.SetActiveEx(!bMaxLv);
    }

    public void OnBtnUnLockTalentSkill()
    {
        CheckSkillGuide();
        // The item check runs only if the unlock check passes. Each check opens its own dialog
        // when it fails.
        if (!VeryFyUnlockTalentSkill() || !VeryFyItem())
        {
            return;
        }
        SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_TalentSkill9"), OnUnlock, null);
    }

    void OnUnlock(bool value, object param)
    {
        if (value)
        {
            NetMsg.Instance.SendUnLockSkill(_Type);
        }
    }

    public override void PrepareUpgrad()
    {
        CheckSkillGuide();
        base.PrepareUpgrad();
        //准备升级
        if (!TalentSkillUpVerify())
        {
            StopUpgrad();
            return;
        }
        m_UpLv++;
        //显示升级后的
        ShowSkillUpgrade();
    }

    public override void StopUpgrad()
    {
        base.StopUpgrad();
        // Sends only the skill id and the level count; no hero or profession is included.
        if (m_UpLv < 1)
        {
            return;
        }
        NetMsg.Instance.SendUserTalentSkillUp(m_SkillID, m_UpLv);
        m_UpLv = 0;
    }

    /// <summary>
    /// 金钱改变的时候更新
    /// </summary>
    public override void OnMoneyUpdate(int Money)
    {
        m_Money = Money;
        Job jobInfo = DataLoad.Instance.GetJob(_Profession);
        if (jobInfo == null)
        {
            return;
        }
        Skill skill = DataLoad.Instance.GetSkill(m_SkillID);
        if (skill == null)
        {
            return;
        }
        // Also refreshes m_HeroIndex, since the master may appear after SetTalentSkill ran.
        CHero unit = PlayerData.Instance.GetMasterFromProfession(_Profession, 0);
        if (unit != null)
        {
            m_HeroIndex = (int)unit.Index;
        }
        int jobId = ProfessionDate.Instance.GetJobIdFromDataProindex(jobInfo.ProIndex);
        Job job = DataLoad.Instance.GetJob(jobId);
        int skillCost = GetSkillCost(_Profession, job.TalentID4, m_SkillLv);

        if (m_Money >= skillCost)
        {
            m_LabelCost.SetTextEx("[ffffff]" + skillCost.ToString() + "[-]");
        }
        else
        {
            m_LabelCost.SetTextEx("[ff0000]" + skillCost.ToString() + "[-]");
        }
        m_LabelCost.SetActiveEx(m_SkillLv > 0);
        base.OnMoneyUpdate(Money);
    }

    void CheckSkillGuide()
    {
        GuideAgent.Instance.EndGuide("SwitchJob", "Talent1Unlock");
        GuideAgent.Instance.EndGuide("SwitchJob", "Talent2Unlock");
    }

    bool TalentSkillUpVerify()
    {
        Job jobInfo = DataLoad.Instance.GetJob(_Profession);
        if (jobInfo == null)
        {
            return false;
        }
        CHero role = PlayerData.Instance.GetMasterFromProfession(_Profession, 0);
        if (role == null)
        {
            return false;
        }

        JobRes jobRes = DataLoad.Instance.GetJobResFromType(jobInfo.Type);
        if (null == jobRes)
        {
            return false;
        }

        int lvMax = GetSkillLvMax(role, m_SkillID);
        if (m_SkillLv >= lvMax)
        {
            // With no cap found, or the master already at the last level, only a tip is shown and
            // its result is returned. Otherwise the dialog offers a way to raise the level through
            // DelegateLevelLack.
            if (lvMax == -1 || (int)role.Level == DataLoad.Instance.GetLevelCount())
            {
                return SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_TalentSkill2"), false, TipsType.None);
            }
            else
            {
                SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_TalentSkill3"), jobRes.ProName), OnLevelLack, null);
            }
            return false;
        }

        int jobId = ProfessionDate.Instance.GetJobIdFromDataProindex(jobInfo.ProIndex);
        Job job = DataLoad.Instance.GetJob(jobId);
        int skillCost = GetSkillCost(_Profession, job.TalentID4, m_SkillLv);
        if (m_Money < skillCost)
        {
            return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
        }

        // The simulated balance drops as in UI_HeroSkill, but DelegateSimulateMoney is not called
        // here.
        m_Money -= skillCost;
        return true;
    }

    void OnUnLockJob(bool value, object obj)
    {
        if (!value)
        {
            return;
        }
        if(null!=DelegateUnLockJob)
        {
            DelegateUnLockJob(_Type);
        }
    }

    void OnLevelLack(bool value, object obj)
    {
        if (!value)
        {
            return;
        }
        if (null != DelegateLevelLack)
        {
            DelegateLevelLack(_Type);
        }
    }

    /// <summary>
    /// 显示技能升级
    /// </summary>
    void ShowSkillUpgrade()
    {
        // Re-renders at the next level and re-prices it. Unlike the hero version, the effect plays
        // on every step.
        SetTalentSkill(m_SkillID, m_SkillLv + 1, _Profession, _Type);
        OnMoneyUpdate(m_Money);
        Skill skillTemp = DataLoad.Instance.GetSkill(m_SkillID);
        if (skillTemp == null)
        {
            return;
        }
        string[] args = skillTemp.learnTip.Split('|');
        for (int i = 0; i < args.Length; i++)
        {
            ShowSkillTips(args[i]);
        }
        PlaySkillUpeffect();
    }

    bool VeryFyUnlockTalentSkill()
    {
        List<CHero> units = PlayerData.Instance.GetMasterFromType(_Type);
        if (null == units)
        {
            return false;
        }
        int count = units.Count;        
        Job jobInfo = DataLoad.Instance.GetJob(_Profession);
        if (jobInfo == null)
        {
            return false;
        }
        JobRes jobRes = DataLoad.Instance.GetJobResFromType(jobInfo.Type);
        if (null == jobRes)
        {
            return false;
        }
        // With no master of this type, a confirm dialog leads to DelegateUnLockJob.
        if (count < 1)
        {
            SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_TalentSkill4"), jobRes.ProName), OnUnLockJob, null);
            return false;
        }
        int learnLv = DataLoad.Instance.GetSkillLearnLv(jobInfo.ProIndex, m_SkillID);
        if (units[0] == null)
        {
            return false;
        }
        // Only the first master's level is checked against the learn level.
        if ((int)units[0].Level < learnLv)
        {
            SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_TalentSkill5"), jobRes.ProName), OnLevelLack, null);
            return false;
        }
        CommonSkillInfo pCsInfo = PlayerData.Instance.GetCommonskillFromJobType(_Type);
        if (null == pCsInfo)
        {
            return true;
        }
        // Unlocking is allowed while the shared unlock count is below the number of masters. For
        // example, 2 masters with unlock_num 1 pass, but unlock_num 2 opens the unlock-job dialog.
        if (pCsInfo.unlock_num < count)
        {
            return true;
        }
        SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_TalentSkill6"), jobRes.ProName), OnUnLockJob, null);
        return false;
    }

    bool VeryFyItem()
    {
        Skill skill = DataLoad.Instance.GetSkill(m_SkillID);
        if (skill == null)
        {
            return false;
        }
        // Item 53 is the unlock cost. With none held, the dialog lists it with quantity 1.
        CItem item = PlayerData.Instance.GetItemFromID(53);
        if (null == item)
        {
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
            list.Add(new KeyValuePair<int, int>(53, 1));
            SceneCommon.Instance.OpenMessageBoxItems(DataLoad.Instance.GetClientTips("UI_TalentSkill7"), list, null, null);
            return false;
        }
        if ((int)item.ItemNum < skill.scrollNum)
        {
            List<KeyValuePair<int, int>> list1 = new List<KeyValuePair<int, int>>();
            // When too few are held, the dialog lists the count held, not the count needed.
            list1.Add(new KeyValuePair<int, int>(53, (int)item.ItemNum));
            SceneCommon.Instance.OpenMessageBoxItems(DataLoad.Instance.GetClientTips("UI_TalentSkill8"), list1, null, null);
            return false;
        }
        return true;
    }
}
