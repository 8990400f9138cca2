/*
 * Settlement screen for guild dungeon and raid boss fights, built on the shared settlement base.
 * InitGuildEctype or InitRaidEctype stores the fight data and starts the base settlement flow.
 * That flow later calls Show3, which fills either the guild progress panel or the boss panel
 * depending on the stored dungeon type. InitRaidOtherDKP fills head icons and DKP counters for the
 * other raid players. OnBtnReturn hands the base's win flag to whatever exit handler the opener
 * assigned.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;
using System;

public class UI_BatteSettlemenGuildEctype : UI_BattleSettlement {

    [SerializeField]
    private GameObject _WinArea;
    [SerializeField]
    private GameObject _LostArea;

    [SerializeField]
    private UILabel _LableLevelProgress;
    [SerializeField]
    private UILabel _LableNomalContriHurt;
    [SerializeField]
    private UILabel _LabelHurtMoney;
    [SerializeField]
    private UISprite _SpriteLevelProgress;
    [SerializeField]
    private GameObject NormalEctype;

    [SerializeField]
    private GameObject BossEctype;
    [SerializeField]
    private UILabel m_BossTotalHurt;
    [SerializeField]
    private UILabel m_LabelDPk;
    [SerializeField]
    private UILabel m_LabelBossSelfContribute;
    [SerializeField]
    private UILabel m_LableBossSelfJob;
    [SerializeField]
    private GameObject _RepeatGo;


    [SerializeField]
    private List<HeroHeadIcon> _listRiadHeros = new List<HeroHeadIcon>();
    [SerializeField]
    private List<UILabel> _listRiadLabelDKP = new List<UILabel>();


    /// <summary>
    /// Invoked on return with the base's win flag. It stays null unless the opener of this screen
    /// assigns it.
    /// </summary>
    public BoolHandler DelegateExtitGuild;

    /// <summary>
    /// The guild fight result, kept for Show3, which reads its dungeon id and damage from it.
    /// </summary>
    private msgGuildNestFightEndRes _msg;
    /// <summary>
    /// DKP and boss damage from InitRaidEctype, which Show3 counts up from zero.
    /// </summary>
    private int _dkp;
    private int _bossSubHp;
    private EctypeType _ectypeType;

    /// <summary>
    /// Guild path: shows the win area, hides every raid hero icon and passes the response's
    /// complete_kill flag to the base. It must run before Show3 because Show3 reads _msg.
    /// </summary>
    public void InitGuildEctype(EctypeType type, List<int> listCurBatters, msgGuildNestFightEndRes msg)
    {
        _ectypeType = type;
        gameObject.SetActive(true);
        _listCurBatters = listCurBatters;
        SetArea(true);
        _dropList = msg.drop;
        _msg = msg;

        for (int i = 0; i < _listRiadHeros.Count; i++)
        {
            _listRiadHeros[i].SetActiveEx(false);
        }


        InitSettment(type, true, 0, msg.complete_kill);
    }

    /// <summary>
    /// Raid path: stores DKP and boss damage for Show3 and fills the contribution labels right away
    /// from the job role and value.
    /// </summary>
    public void InitRaidEctype(EctypeType type, List<int> listCurBatters, int dkp,int bossSubHp, JobLocationType jobLocationType, int showValue)
    {
        _ectypeType = type;
        _dkp = dkp;
        _bossSubHp = bossSubHp;
        gameObject.SetActive(true);
        _listCurBatters = listCurBatters;
        SetArea(true);
        SetContribute(jobLocationType,showValue);
        InitSettment(type, true, 0, false);
    }

    /// <summary>
    /// Other players' results are matched to ListRaidPlayer by character id. The local player's own
    /// entry never finds a match, so it is skipped.
    /// </summary>
    public void InitRaidOtherDKP(List<SingleGuildBossFightResult> _listPlayerResult)
    {
        for (int i = 0; i < _listRiadHeros.Count; i++)
        {
            _listRiadHeros[i].SetActiveEx(false);
        }
        if (null != _listRiadHeros[0])
        {
            _listRiadHeros[0].transform.parent.SetActiveEx(true);
        }


        // count indexes the display slots and advances only for players that resolve to a hero and
        // a job, so failed lookups leave no gaps. Players beyond the number of slots are counted
        // but not shown.
        int count = 0;
        foreach (SingleGuildBossFightResult result in _listPlayerResult)
        {
            int dkp = 0;
            toUserPVPFightData player = null;
            for (int i = 0; i < CsharpSingleton<GuildData>.Instance.ListRaidPlayer.Count; i++)
            {
                if (result.user_id == PlayerData.Instance.RoleID)
                {
                    continue;
                }
                if (result.user_id == CsharpSingleton<GuildData>.Instance.ListRaidPlayer[i].charinfo.charid)
                {
                    dkp = (int)result.dkp;
                    player = CsharpSingleton<GuildData>.Instance.ListRaidPlayer[i];
                }
            }
            if (player == null)
            {
                continue;
            }
            CRaidPlayer crPlayer = new CRaidPlayer(player);
            CHero hero = crPlayer.CloneMasterEctype();
            if (hero == null)
            {
                continue;
            }
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(hero.Profession);
            if (job == null)
            {
                continue;
            }
            if ( count < _listRiadHeros.Count && count < _listRiadLabelDKP.Count &&
                    null != _listRiadHeros[count] && null != _listRiadLabelDKP[count])
            {
                _listRiadHeros[count].SetActiveEx(true);

                _listRiadHeros[count].SetHeadImageValue(job.Head);
                _listRiadHeros[count].SetStarsValue(job.Star);
                _listRiadHeros[count].SetLevelValue(hero.Level.ToString());
                _listRiadHeros[count].SetPowerValue((int)hero.Power);
                _listRiadHeros[count].SetNameValue(crPlayer.Name);
                _listRiadHeros[count].ShowTag(true, true, true);

                StartCoroutine(CsharpSingleton<UICommom>.Instance.TweeenNum(_listRiadLabelDKP[count], 0, dkp));
            }
            count++;
        }
    }

    /// <summary>
    /// Chooses the job title tip by role; magic and physical share one title. Any other role leaves
    /// both labels unchanged.
    /// </summary>
    private void SetContribute(JobLocationType jobLocatioinType, int showValue)
    {
        switch (jobLocatioinType)
        {
            case JobLocationType.Cure:
                {
                    //治疗师
                    m_LableBossSelfJob.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlemenGuildEctype1"));
                    m_LabelBossSelfContribute.SetTextEx(showValue.ToString());
                }
                break;
            case JobLocationType.Defend:
                {
                    m_LableBossSelfJob.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlemenGuildEctype2"));
                    m_LabelBossSelfContribute.SetTextEx(showValue.ToString());
                }
                break;
            case JobLocationType.Physical:
            case JobLocationType.Magic:
                {
                    m_LableBossSelfJob.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlemenGuildEctype3"));
                    m_LabelBossSelfContribute.SetTextEx(showValue.ToString());
                }
                break;
        }
    }

    /// <summary>
    /// The repeat button is hidden on every call, whatever the outcome.
    /// </summary>
    private void SetArea(bool Iswin)
    {
        _WinArea.SetActiveEx(Iswin);
        _LostArea.SetActiveEx(!Iswin);
        _RepeatGo.SetActiveEx(false);
    }

    /// <summary>
    /// A raid shows the boss panel with damage and DKP counting up. A guild fight shows progress as
    /// a percentage with a fill bar, plus damage and gold. A missing nest dungeon returns before
    /// base.Show3 runs.
    /// </summary>
    protected override void Show3()
    {
        BossEctype.SetActiveEx(false);
        NormalEctype.SetActiveEx(true);
        if (_ectypeType == EctypeType.Raid)
        {
            NormalEctype.SetActiveEx(false);
            BossEctype.SetActiveEx(true);
            StartCoroutine(CsharpSingleton<UICommom>.Instance.TweeenNum(m_BossTotalHurt, 0, _bossSubHp));
            StartCoroutine(CsharpSingleton<UICommom>.Instance.TweeenNum(m_LabelDPk, 0, _dkp));
        }
        else if (_ectypeType == EctypeType.Guild)
        {
            GuildNestEctype info = CsharpSingleton<GuildData>.Instance.GetNestEctype((int)_msg.ectype_id);
            if (info == null)
            {
                return;
            }
            float level = info.Progress;
            //显示贡献度
            int sumgold = CsharpSingleton<DataLoad>.Instance.enumValue("RaidGoldRatio1") + (int)((float)CsharpSingleton<DataLoad>.Instance.enumNumber("RaidGoldRatio2") * _msg.damage);


            // Gold is the flat RaidGoldRatio1 plus RaidGoldRatio2 times damage, truncated to int
            // and clamped to 0..1000000. Example: ratios 100 and 0.5 with damage 3000 give 100 +
            // 1500 = 1600.
            sumgold = Mathf.Clamp(sumgold, 0, 1000000);

            // The P format shows the fraction as a percentage, so a progress of 0.42 appears as
            // about 42%.
            _LableLevelProgress.SetTextEx(StringHelper.FormatEx("{0:P}", level));
            StartCoroutine(CsharpSingleton<UICommom>.Instance.TweeenNum(_LableNomalContriHurt, 0, (int)_msg.damage));
            StartCoroutine(CsharpSingleton<UICommom>.Instance.TweeenNum(_LabelHurtMoney, 0, sumgold));
            StartCoroutine(CsharpSingleton<UICommom>.Instance.TweenSpriteFillamount(_SpriteLevelProgress, 0, level, 1, null));
        }

        base.Show3();
    }

    /// <summary>
    /// For raids, ReturnGuildBoss is set before the exit handler is called.
    /// </summary>
    public void OnBtnReturn()
    {
        if (_ectypeType == EctypeType.Raid)
        {
            CsharpSingleton<GuildData>.Instance.ReturnGuildBoss = true;
        }

        if (DelegateExtitGuild != null)
        {
            DelegateExtitGuild(_iswin);
        }
    }

    public void OnBtnReapt()
    {
    }
}
