/*
 * Drives one skill slot of a hero: SetSkillInfo fills the level, name, icon, type tag, cost, up
 * arrow, lock and max badges from the hero and skill tables. It also runs the press-and-hold
 * upgrade that UI_Skill provides. Each repeat of PrepareUpgrad checks the level cap and gold,
 * takes the cost from the local m_Money and shows the next level through SetSkillInfo. StopUpgrad
 * then sends all the levels gained in one request. m_UpLv counts those pending levels between the
 * two calls, and the shown level can run ahead of the server until its reply comes back.
 */
using UnityEngine;
using clientmsg;

/// <summary>
/// 角色技能
/// </summary>
public class UI_HeroSkill : UI_Skill
{
    /// <summary>
    /// 技能ID
    /// </summary>
    public int SkillID
    {
        get { return m_SkillID; }
    }

    /// <summary>
    /// 技能类型
    /// </summary>
    [SerializeField]
    UISprite m_SpriteTag;

    public override void OnEnable()
    {
        base.OnEnable();
    }
    
    public override void OnDisable()
    {
        base.OnDisable();
    }

    /// <summary>
    /// 设置技能信息
    /// </summary>
    public void SetSkillInfo(int heroId, int skillId, int level, int extraLevel = 0)
    {
        // A lower level for the same hero is ignored so that a stale value cannot roll back a
        // level raised during a hold. Levels 0 and 1 always pass.
        if (m_SkillLv > level && level > 1 && m_HeroIndex == heroId)
        {
            return;
        }

        // The fields are written before the lookups, so a failed lookup still leaves the new ids
        // and levels in place for OnMoneyUpdate and StopUpgrad.
        m_HeroIndex = heroId;
        m_SkillID = skillId;
        m_SkillLv = level;
        m_ExtraSkillLv = extraLevel;

        CHero unit = PlayerData.Instance.GetRoleAttribute(heroId, 0);
        if (unit == null)
        {
            return;
        }
        Skill skill = DataLoad.Instance.GetSkill(skillId);
        if (skill == null)
        {
            return;
        }
        int skillCost = GetSkillCost((int)unit.Profession, skillId, level);

        if (level > 0)
        {
            // The bonus level keeps its sign: level 3 with extra 2 gives "lv.3+2", and extra -1
            // gives "lv.3-1" because ToString supplies the minus.
            string strLevel = "[de8623]lv." + level.ToString();
            if (extraLevel > 0)
            {
                strLevel = strLevel + "[509f12]+" + extraLevel.ToString();
            }
            else if (extraLevel < 0)
            {
                strLevel = strLevel + "[509f12]" + extraLevel.ToString();
            }
            m_LabelLv.SetTextEx(strLevel);
        }
        else
        {
            m_LabelLv.SetTextEx(string.Empty);
        }
        m_LabelName.SetTextEx(skill.name);
        m_SpriteIcon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(skill.iconFile), false);
        SetUIFlag(m_LabelTag, m_SpriteTag, skill.uiFlag);
        // Re-runs the cost label for the new level using the last known balance.
        OnMoneyUpdate(m_Money);
        //金币足够时 箭头显示
        m_SpriteUp.SetActiveEx((int)PlayerData.Instance.Money >= skillCost && level < GetSkillLvMax(unit, skillId));
        //判断是否开启上锁槽
        int learnLv = DataLoad.Instance.GetSkillLearnLv(unit.ProIndex, skillId);
        // Below the learn level the slot is greyed out and cannot be pressed. Otherwise the button
        // is enabled only while the level is under the cap.
        if ((int)unit.Level < learnLv)
        {
            //锁
            m_LabelLock.SetActiveEx(true);
            m_LabelLock.SetTextEx(StringHelper.FormatEx("Lv{0} UnLock", learnLv));
            //技能等级栏 灰色
            m_SpriteIcon.SetColorEx(Color.grey);
            //升级取消
            _ButtonSkill.isEnabled = false;
        }
        else
        {
            m_LabelLock.SetActiveEx(false);
            if (level >= GetSkillLvMax(unit, skillId))
            {
                _ButtonSkill.isEnabled = false;
            }
            else
            {
                _ButtonSkill.isEnabled = true;
            }
            m_SpriteIcon.SetColorEx(Color.white);
        }

        // The max badge needs the hero at the last level and the skill at its cap (see
        // IsSkillLvMax), so it can stay off while the button is already disabled.
        bool bMaxLv = IsSkillLvMax(unit, skillId, m_SkillLv);
        _SkillMaxGo.SetActiveEx(bMaxLv);
        _SkillUnMaxGo.SetActiveEx(!bMaxLv);
    }

    /// <summary>
    /// 金钱改变的时候更新
    /// </summary>
    public override void OnMoneyUpdate(int Money)
    {
        m_Money = Money;
        CHero unit = PlayerData.Instance.GetRoleAttribute(m_HeroIndex, 0);
        if (unit == null)
        {
            return;
        }
        Skill skill = DataLoad.Instance.GetSkill(m_SkillID);
        if (skill == null)
        {
            return;
        }
        int skillCost = GetSkillCost((int)unit.Profession, m_SkillID, m_SkillLv);

        // At level 0 the cost label is hidden, but its text is still refreshed.
        m_LabelCost.SetActiveEx(m_SkillLv > 0);
        if (m_Money >= skillCost)
        {
            m_LabelCost.SetTextEx("[ffffff]" + skillCost.ToString() + "[-]");
        }
        else
        {
            m_LabelCost.SetTextEx("[ff0000]" + skillCost.ToString() + "[-]");
        }
        base.OnMoneyUpdate(Money);
    }

    /// <summary>
    /// 技能升级验证
    /// </summary>
    bool SkillUpVerify(int heroId, int skillId, int skillLv)
    {
        CHero unit = PlayerData.Instance.GetRoleAttribute(heroId, 0);
        if (unit == null)
        {
            return false;
        }

        Skill skill = DataLoad.Instance.GetSkill(skillId);
        if (skill == null)
        {
            return false;
        }

        // 满级情况
        if (skillLv >= GetSkillLvMax(unit, skillId))
        {
            _ButtonSkill.isEnabled = false;
            return false;
        }

        // 检查金币是否足够
        int skillCost = GetSkillCost((int)unit.Profession, skillId, skillLv);
        if (m_Money < skillCost)
        {
            // When gold is short, the result of the purchase prompt becomes the result of the
            // check.
            return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
        }

        // Only the local balance is reduced, so that the next repeat of the hold loop checks
        // against what would be left. DelegateSimulateMoney passes that balance on to any
        // subscriber.
        m_Money -= skillCost;
        if (null != DelegateSimulateMoney)
        {
            DelegateSimulateMoney(m_Money);
        }
        return true;
    }

    public override void PrepareUpgrad()
    {
        // The guide steps end on every attempt, even one that later fails the check.
        CheckSkillGuide();
        base.PrepareUpgrad();
        //准备升级
        if (!SkillUpVerify(m_HeroIndex, m_SkillID, m_SkillLv))
        {
            // A failed check ends the hold at once, and any levels already gained are sent.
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
        if (m_UpLv < 1)
        {
            return;
        }
        CHero unit = PlayerData.Instance.GetRoleAttribute(m_HeroIndex, 0);
        if (unit == null)
        {
            return;
        }
        // A negative hero index sends the profession with the flag set. Otherwise the hero index
        // is sent. Either way m_UpLv is the number of levels gained.
        if (m_HeroIndex < 0)
        {
            NetMsg.Instance.SendSkillUp(true, (int)unit.Profession, m_SkillID, m_UpLv);
        }
        else
        {
            NetMsg.Instance.SendSkillUp(false, m_HeroIndex, m_SkillID,m_UpLv);
        }
        // Resetting to 0 keeps a later StopUpgrad, such as one from a drag or a release, from
        // sending the same levels twice.
        m_UpLv = 0;
    }

    void SetUIFlag(UILabel label, UISprite sprite, SkillUIType type)
    {
        if (type == SkillUIType.Active)
        {
            label.SetTextEx(DataLoad.Instance.GetClientTips("UI_HeroSkill1"));
            sprite.SetSpriteEx("zhudong");
        }
        else if (type == SkillUIType.Ultra)
        {
            label.SetTextEx(DataLoad.Instance.GetClientTips("UI_HeroSkill2"));
            sprite.SetSpriteEx("aoyi");
        }
        else if (type == SkillUIType.Passivity)
        {
            label.SetTextEx(DataLoad.Instance.GetClientTips("UI_HeroSkill3"));
            sprite.SetSpriteEx("beidong");
        }
    }

    /// <summary>
    /// 显示技能升级
    /// </summary>
    void ShowSkillUpgrade()
    {
        // Since the level rises by one, this call always passes the stale-level guard in
        // SetSkillInfo.
        SetSkillInfo(m_HeroIndex, m_SkillID, m_SkillLv + 1, m_ExtraSkillLv);
        Skill skillTemp = DataLoad.Instance.GetSkill(m_SkillID);
        if (null != skillTemp)
        {
            // learnTip holds several messages split on '|'. Each one is queued, and ShowSkillTips
            // drops any that StringHelper.Valid rejects.
            string[] args = skillTemp.learnTip.Split('|');
            foreach (string dig in args)
            {
                ShowSkillTips(dig);
            }
        }
        // m_SkillLv already holds the new level here, so the effect plays from level 2 upward.
        if (m_SkillLv > 1)
        {
            PlaySkillUpeffect();
        }
    }

    void CheckSkillGuide()
    {
        CHero unit = PlayerData.Instance.GetRoleAttribute(m_HeroIndex, 0);
        if (unit == null)
        {
            return;
        }
        // A skill can fill more than one slot, and each slot it matches ends its own guide step.
        if (unit.UltraSkill == m_SkillID)
        {
            GuideAgent.Instance.EndGuide("Embattle", "AoyiUp");
        }
        if (unit.TalentID1 == m_SkillID)
        {
            GuideAgent.Instance.EndGuide("Embattle", "Skill1");
        }
        if (unit.TalentID2 == m_SkillID)
        {
            GuideAgent.Instance.EndGuide("Embattle", "Skill2");
        }
        if (unit.TalentID3 == m_SkillID)
        {
            GuideAgent.Instance.EndGuide("Embattle", "Skill3");
        }
    }

}
