/*
 * Shows the result panel for challenge fights, which are solo or team kinds as decided by
 * ChallengeData for the current EctypeId. Init stores the fight-end message and drops and starts
 * the base settlement. Show1 and Show3 override steps of the base sequence: Show1 sets the title
 * and tweens the point total, and Show3 fills the stars or win icons and then the awards. While
 * enabled, the panel listens for fight-request replies, so OnBtnRepeatLevel sends a request and
 * OnFightRequestRes loads the ectype that comes back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using clientmsg;

public class UI_BatteSettlementChallenge : UI_BattleSettlement
{
    [SerializeField] private UILabel _LabelValue;
    [SerializeField] private UILabel _LabelTypeDes;

    //额外加成描述
    [SerializeField] private UILabel _LableSoloAdditon;

    [SerializeField] private UILabel _LabelStartDes1;
    [SerializeField] private UILabel _LabelStartDes2;
    [SerializeField] private UILabel _LabelStartDes3;
    [SerializeField] private GameObject _stars1;
    [SerializeField] private GameObject _stars2;
    [SerializeField] private GameObject _stars3;
    [SerializeField] private UISprite _SpriteTitle;
    private const float SHOW = 0.3f;
    private const float DELAY = 0.3f;
    /// <summary>
    /// Called by OnBtnReturn with the stored outcome.
    /// </summary>
    public UI_BattleSettlement.BoolHandler DelegateExtitChallenge;

    /// <summary>
    /// 是否是单人任务
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is solo; otherwise, <c>false</c>.
    /// </value>
    public bool IsSolo
    {
        get
        {
            return CsharpSingleton<ChallengeData>.Instance.IsSoloType(EctypeId);
        }
    }

    public bool IsTeam
    {
        get
        {
            return CsharpSingleton<ChallengeData>.Instance.IsTeamType(EctypeId);
        }
    }
    /// <summary>
    /// The handler is registered only while the panel is enabled, and OnDisable removes it, so
    /// replies are handled only by an active panel.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgFightRequestRes += this.OnFightRequestRes;
    }
    void OnDisable()
    {
        MessageDispatcher.msgFightRequestRes -= this.OnFightRequestRes;
    }

    /// <summary>
    /// The message is kept in _FightEndMsg for InitStars(int), and msg.rating goes to the base as
    /// the third argument.
    /// </summary>
    public void Init(EctypeType ectypeType, bool IsWin, List<int> listCurBatters, msgFightEndRes msg)
    {
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhandoushengli"));
        _dropList = msg.drop;
        _FightEndMsg = msg;
        InitSettment(ectypeType, true, (int)msg.rating, false);
    }

    private void InitStars(int ectypeId)
    {
        if (_FightEndMsg == null)
        {
            return;
        }
        // Stars light cumulatively: a rating of 2 shows the first two, 0 shows none, and anything
        // above 3 still shows all three. Parents are switched on and every star is hidden first,
        // so no earlier state remains.
        int stars = (int)_FightEndMsg.rating;
        _stars1.transform.parent.SetActiveExReal(true);
        _stars2.transform.parent.SetActiveExReal(true);
        _stars3.transform.parent.SetActiveExReal(true);
        _stars1.SetActiveEx(false);
        _stars2.SetActiveEx(false);
        _stars3.SetActiveEx(false);
        if (stars > 0)
        {
            _stars1.SetActiveExReal(true);
        }
        if (stars > 1)
        {
            _stars2.SetActiveExReal(true);
        }
        if (stars > 2)
        {
            _stars3.SetActiveExReal(true);
        }
    }

    /// <summary>
    /// 依据副本类型初始化标题
    /// </summary>
    /// <param name="ectype"></param>
    private void InitEctypeTitle(Ectype ectype)
    {
        // The subtype checks are independent. The three solo kinds share one sprite and differ
        // only in description, the team kinds each get their own sprite, and any other subtype
        // leaves the title and description unchanged.
        if (ectype.subType == EctypeSubType.SoloCure)
        {
            _SpriteTitle.SetSpriteEx("zdjs", true);
            _LabelTypeDes.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementChallenge1"));
        }
        if (ectype.subType == EctypeSubType.SoloDamage)
        {
            _SpriteTitle.SetSpriteEx("zdjs", true);
            _LabelTypeDes.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementChallenge2"));
        }
        if (ectype.subType == EctypeSubType.SoloDefend)
        {
            _SpriteTitle.SetSpriteEx("zdjs", true);
            _LabelTypeDes.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementChallenge3"));
        }

        if (ectype.subType == EctypeSubType.TeamCure)
        {
            _SpriteTitle.SetSpriteEx("zljy2", true);
            _LabelTypeDes.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementChallenge4"));
        }
        if (ectype.subType == EctypeSubType.TeamKill)
        {
            _SpriteTitle.SetSpriteEx("sbys2", true);
            _LabelTypeDes.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementChallenge5"));
        }
    }

    protected override void Show1()
    {
        base.Show1();
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(EctypeId);
        // A missing ectype stops here, before the title, the bonus label or the points are set.
        if (ectype == null)
        {
            return;
        }
        _LableSoloAdditon.SetActiveEx(IsSolo);
        InitEctypeTitle(ectype);
        if (IsSolo)
        {
            ChallengeEvaluate evaluate = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(EctypeId);
            if (evaluate == null)
            {
                return;
            }
            // The bonus rate is read for the completed-star count in units of 1/10000: 1500
            // becomes 0.15 and shows as a percentage with a plus sign. The label stays hidden when
            // no star is completed.
            int completeStarNum = CsharpSingleton<ChallengeData>.Instance.GetCompleteStarsNum();
            float perCent = evaluate.GetStarPercentFromStars(completeStarNum) * 1.0f / 10000f;
            _LableSoloAdditon.SetTextEx("+" + StringHelper.FormatEx("{0:P}", perCent));
            _LableSoloAdditon.SetActiveEx(completeStarNum > 0);
            // ChallengePoints already includes the bonus, so the bonus is divided back out.
            // Example: 1150 points at 0.15 gives a base of 1000 and a bonus of 150, which go to
            // the tween as separate values.
            int value = Mathf.RoundToInt(CsharpSingleton<ChallengeData>.Instance.ChallengePoints / (1 + perCent));
            SceneCommon.Instance.StartCoroutine(CsharpSingleton<UICommom>.Instance.TweeenNum(_LabelValue, 0, value, Mathf.RoundToInt(value * perCent)));

        }
        if (IsTeam)
        {
            // Team fights tween the full points with no bonus part.
            SceneCommon.Instance.StartCoroutine(CsharpSingleton<UICommom>.Instance.TweeenNum(_LabelValue, 0, CsharpSingleton<ChallengeData>.Instance.ChallengePoints, 0));
        }
    }

    private void InitStars()
    {
        // Pairs of star description and completed flag for the global current ectype.
        List<KeyValuePair<string, bool>> tempList = CsharpSingleton<ChallengeData>.Instance.GetStars(CsharpSingleton<GlobalSet>.Instance.EctypeId);

        _stars1.transform.parent.SetActiveExReal(true);
        _stars2.transform.parent.SetActiveExReal(true);
        _stars3.transform.parent.SetActiveExReal(true);
        _stars1.SetActiveEx(false);
        _stars2.SetActiveEx(false);
        _stars3.SetActiveEx(false);
        _LabelStartDes1.SetActiveEx(true);
        _LabelStartDes2.SetActiveEx(true);
        _LabelStartDes3.SetActiveEx(true);
        //先找出已完成的
        int finishNum = 1;
        for (int i = 0; i < tempList.Count; i++)
        {
            KeyValuePair<string, bool> pair = tempList[i];
            if (pair.Value == true)
            {
                if (finishNum == 1)
                {
                    _stars1.SetActiveExReal(true);
                    _LabelStartDes1.SetTextEx(tempList[i].Key);
                }
                if (finishNum == 2)
                {
                    _stars2.SetActiveExReal(true);
                    _LabelStartDes2.SetTextEx(tempList[i].Key);
                }
                if (finishNum == 3)
                {
                    _stars3.SetActiveExReal(true);
                    _LabelStartDes3.SetTextEx(tempList[i].Key);
                }
                finishNum++;
            }
        }
        //再找出未完成的
        for (int i = 0; i < tempList.Count; i++)
        {
            KeyValuePair<string, bool> pair = tempList[i];
            if (pair.Value == false)
            {
                if (finishNum == 1)
                {
                    _LabelStartDes1.SetTextEx(tempList[i].Key);
                }
                if (finishNum == 2)
                {
                    _LabelStartDes2.SetTextEx(tempList[i].Key);
                }
                if (finishNum == 3)
                {
                    _LabelStartDes3.SetTextEx(tempList[i].Key);
                }
                finishNum++;
            }
        }
    }
    /// <summary>
    /// Types the content into the label one character at a time after delaytime, with duration
    /// spread evenly: 1.2 seconds over four characters adds one every 0.3 seconds. A null label or
    /// blank content ends it before any wait.
    /// </summary>
    IEnumerator IShowText(UILabel label, string content, float duration, float delaytime)
    {
        if (null == label)
        {
            yield break;
        }
        if (StringHelper.IsNullOrBlank(content))
        {
            yield break;
        }
        yield return new WaitForSeconds(delaytime);
        label.text = string.Empty;
        label.SetActiveEx(true);
        string showContent = string.Empty;
        int textNum = content.Length;
        float delay = duration / textNum;
        for (int i = 0; i < textNum; i++)
        {
            yield return new WaitForSeconds(delay);
            showContent += content[i];
            label.text = showContent;
        }
    }

    protected override void Show3()
    {
        base.Show3();
        if (IsSolo)
        {
            // Solo fights show the star conditions, team fights the win icons for _listCurBatters,
            // and awards are filled for both.
            InitStars();
        }
        if (IsTeam)
        {
            InitWinIcon(_listCurBatters);
        }
        InitAwards();
    }
    public void OnFightRequestRes(msgFightRequestRes msg)
    {
        if (msg == null)
        {
            return;
        }
        // The reply's ectype becomes the global current one before its map loads.
        CsharpSingleton<GlobalSet>.Instance.EctypeId = (int)msg.ectype_id;
        SceneCommon.Instance.LoadEctype(CsharpSingleton<DataLoad>.Instance.GetEctypeMap((int)msg.ectype_id));
    }
    public void OnBtnReturn()
    {
        if (DelegateExtitChallenge != null)
        {
            DelegateExtitChallenge(_iswin);
        }
    }

    public void OnBtnRepeatLevel()
    {
        // The request is sent only if ChallengeData accepts the fight, and the reply arrives
        // through OnFightRequestRes.
        if (CsharpSingleton<ChallengeData>.Instance.VeryFyChallengeFight(EctypeId) == false)
        {
            return;
        }
        NetMsg.Instance.SendFightRequest(EctypeId);
    }
}
