/*
 * Fills a challenge-level detail panel for one level id. Init first hides both the team and the
 * solo widget groups, then looks up the level and its challenge evaluation. It then shows either
 * the solo group (star conditions and the best value against a count limit) or the team group
 * (team bonus, recommended heroes, damage or cure icon). Both branches then share the type-name
 * labels, the remaining daily attempts and the action cost. The id is kept in _ectypeId, so the
 * public helpers InitAction, InitTimes, InitTeamAdd and OnBtnRank read it and need Init to have
 * run first.
 */
using System;
using System.Collections.Generic;
using clientmsg;
using UnityEngine;


public class UI_ChallengeLevelLookUp : MonoBehaviour
{
    [SerializeField]
    UILabel _LabelStartDes1;
    [SerializeField]
    UILabel _LabelStartDes2;
    [SerializeField]
    UILabel _LabelStartDes3;

    [SerializeField]
    GameObject _stars1;
    [SerializeField]
    GameObject _stars2;
    [SerializeField]
    GameObject _stars3;
    [SerializeField]
    UILabel _LabelMaxValueTeam;

    [SerializeField]
    UILabel _LabelTeamAdd;
    [SerializeField]
    UILabel _LabelTeamAddDes;
    [SerializeField]
    UILabel _LabelMaxValueSolo;
    [SerializeField]
    UISprite _SpriteDamage;
    [SerializeField]
    UISprite _SpriteCure;
    [SerializeField]
    UILabel _LabelType1;
    [SerializeField]
    UILabel _LabelType2;
    [SerializeField]
    UILabel _LabelAp;

    [SerializeField]
    UILabel _LabelLeftTimes;
    [SerializeField]
    List<GameObject> _GameobjectTeamModel;
    [SerializeField]
    List<GameObject> _GameobjectSoloModel;

    [SerializeField]
    UI_ChallengeRank _ChallengeRank;

    [SerializeField]
    GameObject _ChallengeReconmendGo;

    [SerializeField]
    List<HeroHeadIcon> _listChallengeTeamsHeroHeads = new List<HeroHeadIcon>();

    /// <summary>
    /// Level id set by Init and read by every other method; it stays zero until Init runs.
    /// </summary>
    int _ectypeId;


    public void Init(int ectypeId)
    {
        // Stored before the null check, so later calls such as OnBtnRank still use this id even
        // when the level lookup fails.
        _ectypeId = ectypeId;
        Ectype ectype = DataLoad.Instance.GetEctype(ectypeId);
        if (ectype == null)
        {
            return;
        }

        int i = 0;
        for (i = 0; i < _GameobjectTeamModel.Count; i++)
        {
            _GameobjectTeamModel[i].SetActive(false);
        }

        int j = 0;
        for (j = 0; j < _GameobjectSoloModel.Count; j++)
        {
            _GameobjectSoloModel[j].SetActive(false);
        }
        

        // Hidden here and shown again only by InitChallengeRecomendHeros once a non-empty
        // recommendation list is found, which only the team path reaches.
        _ChallengeReconmendGo.SetActive(false);
        ChallengeEvaluate evaluate = DataLoad.Instance.GetChallengeEvaluate(ectypeId);
        // Without an evaluation, both groups stay hidden and the type, times and action labels are
        // not refreshed.
        if (evaluate == null)
        {
            return;
        }

        int star = PlayerData.Instance.GetLevelStars(ectypeId);
        // The evaluation's star percent is scaled by 10000, so dividing gives a fraction; for
        // example 1500 becomes 0.15.
        float starPercent = evaluate.GetStarPercentFromStars(star) * 1f / 10000f;
        // Divides the star bonus out of the stored value and rounds: a stored 2300 with a bonus of
        // 0.15 gives 2300 / 1.15 = 2000.
        int maxValue = Mathf.RoundToInt(PlayerData.Instance.GetChallengeValue(ectypeId) / (1 + starPercent));

        // A level that is neither solo nor team keeps both groups hidden but still gets the shared
        // labels below.
        if (ChallengeData.Instance.IsSoloType(_ectypeId))
        {
            for (i = 0; i < _GameobjectSoloModel.Count; i++)
            {
                _GameobjectSoloModel[i].SetActive(true);
            }
            InitStars();

            ChallengeEvaluate evaluateGrade = DataLoad.Instance.GetChallengeEvaluate(_ectypeId);
            if (evaluateGrade == null)
            {
                return;
            }

            // Shows the value against the evaluation's count limit, for example "2000/5000".
            _LabelMaxValueSolo.SetTextEx(maxValue.ToString() + "/" + evaluateGrade.countLimit.ToString());

        }
        else if (ChallengeData.Instance.IsTeamType(_ectypeId))
        {
            for (i = 0; i < _GameobjectTeamModel.Count; i++)
            {
                _GameobjectTeamModel[i].SetActive(true);
            }
            InitTeamAdd();
            _LabelMaxValueTeam.SetTextEx(maxValue.ToString());
            
            // Only TeamKill shows the damage icon and only TeamCure the cure icon; any other team
            // subtype hides both.
            _SpriteDamage.SetActiveEx(ectype.subType == EctypeSubType.TeamKill);
            _SpriteCure.SetActiveEx(ectype.subType == EctypeSubType.TeamCure);
        }
     

        InitTypeName(_LabelType1, ectype.subType);
        InitTypeName(_LabelType2, ectype.subType);

        InitTimes();
        InitAction();
    }

    /// <summary>
    /// Each subtype maps to one client tip key through separate ifs, so a subtype with no branch
    /// leaves the label's text unchanged.
    /// </summary>
    void InitTypeName(UILabel labeltype, EctypeSubType subType)
    {
        if (subType == EctypeSubType.None)
        {
            labeltype.SetTextEx(DataLoad.Instance.GetClientTips("UI_ChallengeAll1"));
        }

        if (subType == EctypeSubType.SoloCure)
        {
            labeltype.SetTextEx(DataLoad.Instance.GetClientTips("UI_ChallengeSoloCure1"));
        }

        if (subType == EctypeSubType.SoloDamage)
        {
            labeltype.SetTextEx(DataLoad.Instance.GetClientTips("UI_ChallengeSoloDamage1"));
        }
         
        if (subType == EctypeSubType.SoloDefend)
        {
            labeltype.SetTextEx(DataLoad.Instance.GetClientTips("UI_ChallengeSoloDefend1"));
        }

        if (subType == EctypeSubType.TeamCure)
        {
            labeltype.SetTextEx(DataLoad.Instance.GetClientTips("UI_ChallengeTeamCure1"));
        }
        
        if (subType == EctypeSubType.TeamKill)
        {
            labeltype.SetTextEx(DataLoad.Instance.GetClientTips("UI_ChallengeTeamKill1"));
        }
    }

    /// <summary>
    /// Fallback for a player with no level record. It lights the first N stars for N stored stars,
    /// capped at three, so 2 stars lights stars 1 and 2. The three descriptions then come from the
    /// evaluation's fixed texts.
    /// </summary>
    void InitDefaultStars()
    {
        int star = PlayerData.Instance.GetLevelStars(_ectypeId);

        // Parents are switched on before the stars are cleared, so any star switched on below can
        // appear.
        _stars1.transform.parent.SetActiveExReal(true);
        _stars2.transform.parent.SetActiveExReal(true);
        _stars3.transform.parent.SetActiveExReal(true);

        _stars1.SetActiveEx(false);
        _stars2.SetActiveEx(false);
        _stars3.SetActiveEx(false);

        if (star > 0)
        {
            _stars1.SetActiveExReal(true);
        }

        if (star > 1)
        {
            _stars2.SetActiveExReal(true);
        }

        if (star > 2)
        {
            _stars3.SetActiveExReal(true);
        }

        ChallengeEvaluate evaluate = DataLoad.Instance.GetChallengeEvaluate(_ectypeId);
        if (evaluate == null)
        {
            return;
        }

        _LabelStartDes1.SetTextEx(evaluate.text1);
        _LabelStartDes2.SetTextEx(evaluate.text2);
        _LabelStartDes3.SetTextEx(evaluate.text3);
    }

    /// <summary>
    /// Orders the star descriptions with met conditions first. The first pass gives each met
    /// condition the next slot and lights its star. The second pass fills the remaining slots with
    /// unmet conditions and leaves their stars off. For example, [A false, B true, C true] gives
    /// slot 1 = B lit, slot 2 = C lit, slot 3 = A unlit. Entries past the third advance the index
    /// but fill nothing.
    /// </summary>
    private void InitStars()
    {
        CLevelRecord record = PlayerData.Instance.m_HistoryRecord.GetLevelRecord(_ectypeId);
        if (record == null)
        {
            InitDefaultStars();
            return;
        }
        List<KeyValuePair<string, bool>> des = record.GetChallengeStarDes(_ectypeId);
        // A record without descriptions leaves the stars and labels as they were.
        if (des == null)
        {
            return;
        }
        _stars1.transform.parent.SetActiveExReal(true);
        _stars2.transform.parent.SetActiveExReal(true);
        _stars3.transform.parent.SetActiveExReal(true);


        _stars1.SetActiveEx(false);
        _stars2.SetActiveEx(false);
        _stars3.SetActiveEx(false);

        _LabelStartDes1.SetActiveEx(true);
        _LabelStartDes2.SetActiveEx(true);
        _LabelStartDes3.SetActiveEx(true);


        int index = 1;
        for (int i = 0; i < des.Count; i++)
        {
            var record1 = des[i];
            if (record1.Value)
            {
                if (index == 1)
                {
                    _stars1.SetActiveExReal(true);
                    _LabelStartDes1.SetTextEx(des[i].Key);
                }
                if (index == 2)
                {
                    _stars2.SetActiveExReal(true);
                    _LabelStartDes2.SetTextEx(des[i].Key);
                }
                if (index == 3)
                {
                    _stars3.SetActiveExReal(true);
                    _LabelStartDes3.SetTextEx(des[i].Key);
                }

                index++;
            }
        }

        // index carries on from the first loop, so unmet conditions only take the slots left after
        // the met ones.
        for (int i = 0; i < des.Count; i++)
        {
            var record1 = des[i];
            if (! record1.Value)
            {
                if (index == 1)
                {
                    _LabelStartDes1.SetTextEx(des[i].Key);
                }

                if (index == 2)
                {
                    _LabelStartDes2.SetTextEx(des[i].Key);
                }

                if (index == 3)
                {
                    _LabelStartDes3.SetTextEx(des[i].Key);
                }
                index++;
            }
        }
    }

    /// <summary>
    /// Shows the level's action cost in red when the player's Action is below it. A level that is
    /// neither solo nor team leaves the label untouched.
    /// </summary>
    public void InitAction()
    {
        Ectype ectype = DataLoad.Instance.GetEctype(_ectypeId);
        if (ectype == null)
        {
            return;
        }
        

        if (!ChallengeData.Instance.IsSoloType(_ectypeId) && !ChallengeData.Instance.IsTeamType(_ectypeId))
        {
            return;
        }
        _LabelAp.SetActiveEx(true);
        if (PlayerData.Instance.Action < ectype.ActionCost)
        {
            // NGUI colour markup: [ff0000] starts red and [-] ends it.
            _LabelAp.SetTextEx("[ff0000]" + ectype.ActionCost.ToString() + "[-]");
        }
        else
        {
            _LabelAp.SetTextEx(ectype.ActionCost.ToString());
        }
    }


    /// <summary>
    /// Remaining attempts are the subtype's daily pass limit minus today's passes. Both are counted
    /// per subtype, so levels of the same subtype share one count. A limit of 3 with 1 pass shows
    /// "2", and only exactly zero is shown in red.
    /// </summary>
    public void InitTimes()
    {
        Ectype ectype = DataLoad.Instance.GetEctype(_ectypeId);
        if (ectype == null)
        {
            return;
        }

        // Levels that are not of type Challenge return before the label is touched.
        if (ectype.ectypeType != EctypeType.Challenge)
        {
            return;
        }
        int passCount = ChallengeData.Instance.GetDailyPassCount(ectype.subType);
      

        int passLimit = ChallengeData.Instance.GetEctypeSubTypePassLimit(ectype.subType);
        int leftCount = passLimit - passCount;

        if (leftCount == 0)
        {
            _LabelLeftTimes.SetTextEx("[ff0000]" + leftCount.ToString() + "[-]");
        }
        else
        {
            _LabelLeftTimes.SetTextEx(leftCount.ToString());
        }

        _LabelLeftTimes.SetActiveEx(true);
    }



    public void InitTeamAdd()
    {
        Ectype ectype = DataLoad.Instance.GetEctype(_ectypeId);
        if (ectype == null)
        {
            return;
        }

        if (!ChallengeData.Instance.IsTeamType(_ectypeId))
        {
            return;
        }
        
        if (ectype.subType == EctypeSubType.TeamCure)
        {
            _LabelTeamAddDes.SetTextEx(DataLoad.Instance.GetClientTips("UI_ChallengeLevelLookUpTeamAddDesCure"));
        }
        else if (ectype.subType == EctypeSubType.TeamKill)
        {
            _LabelTeamAddDes.SetTextEx(DataLoad.Instance.GetClientTips("UI_ChallengeLevelLookUpTeamAddDesKill"));
        }

        float add = ChallengeData.Instance.GetTeamAdd(_ectypeId);
        // The bonus is also scaled by 10000 and formatted with {0:P}, so 2500 becomes 0.25 and
        // appears as 25 percent in the culture's percent format.
        _LabelTeamAdd.SetTextEx(StringHelper.FormatEx("{0:P}", add * 1f / 10000f));
       
        InitChallengeRecomendHeros();
    }

    /// <summary>
    /// All heads are hidden first, so slots from a previously shown level do not linger.
    /// Recommendation j fills head j, and any entry with no job, no head slot or a null head is
    /// skipped.
    /// </summary>
    void InitChallengeRecomendHeros()
    {
        int i = 0;
        for (i = 0; i < _listChallengeTeamsHeroHeads.Count; i++)
        {
            _listChallengeTeamsHeroHeads[i].SetActiveEx(false);
        }
        Ectype ectype = DataLoad.Instance.GetEctype(_ectypeId);
        if (ectype == null)
        {
            return;
        }

        List<int> recommendList = ChallengeData.Instance.GetReconmendList(_ectypeId);
        if (recommendList.IsNullOrEmpty())
        {
            return;
        }
        for (int j = 0; j < recommendList.Count; j++)
        {
            Job hero = DataLoad.Instance.GetFirstFromProIndex(recommendList[j]);
            if (hero == null)
            {
                continue;
            }
            if (j >= _listChallengeTeamsHeroHeads.Count)
            {
                continue;
            }
            if (null == _listChallengeTeamsHeroHeads[j])
            {
                continue;
            }
            _listChallengeTeamsHeroHeads[j].Init(hero.Profession);
            _listChallengeTeamsHeroHeads[j].SetGray(!ChallengeData.Instance.IsPvEcontainProIndex(hero.ProIndex)); //根据是否有该英雄置灰
            _listChallengeTeamsHeroHeads[j].SetActiveEx(true);
        }
        _ChallengeReconmendGo.SetActive(true);
    }

    /// <summary>
    /// The rank panel is shown and then loaded with the level's subtype, so the rankings are per
    /// subtype rather than per level id.
    /// </summary>
    public void OnBtnRank()
    {
        if (null != _ChallengeRank)
        {
            _ChallengeRank.SetActiveEx(true);
            Ectype ectype = DataLoad.Instance.GetEctype(_ectypeId);
            if (ectype == null)
            {
                return;
            }
            _ChallengeRank.Init(ectype.subType);
        }
    }
}
