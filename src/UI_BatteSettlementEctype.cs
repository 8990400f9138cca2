/*
 * Shows the result panel for ectype and tower fights and handles its navigation buttons.
 * InitEctype and InitTower start the base settlement. They then fill either the win area with
 * drops and fighters or the lost area with improvement paths, and set which next and repeat
 * buttons appear. A win also queues achievement updates after a short delay, and normal or hard
 * fights schedule ShowPay. The buttons read the base fields _type and _iswin and
 * GlobalSet.EctypeId to move to the next stage or floor, replay, or leave. A replay request
 * finishes in OnFightRequestRes, which loads the ectype that comes back.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using clientmsg;




public class UI_BatteSettlementEctype : UI_BattleSettlement
{
    [SerializeField]
    private GameObject _WinArea;
    [SerializeField]
    private GameObject _LostArea;
    [SerializeField]
    private GameObject _RepeatGo;
    [SerializeField]
    private GameObject _NextGo;
    [SerializeField]
    private GameObject _FisrtThroughArea;//首次奖励领取界面
    [SerializeField]
    private GameObject m_LostRepeat;//失败重组按钮
    [SerializeField]
    private UI_BattleFailPathIcon _FailIconEquip;
    [SerializeField]
    private UI_BattleFailPathIcon _FailIconHero;
    [SerializeField]
    private GameObject _VIPSign;
    [SerializeField]
    private GameObject m_NormalMoney;
    [SerializeField]
    private GameObject m_TowerMoney;
    [SerializeField]
    private GameObject m_ReturnMainCity;
    [SerializeField]
    private GameObject m_ReturnShop;

    public UI_BattleSettlement.BoolHandler DelegateExitEctype;
    public UI_BattleSettlement.BoolHandler DelegateExtitTower;

    /// <summary>
    /// Set once a repeat request is sent, so further taps send nothing more.
    /// </summary>
    private bool _sending = false;
    void OnEnable()
    {
        MessageDispatcher.msgFightRequestRes += this.OnFightRequestRes;
    }
    void OnDisable()
    {
        MessageDispatcher.msgFightRequestRes -= this.OnFightRequestRes;
    }
    public void InitEctype(EctypeType ectype, bool IsWin, List<int> listCurBatters, msgFightEndRes msg)
    {
        _FightEndMsg = msg;
        m_TowerMoney.SetActiveEx(false);
        m_NormalMoney.SetActiveEx(true);

        // The base settlement starts before the win or loss branch fills its area.
        InitSettment(ectype, IsWin, (int)msg.rating, false);
        if (IsWin == true)
        {
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhandoushengli"));
            InitWin(listCurBatters, msg);
            StartCoroutine(SendAchievementMsg(0.8f));
            if (ectype == EctypeType.RandomBoss)
            {
                // After a random-boss win, the stored boss id is reset to int.MinValue.
                PlayerData.Instance.RandomBossID = int.MinValue;
            }
        }
        else
        {
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhandoushibai"));
            InitLostArea();
            if (ectype == EctypeType.RandomBoss)
            {
                // A lost random-boss fight hides the regroup-and-retry button.
                m_LostRepeat.SetActiveEx(false);
            }
        }
        // The next button is hidden for Activity and RandomBoss fights, and the repeat button
        // shows only for Normal ones. Example: a Hard fight shows next but not repeat.
        _NextGo.SetActiveEx(ectype != EctypeType.Activity);
        _RepeatGo.SetActiveEx(ectype == EctypeType.Normal);
        if (ectype == EctypeType.RandomBoss)
        {
            _NextGo.SetActiveEx(false);
        }
        if (ectype == EctypeType.Normal || ectype == EctypeType.Hard)
        {
            // Invoke finds ShowPay by name, so renaming that method breaks this call. It runs four
            // seconds later and checks the outcome at that time.
            Invoke("ShowPay", 4);
        }
    }
    public void InitTower(EctypeType ectype, bool IsWin, List<int> listCurBatters, msgTowerFightEndRes msg)
    {
        // -1 takes the place of the fight rating that InitEctype passes.
        InitSettment(ectype, IsWin, -1, false);
        if (IsWin == true)
        {
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhandoushengli"));
            InitTowerWin(listCurBatters, msg);
            StartCoroutine(SendAchievementMsg(0.8f));
        }
        else
        {
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhandoushibai"));
            InitLostArea();
        }
        // Next is hidden when TowerData's IsPlayerFloorFromFloor returns true for the current
        // floor.
        _NextGo.SetActiveEx(!CsharpSingleton<TowerData>.Instance.IsPlayerFloorFromFloor((int)CsharpSingleton<TowerData>.Instance.TowerCurFloor));
        _RepeatGo.SetActiveEx(ectype == EctypeType.Normal);
    }
    private void InitLostArea()
    {
        _WinArea.SetActiveEx(false);
        // Both rules must exist. If either is missing, the method returns with the win area hidden
        // and the lost area left as it was.
        BattleFailRule ruleHero = CsharpSingleton<BatteFallTool>.Instance.GetFailurePromoteWay(_type, FailRuleGroupType.Hero);
        if (ruleHero == null)
        {
            return;
        }
        BattleFailRule ruleEquip = CsharpSingleton<BatteFallTool>.Instance.GetFailurePromoteWay(_type, FailRuleGroupType.Equipe);
        if (ruleEquip == null)
        {
            return;
        }
        _FailIconEquip.Init(ruleHero);
        _FailIconHero.Init(ruleEquip);
        // When both icons resolve to the same rule type, the second is hidden so only one entry
        // shows.
        if (_FailIconEquip.RuleType == _FailIconHero.RuleType)
        {
            _FailIconHero.SetActiveEx(false);
        }
        _LostArea.SetActiveEx(true);
    }
    private void ShowPay()
    {
        if (_iswin == false)
        {
            return;
        }
        // Runs only after a win. When IsShowFirstPay accepts _starNum, extra-data key 77 is set to
        // "Mark" both on the server and in local player data.
        if (PlayerData.Instance.IsShowFirstPay(_starNum))
        {
            NetMsg.Instance.SendExtraData(77, "Mark", enumNewbieGuideTag.enumNewbieGuideTag_NONE);
            PlayerData.Instance.SetExtraData(77, "Mark");
        }
    }
    /// <summary>
    /// 胜利界面
    /// </summary>
    private void InitWinArea()
    {
        _WinArea.SetActiveEx(true);
        _LostArea.SetActiveEx(false);
    }
    private void InitWin(List<int> listCurBatters, msgFightEndRes msg)
    {
        // A null message returns before the win area is shown.
        if (msg == null)
        {
            return;
        }
        InitWinArea();
        _listCurBatters = listCurBatters;
        // Fighters and drops are kept in base fields for later display.
        _dropList = msg.drop;
    }

    private void InitTowerWin(List<int> listCurBatters, msgTowerFightEndRes msg)
    {
        if (msg == null)
        {
            return;
        }
        InitWinArea();
        _listCurBatters = listCurBatters;
        if (msg.tower_reward != null)
        {
            // First-kill drops get their own panel, which WaitFirstThroug opens five seconds
            // later.
            if (msg.tower_reward.frist_kill_drop != null && msg.tower_reward.frist_kill_drop.Count > 0)
            {
                StartCoroutine(WaitFirstThroug(5f, msg.tower_reward.frist_kill_drop));
            }
            _dropList = msg.tower_reward.drop;
        }
        VIP _vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (_vip == null)
        {
            return;
        }
        // The VIP tower gold ratio is in 1/10000 units, and the VIP sign shows only above 1.0:
        // 15000 (1.5) shows it and 10000 does not. A missing VIP entry returns before the money
        // icons switch, leaving the normal one shown.
        float perCent = _vip.TowerGoldRatio * 1.0f / 10000f;
        m_NormalMoney.SetActiveEx(false);
        m_TowerMoney.SetActiveEx(true);
        _VIPSign.SetActiveEx(perCent > 1f);
    }

    private IEnumerator WaitFirstThroug(float time, List<DropItemInfo> Ilist)
    {
        yield return new WaitForSeconds(time);
        _FisrtThroughArea.SetActiveEx(true);
        InitFirstThroughDrop(Ilist);
    }
    /// <summary>
    /// 返回按钮
    /// </summary>
    public void OnBtnReturn()
    {
        // The guide step ends first. Tower results then go to DelegateExtitTower and all others to
        // DelegateExitEctype, each with the outcome.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Battle", "Return");
        if (_type == EctypeType.Tower)
        {
            if (DelegateExtitTower != null)
            {
                DelegateExtitTower(_iswin);
            }
            return;
        }
        if (DelegateExitEctype != null)
        {
            DelegateExitEctype(_iswin);
        }
    }

    /// <summary>
    /// 下一关按钮
    /// </summary>
    public void OnBtnNextLevel()
    {
         CsharpSingleton<GuideAgent>.Instance.EndGuide("Battle", "Again");
        if (_type == EctypeType.Tower)
        {
            if (CsharpSingleton<TowerData>.Instance.VeryfyTowerFight() == false)
            {
                return;
            }
            // For towers, once the check passes, the next floor's ectype is looked up. If none is
            // found nothing happens; otherwise it becomes the global ectype and its map loads at
            // once.
            int? ectypeId = CsharpSingleton<TowerData>.Instance.GetTowerEctypeIdFromFloor((int)CsharpSingleton<TowerData>.Instance.TowerCurFloor + 1);
            if (ectypeId == null)
            {
                return;
            }
            CsharpSingleton<GlobalSet>.Instance.EctypeId = ectypeId.Value;
            SceneCommon.Instance.LoadEctype(CsharpSingleton<DataLoad>.Instance.GetEctypeMap(ectypeId.Value));
            return;
        }

        // Only Normal and Hard use stage lists; other non-tower types do nothing here.
        if (_type == EctypeType.Normal || _type == EctypeType.Hard)
        {
            List<Ectype> list = new List<Ectype>();
            if (_type == EctypeType.Normal)
                list = CsharpSingleton<DataLoad>.Instance.GetNormalEctypeSort();
            else if (_type == EctypeType.Hard)
                list = CsharpSingleton<DataLoad>.Instance.GetEliteEctypeSort();

            Ectype curEctype = CsharpSingleton<DataLoad>.Instance.GetEctype(CsharpSingleton<GlobalSet>.Instance.EctypeId);
            int curIndex = -1;//-1表示失败,该副本不存在副本组里
            // curIndex ends as the position after the current ectype, or -1 if that ectype is last
            // or absent. Example: with five stages, a current index of 2 gives 3, while a current
            // index of 4 gives -1 and a tip.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ectypeId == curEctype.ectypeId)
                {
                    curIndex = i + 1;
                    if (curIndex > list.Count - 1)
                        curIndex = -1;
                }
            }

            if (curIndex == -1)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementEctype1"), true, TipsType.None);
                return;
            }
            else if (curIndex < 0 || curIndex >= list.Count)
            {
                return;
            }

            Ectype temp = list[curIndex];
            // The global id moves to the next stage only when its chapter is open; a closed
            // chapter shows a tip with the level limit.
            if (PlayerData.Instance.IsChapterOpen(temp.ChapterID, _type))
                CsharpSingleton<GlobalSet>.Instance.EctypeId = list[curIndex].ectypeId;

            //判断章节是否已开
            if (PlayerData.Instance.IsChapterOpen(temp.ChapterID, _type) == false)
            {
                SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementEctype2"), temp.LevelLimit), true, TipsType.None);
                return;
            }

            if (temp == null)
            {
                return;
            }
            // Too few action points for the next stage's cost shows a tip and stops.
            if (PlayerData.Instance.Action < temp.ActionCost)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementEctype3"), true, TipsType.None);
                return;
            }

            // The next stage goes to the world map through GlobalSet.NextEctypeData instead of
            // starting here.
            NextEctypeDate ms = new NextEctypeDate(temp.ChapterID, temp.ectypeType, temp.ectypeId);
            CsharpSingleton<GlobalSet>.Instance.NextEctypeData = ms;
            SceneCommon.Instance.LoadScene("WorldMap");
        }
    }
    /// <summary>
    /// 重新挑战按钮
    /// </summary>
    public void OnBtnRepeatLevel()
    {
        // Non-tower replays check action points against the stage cost, then send one fight
        // request whose reply arrives through OnFightRequestRes. Tower replays reload the current
        // map directly.
        if (_type != EctypeType.Tower)
        {
            Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(CsharpSingleton<GlobalSet>.Instance.EctypeId);
            if (ectype == null)
            {
                return;
            }
            if (PlayerData.Instance.Action < ectype.ActionCost)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementEctype3"), true, TipsType.None);
                return;
            }

            if (_sending == true)
            {
                return;
            }
            _sending = true;
            NetMsg.Instance.SendFightRequest(CsharpSingleton<GlobalSet>.Instance.EctypeId);
        }
        else
        {
            SceneCommon.Instance.LoadEctype(CsharpSingleton<DataLoad>.Instance.GetEctypeMap(CsharpSingleton<GlobalSet>.Instance.EctypeId));
        }
    }
    /// <summary>
    /// 首次奖励按钮
    /// </summary>
    public void OnBtnFirstAwardClose()
    {
        _FisrtThroughArea.SetActiveEx(false);
    }
    public void OnFightRequestRes(msgFightRequestRes msg)
    {
        if (msg == null)
        {
            return;
        }
        CsharpSingleton<GlobalSet>.Instance.EctypeId = (int)msg.ectype_id;
        SceneCommon.Instance.LoadEctype(CsharpSingleton<DataLoad>.Instance.GetEctypeMap((int)msg.ectype_id));
    }

    public void ReturnMainCity()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Battle", "MainCity");
         SceneCommon.Instance.LoadMainCity();
    }

    public void OnBtnShop()
    {
        // Returns to the main city and opens the shop on its Secret type.
        SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Shop, enumShopType.enumShopType_Secret);
    }
    public void ShowShopBtn()
    {
        // Swaps the return-to-city button for the shop button.
        m_ReturnMainCity.SetActiveEx(false);
        m_ReturnShop.SetActiveEx(true);
    }
    IEnumerator SendAchievementMsg(float time)
    {
        yield return new WaitForSeconds(time);
        // Each pending Finish_Hero_Team_Ectype achievement is checked against the current ectype
        // only when exactly one role is left in listLeftRole. The four listed types are then
        // refreshed in every case.
        if (CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole.Count == 1)
        {

            List<Achievement> list = new List<Achievement>(CsharpSingleton<AchievementData>.Instance.GetNeedAchievementByType((int)EnumAchievement.Finish_Hero_Team_Ectype));
            if (!ListHelper.IsNullOrEmpty(list))
            {
                foreach (Achievement item in list)
                {
                    CsharpSingleton<AchievementData>.Instance.MasterPassEctype(CsharpSingleton<PSEctypeCommon>.Instance.ectypeId, item);

                }
            }
        }
        List<int> needElementTypeList = new List<int>();
        needElementTypeList.Add((int)EnumAchievement.ActionCost);
        needElementTypeList.Add((int)EnumAchievement.First_Pass_Ectype);
        needElementTypeList.Add((int)EnumAchievement.Solo_Hardship_Ectype);
        needElementTypeList.Add((int)EnumAchievement.Master_Pass_Ectype);
        CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(needElementTypeList);
    }
}
