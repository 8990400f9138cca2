/*
 * Shows one hero's skill slots and the player's gold. Init looks up the hero for the given id and
 * lineup and gives each slot its skill id, learned level and extra level. It then pushes the
 * current money to every slot and hands each slot SimulateMoney, so that a slot can push a money
 * figure to all of them. A gold-spot reply re-runs Init with the stored ids, while a resource
 * refresh only updates the gold label.
 */
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_ContainerSkill : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelGold;

    [SerializeField]
    private UI_HeroSkill[] m_SkillList;
    private int HeroID;
    private int ArrayID;
    /// <summary>
    /// Extra level read from the hero's LearnSkillLv attribute; it is passed only for skills found
    /// in the hero's SkillDict.
    /// </summary>
    private int m_ExtraLevel;

    void OnEnable()
    {
        MessageDispatcher.msgSpotGoldRes += OnMsgProcess;
        MessageDispatcher.msgRefreshResource += OnMsgProcess;
    }

    void OnDisable()
    {
        MessageDispatcher.msgSpotGoldRes -= OnMsgProcess;
        MessageDispatcher.msgRefreshResource -= OnMsgProcess;
    }

    /// <summary>
    /// The ids are stored before the null checks, so a later gold-spot reply retries the same hero
    /// even if this call found nothing.
    /// </summary>
    public void Init(int heroId, int arrayId = 1)
    {
        HeroID = heroId;
        ArrayID = arrayId;
        CHero hero = PlayerData.Instance.GetRoleAttribute(heroId, arrayId);
        if (null == hero)
        {
            return;
        }

        Dictionary<int, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> dic = hero.SkillDict;

        if (null == dic)
        {
            return;
        }

        // 获取学习技能额定等级, 都要有此加成, 所以写到最外层
        m_ExtraLevel = (int)hero.heroAttribute.GetClampValue(AttrType.LearnSkillLv);

        m_LabelGold.SetTextEx(PlayerData.Instance.Money.ToString());

        // 一次求出主动技能, 绝学技能
        if (m_SkillList.Length > 0)
        {
            if (dic.ContainsKey(hero.UltraSkill))
            {
                m_SkillList[0].SetSkillInfo(heroId, hero.UltraSkill, dic[hero.UltraSkill], m_ExtraLevel);
            }
            else
            {
                m_SkillList[0].SetSkillInfo(heroId, hero.UltraSkill, 0, 0);
            }
        }

        // 一次求出被动技能, 绝学技能
        if (m_SkillList.Length > 1)
        {
            if (dic.ContainsKey(hero.TalentID1))
            {
                m_SkillList[1].SetSkillInfo(heroId, hero.TalentID1, dic[hero.TalentID1], m_ExtraLevel);
            }
            else
            {
                m_SkillList[1].SetSkillInfo(heroId, hero.TalentID1, 0, 0);
            }
        }

        if (m_SkillList.Length > 2)
        {
            if (dic.ContainsKey(hero.TalentID2))
            {
                m_SkillList[2].SetSkillInfo(heroId, hero.TalentID2, dic[hero.TalentID2], m_ExtraLevel);
            }
            else
            {
                m_SkillList[2].SetSkillInfo(heroId, hero.TalentID2, 0, 0);
            }
        }

        if (m_SkillList.Length > 3)
        {
            if (dic.ContainsKey(hero.TalentID3))
            {
                m_SkillList[3].SetSkillInfo(heroId, hero.TalentID3, dic[hero.TalentID3], m_ExtraLevel);
            }
            else
            {
                m_SkillList[3].SetSkillInfo(heroId, hero.TalentID3, 0, 0);
            }
        }

        // Gives every slot the current money before the callbacks are attached.
        SimulateMoney((int)PlayerData.Instance.Money);

        for (int i = 0; i < m_SkillList.Length; ++i)
        {
            m_SkillList[i].DelegateSimulateMoney = SimulateMoney;
        }
    }

    void SimulateMoney(int money)
    {
        for (int i = 0; i < m_SkillList.Length; ++i)
        {
            m_SkillList[i].OnMoneyUpdate(money);
        }
    }

    public void ClearTips()
    {
        for (int i = 0; i < m_SkillList.Length; ++i)
        {
            m_SkillList[i].m_ShowTips.Clear();
        }
    }

    /// <summary>
    /// A gold-spot reply redraws the whole panel through Init, unlike a resource refresh.
    /// </summary>
    void OnMsgProcess(msgSpotGoldRes msg)
    {
        Init(HeroID, ArrayID);
    }

    void OnMsgProcess(msgRefreshResource msg)
    {
        m_LabelGold.SetTextEx(PlayerData.Instance.Money.ToString());
    }
}
