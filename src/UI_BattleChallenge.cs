/*
 * Drives the battle challenge HUD: in solo mode it shows the earned-star count, item and skill
 * buttons bound to the battler, and a scoreboard; in team mode it shows only the scoreboard and
 * the challenge-type text. InitSolo or InitTeam sets the panel up, then Update, on unpaused
 * frames, moves the shown score toward the ChallengePoints held by the ChallengeData singleton.
 * For a solo role, Update also refreshes the stars and ends icon interaction when HP reaches zero.
 * Button taps come back through delegates assigned on each icon and drive the role's skills. The
 * star-condition panel pauses the game while open and resumes it on close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UI_BattleChallenge : PauseObject
{
    /// <summary>
    /// _starsBtn1 to _starsBtn3 are the marks on the stars button, lit in order by UpdateBtnStars
    /// from the completed-star count; _stars1 to _stars3 further down are the marks inside the
    /// condition panel, filled by InitStars.
    /// </summary>
    [SerializeField]
    private GameObject _starsBtn1;
    [SerializeField]
    private GameObject _starsBtn2;
    [SerializeField]
    private GameObject _starsBtn3;

    /// <summary>
    /// Star-condition panel, shown by OnBtnStarCondition and hidden by OnBtnCloseStarCondition.
    /// </summary>
    [SerializeField]
    private GameObject _starsCondition;

    /// <summary>
    /// Condition texts, paired by slot with _stars1 to _stars3.
    /// </summary>
    [SerializeField]
    private UILabel _LabelStartDes1;
    [SerializeField]
    private UILabel _LabelStartDes2;
    [SerializeField]
    private UILabel _LabelStartDes3;

    [SerializeField]
    private GameObject _stars1;
    [SerializeField]
    private GameObject _stars2;
    [SerializeField]
    private GameObject _stars3;

    [SerializeField]
    UI_BattleChllengeSkillAoyi _SkillAoyiIcon;

    [SerializeField]
    UILabel _LabelCurValue;

    [SerializeField]
    UILabel _LabelTypeDes;

    /// <summary>
    /// InitBattleSkills needs at least three entries: slots 0 to 2 hold the job's first, second and
    /// third talent skills.
    /// </summary>
    [SerializeField]
    List<UI_BattleChallengeSkillNormal> _ListSkillsIcons = new List<UI_BattleChallengeSkillNormal>();

    /// <summary>
    /// One icon per configured item entry; icons beyond the configured count stay hidden.
    /// </summary>
    [SerializeField]
    List<UI_BattleChallengeItemIcon> _ListItemIcons = new List<UI_BattleChallengeItemIcon>();

    [SerializeField]
    GameObject _GameObjectSkillsGo;

    [SerializeField]
    GameObject _GameObjectBtnStarsGo;

    [SerializeField]
    GameObject _GameObjectItemsGo;

    /// <summary>
    /// Set only by InitSolo and null in team mode, so Update then stops after the scoreboard, and
    /// item and skill taps do nothing.
    /// </summary>
    private PSBattleRole _role = null;

    /// <summary>
    /// Score currently drawn on the scoreboard; it moves toward ChallengePoints a step each
    /// unpaused frame instead of jumping.
    /// </summary>
    private int _ShowValue = 0;

    //solo
    public void InitSolo(PSBattleRole battler, bool IsChangeJob = false)
    {
        // The role is stored before the icons are built so that tap handlers and the HP check in
        // Update can reach it.
        _role = battler;

        UpdateBtnStars(CsharpSingleton<ChallengeData>.Instance.GetCompleteStarsNum());

        InitBattleItems(IsChangeJob);

        InitBattleSkills(battler, IsChangeJob);

        InitValueTypeDes();
    }
    //team
    public void InitTeam()
    {
        _GameObjectSkillsGo.SetActiveEx(false);
        _GameObjectBtnStarsGo.SetActiveEx(false);
        _GameObjectItemsGo.SetActiveEx(false);

        InitValueTypeDes();
    }

    /// <summary>
    /// Parents are forced active, all three marks are hidden, then the first num marks are lit: 2
    /// lights marks 1 and 2, 0 or a negative lights none, and anything above 3 lights all three.
    /// The stars group is shown at the end.
    /// </summary>
    private void UpdateBtnStars(int num = 0)
    {
        var curStars = num;

        _starsBtn1.transform.parent.SetActiveExReal(true);
        _starsBtn2.transform.parent.SetActiveExReal(true);
        _starsBtn3.transform.parent.SetActiveExReal(true);

        _starsBtn1.SetActiveEx(false);
        _starsBtn2.SetActiveEx(false);
        _starsBtn3.SetActiveEx(false);
        if (curStars > 0)
        {
            _starsBtn1.SetActiveExReal(true);
        }
        if (curStars > 1)
        {
            _starsBtn2.SetActiveExReal(true);
        }
        if (curStars > 2)
        {
            _starsBtn3.SetActiveExReal(true);
        }

        _GameObjectBtnStarsGo.SetActiveEx(true);
    }

    /// <summary>
    /// The item list comes from the ItemNumber text entry, split by StringHelper.GetTwoArray into
    /// key/value pairs, and each pair goes to one icon's Init with the can-use flag. With 5 pairs
    /// and 4 icons the fifth pair is skipped; with 2 pairs, icons 3 and 4 stay hidden from the
    /// reset loop.
    /// </summary>
    private void InitBattleItems(bool IsCanUseInit = false)
    {
        //reset
        for (int i = 0; i < _ListItemIcons.Count; ++i)
        {
            _ListItemIcons[i].SetActiveEx(false);
        }

        var itemnumbers = StringHelper.GetTwoArray(CsharpSingleton<DataLoad>.Instance.enumText("ItemNumber"));

        for (int i = 0; i < itemnumbers.Count; ++i)
        {
            if (i < _ListItemIcons.Count)
            {
                _ListItemIcons[i].Init(itemnumbers[i].Key, itemnumbers[i].Value, IsCanUseInit);

                _ListItemIcons[i].SetActiveEx(true);

                // Plain assignment replaces any earlier handler, so initialising again does not
                // register the tap twice.
                _ListItemIcons[i].DelegateClick = OnBtnChallengeItem;
            }
        }

        _GameObjectItemsGo.SetActiveEx(true);
    }

    /// <summary>
    /// Fills the three condition labels straight from the ectype's evaluate texts and leaves them
    /// untouched when no evaluate data exists.
    /// </summary>
    private void InitStartDes(int ectypeId)
    {
        var data = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(ectypeId);
        if (data == null)
        {
            return;
        }

        _LabelStartDes1.SetTextEx(data.text1);
        _LabelStartDes2.SetTextEx(data.text2);
        _LabelStartDes3.SetTextEx(data.text3);
    }

    /// <summary>
    /// Lays out conditions in two passes over the same list: met ones first, each lighting the next
    /// star, then unmet ones into the remaining label slots. For [(A,false),(B,true),(C,false)],
    /// slot 1 gets B with its star lit, and slots 2 and 3 get A and C unlit. Entries past the third
    /// are not drawn; with fewer than three entries, the leftover labels keep their earlier text.
    /// </summary>
    private void InitStars()
    {
        var starInfos = CsharpSingleton<ChallengeData>.Instance.GetStars(CsharpSingleton<GlobalSet>.Instance.EctypeId);

        _stars1.transform.parent.SetActiveExReal(true);
        _stars2.transform.parent.SetActiveExReal(true);
        _stars3.transform.parent.SetActiveExReal(true);

        _stars1.SetActiveEx(false);
        _stars2.SetActiveEx(false);
        _stars3.SetActiveEx(false);

        _LabelStartDes1.SetActiveEx(true);
        _LabelStartDes2.SetActiveEx(true);
        _LabelStartDes3.SetActiveEx(true);

        int StarCount = 1;//用来判定星星干哪儿去
        for (int i = 0; i < starInfos.Count; i++)
        {
            if (starInfos[i].Value)
            {
                if (StarCount == 1)
                {
                    _stars1.SetActiveExReal(true);
                    _LabelStartDes1.SetTextEx(starInfos[i].Key);
                }//第一颗星
                if (StarCount == 2)
                {
                    _stars2.SetActiveExReal(true);
                    _LabelStartDes2.SetTextEx(starInfos[i].Key);
                }//第二颗星
                if (StarCount == 3)
                {
                    _stars3.SetActiveExReal(true);
                    _LabelStartDes3.SetTextEx(starInfos[i].Key);
                }//第三颗星
                StarCount++;
            }
        }
        // StarCount carries over from the first loop, which is what places unmet conditions after
        // the met ones.
        for (int i = 0; i < starInfos.Count; i++)
        {
            if (!starInfos[i].Value)
            {
                if (StarCount == 1)
                {
                    _LabelStartDes1.SetTextEx(starInfos[i].Key);
                }//第一颗星
                if (StarCount == 2)
                {
                    _LabelStartDes2.SetTextEx(starInfos[i].Key);
                }//第二颗星
                if (StarCount == 3)
                {
                    _LabelStartDes3.SetTextEx(starInfos[i].Key);
                }//第三颗星
                StarCount++;
            }
        }
    }

    /// <summary>
    /// Picks the challenge-type text by the current ectype's subtype; a subtype outside these five
    /// leaves the label as it was.
    /// </summary>
    private void InitValueTypeDes()
    {
        var ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(CsharpSingleton<GlobalSet>.Instance.EctypeId);
        if (ectype == null)
        {
            return;
        }

        if (ectype.subType == EctypeSubType.SoloCure)
        {
            _LabelTypeDes.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteChallenge1"));
        }
        if (ectype.subType == EctypeSubType.SoloDamage)
        {
            _LabelTypeDes.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteChallenge2"));
        }
        if (ectype.subType == EctypeSubType.SoloDefend)
        {
            _LabelTypeDes.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteChallenge3"));
        }
        if (ectype.subType == EctypeSubType.TeamCure)
        {
            _LabelTypeDes.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteChallenge4"));
        }
        if (ectype.subType == EctypeSubType.TeamKill)
        {
            _LabelTypeDes.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteChallenge5"));
        }
    }

    /// <summary>
    /// Hides the list icons, then matches every skill the battler owns against the job's ultra
    /// skill and three talent ids, building the matching icon with that skill's level. The ultra
    /// icon is not part of the reset. Returns early, with the skills group left as it was, if the
    /// job is missing or fewer than three list icons exist.
    /// </summary>
    private void InitBattleSkills(PSBattleRole battler, bool IsChangeJob = false)
    {
        //reset
        for (int i = 0; i < _ListSkillsIcons.Count; ++i)
        {
            _ListSkillsIcons[i].SetActiveEx(false);
        }

        var job = CsharpSingleton<DataLoad>.Instance.GetJob(battler.fightInfo.jobId);
        if (job == null)
        {
            return;
        }

        if (_ListSkillsIcons.Count < 3)
        {
            return;
        }

        foreach (KeyValuePair<int, PSBattleRole.SkillInfo> skill in battler.dicAllSkillInfo)
        {
            if (job.UltraSkill == skill.Value.id)
            {
                // continue also skips the talent checks below for this skill, not just the ultra
                // branch.
                if (null == _SkillAoyiIcon)
                {
                    continue;
                }

                // The ultra icon gets a cooldown of 0, while talents pass their configured
                // cooldown divided by 1000, so 1500 becomes 1.5.
                _SkillAoyiIcon.Init(battler, job.UltraSkill, skill.Value.level, 0, IsChangeJob);
                _SkillAoyiIcon.SetActiveEx(true);
                _SkillAoyiIcon.DelegateClick = OnBtnSkill;
            }

            if (job.TalentID1 == skill.Value.id)
            {
                if (null == _ListSkillsIcons[0])
                {
                    continue;
                }

                _ListSkillsIcons[0].Init(battler, job.TalentID1, skill.Value.level, job.TalentSkillCd1 / 1000.0f, IsChangeJob);
                _ListSkillsIcons[0].SetActiveEx(true);
                _ListSkillsIcons[0].DelegateClick = OnBtnSkill;
            }

            if (job.TalentID2 == skill.Value.id)
            {
                if (null == _ListSkillsIcons[1])
                {
                    continue;
                }

                _ListSkillsIcons[1].Init(battler, job.TalentID2, skill.Value.level, job.TalentSkillCd2 / 1000.0f, IsChangeJob);
                _ListSkillsIcons[1].SetActiveEx(true);
                _ListSkillsIcons[1].DelegateClick = OnBtnSkill;
            }

            if (job.TalentID3 == skill.Value.id)
            {
                if (null == _ListSkillsIcons[2])
                {
                    continue;
                }

                _ListSkillsIcons[2].Init(battler, job.TalentID3, skill.Value.level, job.TalentSkillCd3 / 1000.0f, IsChangeJob);
                _ListSkillsIcons[2].SetActiveEx(true);
                _ListSkillsIcons[2].DelegateClick = OnBtnSkill;
            }
        }

        _GameObjectSkillsGo.SetActiveEx(true);
    }

    void Start()
    {
        // The scoreboard counts up from zero each time the component starts.
        _ShowValue = 0;
    }

    protected override void Update()
    {
        // base.Update is called on every frame, paused or not; everything below is skipped while
        // _isPaused is true.
        base.Update();

        if (_isPaused == true)
        {
            return;
        }

        //刷新记分板
        var data = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(CsharpSingleton<GlobalSet>.Instance.EctypeId);
        if (data == null)
        {
            return;
        }

        //更新_ShowValue值
        var speed = Mathf.Clamp(100.0f / CsharpSingleton<ChallengeData>.Instance.ChallengePoints, 4 * Time.unscaledDeltaTime, 1.0f);//设置最小差异 4

        // Each frame the value is rounded away from the current one, so the shown value creeps
        // toward the target and reaches it.
        var lerpValue = Mathf.Lerp(_ShowValue, CsharpSingleton<ChallengeData>.Instance.ChallengePoints, speed);
        // With ChallengePoints at 1000 and a 0.016 s frame, speed is clamp(0.1, 0.064, 1) = 0.1,
        // so the shown value goes 0, 100, 190, 271 and so on. A target of 0 makes the division
        // infinite, and the clamp turns that into 1, jumping straight to it.
        _ShowValue = lerpValue >= _ShowValue ? Mathf.CeilToInt(lerpValue) : Mathf.FloorToInt(lerpValue);

        // A limit of 100000000 or more counts as no target, so only the current score is shown;
        // otherwise the text reads current/limit, such as 120/500.
        if (data.countLimit >= 100000000)//记分板不用现实Target Value
        {
            _LabelCurValue.SetTextEx(ProcessNums(_ShowValue.ToString(), "left"));
        }
        else
        {
            _LabelCurValue.SetTextEx(ProcessNums(_ShowValue.ToString() + "/" + data.countLimit.ToString(), "left"));
        }

        //检查角色HP是否为0
        if (null == _role)
        {
            return;
        }

        // This check runs on every unpaused frame while HP is at or below zero, so each icon's
        // Epilogue is called once per such frame.
        var hpRatio = _role.curHpRatio;
        if (hpRatio <= 0.0f)
        {
            Epilogue();
        }

        // The button stars are re-read every frame, so they follow ChallengeData without waiting
        // for OnCompleteChallengeCondition.
        UpdateBtnStars(CsharpSingleton<ChallengeData>.Instance.GetCompleteStarsNum());

    }

    /// <summary>
    /// Fires the item's skill on the role and counts the use in DicExpendItem, starting an item's
    /// count at 1 on its first use. Nothing happens in team mode, where _role is null.
    /// </summary>
    private void OnBtnChallengeItem(UI_BattleChallengeItemIcon icon)
    {
        if (null == icon)
        {
            return;
        }

        if (null != _role)
        {
            _role.ForceUseSkill(icon.SkillId);

            if (CsharpSingleton<ChallengeData>.Instance.DicExpendItem.ContainsKey(icon.ItemId) == true)
            {
                CsharpSingleton<ChallengeData>.Instance.DicExpendItem[icon.ItemId]++;
            }
            else
            {
                CsharpSingleton<ChallengeData>.Instance.DicExpendItem[icon.ItemId] = 1;
            }
        }
    }

    /// <summary>
    /// Ultra skills are not cast directly: the scene's PSEctypeControl is found and told to enter
    /// ultra drawing for the left leader. Other skills are forced on the role, and skill ids with
    /// no data are ignored.
    /// </summary>
    private void OnBtnSkill(UI_BattleChallengeSkill Icon)
    {
        if (null == Icon)
        {
            return;
        }

        if (null != _role)
        {
            var skill = CsharpSingleton<DataLoad>.Instance.GetSkill(Icon.SkillId);
            if (skill == null)
            {
                return;
            }

            //如果是必杀技直接使用
            if (skill.attackType == AttackType.Ultra)
            {
                var boCtrl = FindObjectOfType<PSEctypeControl>();
                if (null != boCtrl)
                {
                    boCtrl.EnterUltraDrawing(CsharpSingleton<PSEctypeCommon>.Instance.GetLeftLeaderIndex());
                }
            }
            else
            {
                _role.ForceUseSkill(Icon.SkillId);
            }
        }
    }

    /// <summary>
    /// Redraws the button stars from ChallengeData's completed-star count rather than from the
    /// Stars argument.
    /// </summary>
    public void OnCompleteChallengeCondition(int Stars)
    {
        UpdateBtnStars(CsharpSingleton<ChallengeData>.Instance.GetCompleteStarsNum());
    }

    public void OnMasterDisableAoyi()
    {
        if (null == _SkillAoyiIcon)
        {
            return;
        }

        _SkillAoyiIcon.DisableAoyi();
    }

    public void OnMasterEnableAoyi()
    {
        if (null == _SkillAoyiIcon)
        {
            return;
        }

        _SkillAoyiIcon.EnableAoyi();
    }

    /// <summary>
    /// Calls every list icon, hidden or not, plus the ultra icon, so all taps stop; EnableChallenge
    /// reverses this in the same order.
    /// </summary>
    public void DisableChallenge()
    {
        for (int i = 0; i < _ListItemIcons.Count; i++)
        {
            _ListItemIcons[i].DisableItemClick();
        }

        for (int i = 0; i < _ListSkillsIcons.Count; i++)
        {
            _ListSkillsIcons[i].DisableChallengeSkill();
        }

        _SkillAoyiIcon.DisableChallengeSkill();
    }

    public void EnableChallenge()
    {
        for (int i = 0; i < _ListItemIcons.Count; i++)
        {
            _ListItemIcons[i].EnableItemClick();
        }

        for (int i = 0; i < _ListSkillsIcons.Count; i++)
        {
            _ListSkillsIcons[i].EnableChallengeSkill();
        }

        _SkillAoyiIcon.EnableChallengeSkill();
    }

    /// <summary>
    /// The panel is shown and filled before the game pauses; OnBtnCloseStarCondition must follow to
    /// resume it.
    /// </summary>
    public void OnBtnStarCondition()
    {
        _starsCondition.SetActiveEx(true);

        InitStars();

        PauseController.PauseGame();
    }

    public void OnBtnCloseStarCondition()
    {
        _starsCondition.SetActiveEx(false);

        PauseController.ResumeGame();
    }

    /// <summary>
    /// Passes the end of the fight to every item, talent and ultra icon; Update triggers it once
    /// the role's HP ratio reaches zero.
    /// </summary>
    private void Epilogue()
    {
        for (int i = 0; i < _ListItemIcons.Count; i++)
        {
            _ListItemIcons[i].Epilogue();
        }

        for (int i = 0; i < _ListSkillsIcons.Count; i++)
        {
            _ListSkillsIcons[i].Epilogue();
        }

        _SkillAoyiIcon.Epilogue();
    }

    /// <summary>
    /// Puts Add in front of every character: ProcessNums("12/50", "left") gives
    /// "left1left2left/left5left0", and an empty text gives an empty string.
    /// </summary>
    string ProcessNums(string text, string Add)
    {
        string result = String.Empty;
        for (int i = 0; i < text.Length; i++)
        {
            result += (Add + text[i].ToString());
        }
        return result;
    }
}
