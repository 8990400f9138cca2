/*
 * Runs the arena screen: the player's own panel, up to three rival slots, and the challenge,
 * revenge, cooldown-reset and side-panel buttons. OnEnable attaches 20 handlers to network,
 * player-data, arena-data and child-panel events, asks the server for a fresh rival list and draws
 * the self panel and formation icons; OnDisable detaches the same 20. Rival slots are filled only
 * when ArenaData raises DelegateRefresh, which leads to InitRivals. Each slot gets a spawned
 * model, labels and a delayed speech bubble. Most data-change callbacks simply rebuild the self
 * panel and/or the formation icons. Challenges and revenges check the daily fight count against
 * ArenaNumMax and show a paid confirmation once that limit is reached.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using clientmsg;

public class UI_ArenaRoot : MonoBehaviour
{
    /// <summary>
    /// Set by OnRevenge together with revengeName, so the target survives until OnBuyRevengeNum
    /// runs after the player confirms the purchase.
    /// </summary>
    private int revengeRoleId;
    private string revengeName = string.Empty;

    #region 对战UI

    [SerializeField]
    private HeroNode m_Hero1;

    [SerializeField]
    private HeroNode m_Hero2;

    [SerializeField]
    private HeroNode m_Hero3;
    #endregion

    [SerializeField]
    private UILabel m_LabelRanking;

    [SerializeField]
    private UILabel m_LabelFighting;

    [SerializeField]
    private GameObject m_FightCDArea;

    [SerializeField]
    private GameObject m_RefashRivalsArea;

    [SerializeField]
    private UILabel m_LabelNum;

    [SerializeField]
    private UILabel m_LabelTime;

    [SerializeField]
    private UILabel m_LabelCost;

    [SerializeField]
    private UILabel m_LabelHoner;

    [SerializeField]
    private UILabel m_LabelDiamond;

    [SerializeField]
    private GameObject m_ButtonArray;

    /// <summary>
    /// Rival models keyed by slot number 1 to 3, as passed from InitRivals. LoadRivalAvtar destroys
    /// the model already in a slot before storing the new one, so each slot holds at most one
    /// spawned model.
    /// </summary>
    private Dictionary<int, GameObject> _dicPVPAvtar = new Dictionary<int, GameObject>();

    /// <summary>
    /// InitBattlers indexes this list from 0 to 4 in both of its branches, so it must hold at least
    /// five entries.
    /// </summary>
    [SerializeField]
    private List<HeroHeadIcon> _HerosIcon=new List<HeroHeadIcon>();

    [SerializeField]
    private UI_ArenaRecord _arenaRecord;

    [SerializeField]
    private UI_ArenaRank _arenaRank;

    [SerializeField]
    private UI_ArenaLookup _arenaLookup;

    [SerializeField]
    private UI_ArenaRule _Ruletip;

    [SerializeField]
    private UI_ArenaNextAwardTip _RuleNextAwardTip;

    #region 动画
    [SerializeField]
    private List<TweenPosition> m_lstTween;
    #endregion

    [SerializeField]
    private GameObject m_RecondTip;

    #region 技能tip

    [SerializeField]
    private UITexture m_TextureBG;
    #endregion

    [SerializeField]
    private GameObject m_FormationCharacterCamera;

    /// <summary>
    /// Markers shown only for formation entries whose HeroIndex is negative; InitBattlers hides all
    /// of them before deciding which to show.
    /// </summary>
    [SerializeField]
    private List<UISprite> m_lstZhuIcon = new List<UISprite>(); 

    [SerializeField]
    private UI_LookFormationEquip m_LookFormationEquip;

    [SerializeField]
    private UI_EquipeSet m_EquipSet;

    /// <summary>
    /// Revenge sets this to true and OnEnable clears it; Challenge and Revenge return early while
    /// it is true.
    /// </summary>
    private bool _msgSending = false;
    /// <summary>
    /// Handlers are attached before SendMsg_RefreshArenaPlayers, so the reply, which arrives
    /// through ArenaData.DelegateRefresh, finds OnMsgRivals in place. Rival slots are not drawn
    /// here; only the self panel and formation icons are.
    /// </summary>
    private void OnEnable()
    {
        _arenaRecord.DelegateRevenge += OnRevenge;
        _arenaRecord.OnDelegateLookup += OnLookup;
        _arenaRank.OnDelegateLookup += OnLookup;
        _msgSending = false;

        MessageDispatcher.msgRefreshResource += OnResource;
        PlayerData.DelegateItemUpdate += OnItemUpdate;
        PlayerData.DelegateEquipPutOn += OnEquipOn;
        PlayerData.DelegateEquipTakeOff += OnEquipOff;
        MessageDispatcher.msgUserSetFormationRes += OnMsgUserSetFormationRes;
        MessageDispatcher.msgUserFormationUseRes += ChoseArrayRes;
        MessageDispatcher.msgRankOtherDataRes += OnMsgRevenge;
        MessageDispatcher.msgClearDayDataNotify += OnMsgDailyReset;
        MessageDispatcher.msgUserSkillUpRes += OnSkillUp;
        MessageDispatcher.msgUserTalentSkillUpRes += TalentSkillUp;
        CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;

        ArenaData.DelegateRanking += OnMsgRanking;
        ArenaData.DelegateRefresh += OnMsgRivals;
        ArenaData.DelegateSelfRank += OnMsgSelf;
        PlayerData.DelegateUpdateStar += OnStarUp;
        MessageDispatcher.msgSetSkillRes += SetSkill;
        m_LookFormationEquip.DelegateBtnEquipSetDown += OnBtnEquipeSet;
        NetMsg.Instance.SendMsg_RefreshArenaPlayers();

        InitSelf();
        InitBattlers();
        m_ButtonArray.SetActiveEx(true);
        m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fenjiedi"));
    }

    private void OnDisable()
    {
        _arenaRecord.DelegateRevenge -= OnRevenge;
        _arenaRecord.OnDelegateLookup -= OnLookup;
        _arenaRank.OnDelegateLookup -= OnLookup;
        MessageDispatcher.msgRefreshResource -= OnResource;
        PlayerData.DelegateItemUpdate -= OnItemUpdate;
        PlayerData.DelegateEquipPutOn -= OnEquipOn;
        PlayerData.DelegateEquipTakeOff -= OnEquipOff;
        MessageDispatcher.msgUserSetFormationRes -= OnMsgUserSetFormationRes;
        MessageDispatcher.msgUserSkillUpRes -= OnSkillUp;
        MessageDispatcher.msgRankOtherDataRes -= OnMsgRevenge;
        MessageDispatcher.msgUserFormationUseRes -= ChoseArrayRes;
        MessageDispatcher.msgClearDayDataNotify -= OnMsgDailyReset;
        MessageDispatcher.msgUserTalentSkillUpRes -= TalentSkillUp;
        PlayerData.DelegateUpdateStar -= OnStarUp;
        MessageDispatcher.msgSetSkillRes -= SetSkill;
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;
        ArenaData.DelegateRanking -= OnMsgRanking;
        ArenaData.DelegateRefresh -= OnMsgRivals;
        m_LookFormationEquip.DelegateBtnEquipSetDown -= OnBtnEquipeSet;
        ArenaData.DelegateSelfRank -= OnMsgSelf;
        // Releases the background texture that OnEnable loaded.
        m_TextureBG.SetTextureEx(null, true);
    }

    /// <summary>
    /// Restarts every entry tween from its beginning. It is called after the rivals are rebuilt,
    /// when the embattle UI closes, and on each revenge reply.
    /// </summary>
    public void ShowTween()
    {
        for (int i = 0; i < m_lstTween.Count; i++)
        {
            m_lstTween[i].ResetToBeginning();
            m_lstTween[i].enabled = true;
        }
    }

    public void OnCloseUI(UIFlag flag)
    {
        if(flag==UIFlag.UI_Embattle)
        {
            ShowTween();
        }
    }

    /// <summary>
    /// Recomputes the cooldown every frame. Example: m_FightTime is 90.6 s ahead, so the label
    /// shows "01:30". Only the Minutes and Seconds components are printed, as two digits each.
    /// </summary>
    private void Update()
    {
        TimeSpan span = CsharpSingleton<ArenaData>.Instance.m_FightTime - DateTimeHelper.Now;

        // The integer cast truncates toward zero: 0.7 s left gives 0, so the span is clamped to
        // zero and the cooldown ends. This matches the test in IsInFightCD.
        if ((int)span.TotalSeconds <= 0)
        {
            span = new TimeSpan(0L);
        }
        // Once the timer is at zero this runs every frame, so SetArea(false) reapplies the area
        // visibility and rewrites the count and cost labels each frame.
        if(span.TotalSeconds==0)
        {
            ExitFightCD();
        }
        m_LabelTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}", span.Minutes, span.Seconds));
    }

    /// <summary>
    /// Skill, star and talent changes can alter arena power, so these handlers only redraw the self
    /// panel.
    /// </summary>
    private void SetSkill(msgSetSkillRes  msg)
    {
        InitSelf();
    }

    private void OnSkillUp(msgUserSkillUpRes msg)
    {
        InitSelf();
    }

    private void OnStarUp(int heroIndex, int oldProfession, int newProfession)
    {
        InitSelf();
    }

    private void TalentSkillUp(msgUserTalentSkillUpRes msg)
    {
        InitSelf();
    }

    /// <summary>
    /// Pending speech coroutines are stopped first, so bubbles scheduled for the previous rivals do
    /// not appear over the new ones. m_PVPPlayers[0..2] map to m_Hero1..3 with slot numbers 1..3.
    /// Example: two rivals leave m_Hero3 hidden through SetRival(null).
    /// </summary>
    private void InitRivals()
    {
        ClearSpeakCoroutine();
        if (CsharpSingleton<ArenaData>.Instance.m_PVPPlayers.Count > 0)
        {
            SetRival(m_Hero1, CsharpSingleton<ArenaData>.Instance.m_PVPPlayers[0], 1);
        }
        else
        {
            SetRival(m_Hero1, null,0);
        }

        if (CsharpSingleton<ArenaData>.Instance.m_PVPPlayers.Count > 1)
        {
            SetRival(m_Hero2, CsharpSingleton<ArenaData>.Instance.m_PVPPlayers[1], 2);
        }
        else
        {
            SetRival(m_Hero2, null, 0);
        }

        if (CsharpSingleton<ArenaData>.Instance.m_PVPPlayers.Count > 2)
        {
            SetRival(m_Hero3, CsharpSingleton<ArenaData>.Instance.m_PVPPlayers[2], 3);
        }
        else
        {
            SetRival(m_Hero3, null, 0);
        }

        ShowTween();
    }

    /// <summary>
    /// Fills power (from the arena formation), rank, honor and diamonds. It then chooses between
    /// the cooldown area and the refresh area and re-evaluates the unread-record tip.
    /// </summary>
    private void InitSelf()
    {
        m_LabelFighting.SetTextEx(PlayerData.Instance.GetArenaArrayPower().ToString());
        m_LabelRanking.SetTextEx(CsharpSingleton<ArenaData>.Instance.m_SelfRank.ToString());
        m_LabelHoner.SetTextEx(PlayerData.Instance.Honor.ToString());
        m_LabelDiamond.SetTextEx(PlayerData.Instance.Diamond.ToString());

        if (IsInFightCD())
        {
            SetArea(true);
        }
        else
        {
            SetArea(false);
        }
        ShowAttackTip();
    }

    /// <summary>
    /// Copies the arena formation values, orders them with SortArray, then fills up to five head
    /// icons; slots past the formation count are hidden. If a hero lookup returns null the method
    /// returns at once, so that icon and all later icons keep whatever state they had.
    /// </summary>
    private void InitBattlers()
    {
        List<CFormation> __values = new List<CFormation>(PlayerData.Instance.ArenaArray.Values);
        PlayerData.Instance.SortArray(ref __values);
        for (int i = 0; i < m_lstZhuIcon.Count; i++)
        {
            m_lstZhuIcon[i].SetActiveEx(false);
        }
        for (int i = 0; i < 5; i++)
        {
            if (i < __values.Count)
            {
                // A negative HeroIndex turns on the marker in the same slot, and the lookup below
                // is still made with that index.
                if (__values[i].HeroIndex < 0)
                {
                    m_lstZhuIcon[i].SetActiveEx(true);
                }
                CHero __heroData = PlayerData.Instance.GetRoleAttribute(__values[i].HeroIndex);
				if (null == __heroData)
					return;
                _HerosIcon[i].SetActiveEx(true);
                _HerosIcon[i].SetHeadImageValue(__heroData.Head);
                _HerosIcon[i].SetStarsValue(__heroData.Star);
                _HerosIcon[i].SetLevelValue(__heroData.Level.ToString());
                _HerosIcon[i].ShowTag(true, true, false);
            }
            else
            {
                _HerosIcon[i].SetActiveEx(false);
            }
        }
    }

    private void EnterFightCD()
    {
        SetArea(true);
    }

    /// <summary>
    /// Uses the same truncation as Update: 0.9 s remaining counts as not in cooldown.
    /// </summary>
    private bool IsInFightCD()
    {
        if ((int)(CsharpSingleton<ArenaData>.Instance.m_FightTime - DateTimeHelper.Now).TotalSeconds > 0)
        {
            return true;
        }

        return false;
    }

    private void ExitFightCD()
    {
        SetArea(false);
    }

    /// <summary>
    /// true shows the cooldown area and hides the refresh area. The count label shows remaining
    /// free fights over ArenaNumMax. Example: max 5 and m_FightNum 7 gives max(0, -2) = "0/5". The
    /// reset cost is drawn white if the player can afford it, otherwise red.
    /// </summary>
    private void SetArea(bool Value)
    {
        m_FightCDArea.SetActiveEx(Value);
        m_RefashRivalsArea.SetActiveEx(!Value);
        m_LabelNum.SetTextEx(StringHelper.FormatEx("[edbf2f]{0}[-]/{1}",
            Mathf.Max(0, CsharpSingleton<DataLoad>.Instance.enumValue("ArenaNumMax") - CsharpSingleton<ArenaData>.Instance.m_FightNum),
            CsharpSingleton<DataLoad>.Instance.enumValue("ArenaNumMax")));

        if (null != m_LabelCost)
        {
            m_LabelCost.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumValue("ArenaResetCost").ToString());
            if (PlayerData.Instance.Diamond >= CsharpSingleton<DataLoad>.Instance.enumValue("ArenaResetCost"))
            {
                m_LabelCost.SetColorEx(Color.white);
            }
            else
            {
                m_LabelCost.SetColorEx(Color.red);
            }
        }
    }
     
    /// <summary>
    /// A null node is ignored and null data hides the node. If CloneMasterArena returns null, the
    /// method returns without changing the node's visibility or labels. Num is the avatar slot key
    /// used by LoadRivalAvtar.
    /// </summary>
    void SetRival(HeroNode node, CPVPPlayer data,int Num)
    {
        if (null == node)
        {
            return;
        }
        if (null == data)
        {
            node.m_GameObject.SetActiveEx(false);
            return;
        }
        CHero cHero = data.CloneMasterArena();
        if(cHero ==null)
        {
            return;
        }
        node.m_GameObject.SetActiveEx(true);
        node.m_LabelName.SetTextEx(data.Name);
        node.m_LabelLevel.SetTextEx(data.Level.ToString());
        node.m_LabelRank.SetTextEx(data.Rank.ToString());
        node.m_LabelFighting.SetTextEx(data.Power.ToString());

        // The model comes from the cloned hero, while wing and amulet checks inside LoadRivalAvtar
        // read the player data itself.
        LoadRivalAvtar(cHero.Model, node.m_Avtar.transform, Num,data);
        ShowSpeak(node, data.Decharation);
    }

    /// <summary>
    /// Hides the bubble, then, for a valid string, schedules a show at 1 s and a hide at 2 s, so
    /// the bubble is visible for about one second. Both handles are kept so ClearSpeakCoroutine can
    /// cancel them.
    /// </summary>
    private void ShowSpeak(HeroNode node,string strSpeak) 
    {
        if (null == node)
            return;
        node.m_LabelSpeak.SetActiveEx(false);
        node.m_SpriteSpeakUp.SetActiveEx(false);
        node.m_SpriteSpeakDown.SetActiveEx(false);
        if (!strSpeak.Valid())
            return;
        _listSpeakCoroutine.Add(StartCoroutine(IShowSpeak(node, strSpeak, 1.0f)));
        _listSpeakCoroutine.Add(StartCoroutine(IHideSpeak(node,2.0f)));
    }

    /// <summary>
    /// The bubble sprite is sized to the label plus 40 wide and 28 high. Example: a 100x20 label
    /// gives a 140x48 sprite. The size is set again after a one-frame yield, so it uses the label's
    /// dimensions as they stand on the next frame.
    /// </summary>
    IEnumerator IShowSpeak(HeroNode node, string strSpeak, float delay)
    {
        yield return new WaitForSeconds(delay);
        if (null == node)
            yield break;
        if (!strSpeak.Valid())
            yield break;
        node.m_LabelSpeak.SetActiveEx(true);
        node.m_SpriteSpeakUp.SetActiveEx(true);
        node.m_SpriteSpeakDown.SetActiveEx(true);
        if(null != node.m_SpriteSpeakUp && null != node.m_LabelSpeak)
        {
            node.m_LabelSpeak.text = "[000000]" + strSpeak + "[-]";
            node.m_SpriteSpeakUp.height = 28 + node.m_LabelSpeak.height;
            node.m_SpriteSpeakUp.width = 40 + node.m_LabelSpeak.width;    
            yield return null;
            node.m_SpriteSpeakUp.height = 28 + node.m_LabelSpeak.height;
            node.m_SpriteSpeakUp.width = 40 + node.m_LabelSpeak.width;
        }
        
    }

    /// <summary>
    /// Runs independently of IShowSpeak; if the show step is delayed past 2 s, this hide may run
    /// before it.
    /// </summary>
    IEnumerator IHideSpeak(HeroNode node, float delay)
    {
        yield return new WaitForSeconds(delay);
        if (null == node)
            yield break;
        node.m_LabelSpeak.SetActiveEx(false);
        node.m_SpriteSpeakUp.SetActiveEx(false);
        node.m_SpriteSpeakDown.SetActiveEx(false);
    }

    /// <summary>
    /// Handles of running speech coroutines; cleared only by ClearSpeakCoroutine.
    /// </summary>
    private List<Coroutine> _listSpeakCoroutine = new List<Coroutine>();
    private void ClearSpeakCoroutine()
    {
        foreach(Coroutine item in _listSpeakCoroutine)
        {
            StopCoroutine(item);
        }
        _listSpeakCoroutine.Clear();
    }

    /// <summary>
    /// Redraws both the formation icons and the self panel after a formation change.
    /// </summary>
    private void OnArrayUpdate(UI_EmbattleControl uiEmbattle, List<int> array)
    {
        InitBattlers();
        InitSelf();
    }

    /// <summary>
    /// Sends the fight request, switches to the cooldown area and loads the arena scene.
    /// GlobalSet.PvpPlayer must already be set, which StarFight does.
    /// </summary>
    private void Challenge()
    {
        if (_msgSending)
        {
            return;
        }
        NetMsg.Instance.SendMsg_PVPFightRequest();
        EnterFightCD();
        SceneCommon.Instance.LoadEctype("Ectype_0105_jjc");
    }

    /// <summary>
    /// The player data from info goes to the equipment lookup panel, which is then shown.
    /// </summary>
    public void OpenLookup(LookupInfo info)
    {
        if (null != m_LookFormationEquip)
        {
            m_LookFormationEquip.Init(info.m_PlayerInfo,2);
            m_LookFormationEquip.SetActiveEx(true);
        }
    }

    /// <summary>
    /// Spawns the rival model. A wing is attached to the "Bip01 Spine1" bone when wing data exists
    /// and ShowWing is set, and an amulet effect is added at the same bone when the arena hero has
    /// amulets. Any missing piece returns early, before the model is parented or stored.
    /// </summary>
    void LoadRivalAvtar(string name, Transform avtarRoot, int num, CPlayer cPlayer)
    {
        GameObject go = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(name);
        if (null == go)
            return;

        EquipData __wingData = CsharpSingleton<DataLoad>.Instance.GetEquipData(cPlayer.WingID);
        if (null != __wingData&&cPlayer.ShowWing)
        {
            Transform __point = go.transform.GetBestAllChild("Bip01 Spine1");
            if (null == __point)
                return;
            GameObject __wing = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(__wingData.Model);
            if (null == __wing)
                return;
            __wing.transform.InitParentAndTransform(__point);
        }

        CHero pvpData = cPlayer.GetMasterArena();
        if (pvpData == null)
        {
            return;
        }
        if (pvpData.m_lstAmuletInfo.Count!=0)
        {
            Transform tx = go.transform.GetBestAllChild("Bip01 Spine1");
            if (null == tx)
            {
                return;
            }

            GameObject effect = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
            if (null == effect)
            {
                return;
            }
            effect.name = "AmuletEffect";
            effect.transform.InitParentAndTransform(tx);
            // Rolls the effect 90 degrees about Z relative to the bone.
            effect.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
            effect.SetActiveEx(true);
        }

        PSRoleAnim roleAnim = go.GetComponent<PSRoleAnim>();
        if (null == roleAnim)
        {
            return;
        }
        // Placed at the slot root, turned -140 degrees about Y and mirrored on X by the negative
        // scale.
        go.transform.parent = avtarRoot;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.Euler(new Vector3(0f, -140f, 0f));
        go.transform.localScale = new Vector3(-1f, 1f, 1f);
        roleAnim.Play("Idle");
        // Replaces the model previously shown in this slot, destroying the old one first.
        if(_dicPVPAvtar.ContainsKey(num))
        {
            if (null != _dicPVPAvtar[num])
            {
                UnityEngine.Object.Destroy(_dicPVPAvtar[num]);
            }
          
            _dicPVPAvtar[num] = go;
        }
        else
        {
            _dicPVPAvtar.Add(num, go);
        }
    }

    #region OnBtnAction

    /// <summary>
    /// Indexes 0, 1 and 2 end the Left, Middle and Right guide steps. Challenges are refused with a
    /// tip while the cooldown runs, and an index at or beyond the rival count does nothing.
    /// </summary>
    public void OnBtnChallenge(int index)
    {
        if(index == 0)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Arena", "Left");
        }
        if (index == 1)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Arena", "Middle");
        }
        if (index == 2)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Arena", "Right");
        }
        if (IsInFightCD())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaRoot4"), true, TipsType.None);
            return;
        }
        if (CsharpSingleton<ArenaData>.Instance.m_PVPPlayers.Count > index)
        {
            StarFight(CsharpSingleton<ArenaData>.Instance.m_PVPPlayers[index]);
        }
    }

    public void OnBtnInfoForm(int index)
    {
        if (CsharpSingleton<ArenaData>.Instance.m_PVPPlayers.Count > index)
        {
            OpenLookup(new LookupInfo(CsharpSingleton<ArenaData>.Instance.m_PVPPlayers[index]));
        }
    }

    /// <summary>
    /// The friend fields are cleared and the target is stored before any branch, so a later
    /// Challenge reads this rival. Below ArenaNumMax the fight starts at once. Otherwise the cost
    /// index is m_FightNum + 1 - ArenaNumMax and the paid cap is ArenaNumMax + vip.BattleRefresh.
    /// Example: max 5, BattleRefresh 3, m_FightNum 6 gives cost index 2, cap 8 and 2 left, so a
    /// Yes/No prompt appears. At m_FightNum 8 a message box is shown instead; when the count is
    /// above the cap, nothing is shown.
    /// </summary>
    void StarFight(CPVPPlayer player)
    {
        CsharpSingleton<GlobalSet>.Instance.FriendId = -1;
        CsharpSingleton<GlobalSet>.Instance.FriendName = string.Empty;
        CsharpSingleton<GlobalSet>.Instance.PvpPlayer = player;

        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (CsharpSingleton<ArenaData>.Instance.m_FightNum >= CsharpSingleton<DataLoad>.Instance.enumValue("ArenaNumMax"))
        {
            int arenaCost = CsharpSingleton<DataLoad>.Instance.GetArenaCost(CsharpSingleton<ArenaData>.Instance.m_FightNum + 1 - CsharpSingleton<DataLoad>.Instance.enumValue("ArenaNumMax"));

            int arenaBuyNumMax = CsharpSingleton<DataLoad>.Instance.enumValue("ArenaNumMax") + vip.BattleRefresh;
            if (arenaBuyNumMax - CsharpSingleton<ArenaData>.Instance.m_FightNum == 0)
            {
                // Both branches show the same message.
                if (PlayerData.Instance.Vip == 0)
                {
                    SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaRoot1"));
                }
                else
                {
                    SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaRoot1"));
                }
            }
            else if (arenaBuyNumMax - CsharpSingleton<ArenaData>.Instance.m_FightNum > 0)
            {
                SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaRoot2"),arenaCost), OnBuyFightNum);
            }
        }
        else
        {
            Challenge();
        }
    }

    /// <summary>
    /// Opens the payment UI only when the player answers yes.
    /// </summary>
    public void OnBuy(bool y)
    {
        if (y)
        {
            SceneCommon.Instance.OpenUI(UIFlag.UI_Pay, null);
        }
    }

    /// <summary>
    /// The cost is recomputed from the current m_FightNum rather than carried from StarFight. The
    /// diamond check here is local, and no diamonds are deducted on the client side.
    /// </summary>
    void OnBuyFightNum(bool yes, object param)
    {
        if (yes)
        {
            int arenaCost = CsharpSingleton<DataLoad>.Instance.GetArenaCost(CsharpSingleton<ArenaData>.Instance.m_FightNum + 1 - CsharpSingleton<DataLoad>.Instance.enumValue("ArenaNumMax"));
            if (PlayerData.Instance.Diamond >= arenaCost)
            {
                Challenge();
            }
            else
            {
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
            }
        }
    }

    public void OnBtnEmbattle()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Arena", "ArenaTeam");
        SceneCommon.Instance.OpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(false, -1));
    }

    /// <summary>
    /// Acts only during the cooldown. The prompt shows ArenaResetCost, and OnResetCD handles the
    /// answer.
    /// </summary>
    public void OnBtnReset()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Arena", "Refresh");
        if (!IsInFightCD())
        {
            return;
        }
        SceneCommon.Instance.OpenMessageBoxYesNo(
            StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaRoot3"), CsharpSingleton<DataLoad>.Instance.enumValue("ArenaResetCost")), OnResetCD);
    }

    /// <summary>
    /// Sends the reset request only if the player has at least ArenaResetCost diamonds; otherwise
    /// the diamond purchase box opens.
    /// </summary>
    void OnResetCD(bool yes, object param)
    {
        if (yes)
        {
            if (PlayerData.Instance.Diamond >= CsharpSingleton<DataLoad>.Instance.enumValue("ArenaResetCost"))
            {
                NetMsg.Instance.SendMsg_ResetPVPFightTime();
            }
            else
            {
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
            }
        }
    }

    public void OnBtnRefresh()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Arena", "Refresh");
        NetMsg.Instance.SendMsg_RefreshArenaPlayers();
    }

    public void OnBtnRank()
    {
        NetMsg.Instance.RequestArenaRanking();
    }

    /// <summary>
    /// The current time is stored in PlayerPrefs under the player name plus
    /// CharacterOrder.FivePVPOrder, and in ArenaData.RecordTime. ShowAttackTip compares against
    /// RecordTime, so opening the records clears the tip until a newer record arrives.
    /// </summary>
    public void OnBtnRecord()
    {
        if (null != _arenaRecord)
        {
            PlayerPrefs.SetString(PlayerData.Instance.Name + CharacterOrder.FivePVPOrder, DateTimeHelper.Now.ToString());
            CsharpSingleton<ArenaData>.Instance.RecordTime = DateTimeHelper.Now;
            _arenaRecord.SetActiveEx(true);
            _arenaRecord.Init(CsharpSingleton<ArenaData>.Instance.m_RecordList);
            m_RecondTip.SetActiveEx(false);
        }
    }

    /// <summary>
    /// Finds the newest record where this player was the defender. The tip is shown only if that
    /// fight is later than RecordTime. With no such record, __time stays DateTime.MinValue, so the
    /// tip stays hidden.
    /// </summary>
    public void ShowAttackTip()
    {
        DateTime __time = DateTime.MinValue;
        if (CsharpSingleton<ArenaData>.Instance.m_RecordList.Count == 0)
        {
            m_RecondTip.SetActiveEx(false);
            return;
        }

        // Sorts newest first. Example: y.fight_time 1000 and x.fight_time 900 returns 100, so x is
        // placed after y.
        CsharpSingleton<ArenaData>.Instance.m_RecordList.Sort((x, y) =>
        {
            return (int)(y.fight_time - x.fight_time);
        });

        foreach(PVPFightRecord item in CsharpSingleton<ArenaData>.Instance.m_RecordList)
        {
            if(item.def_name.Equals(PlayerData.Instance.Name))
            {
                __time = DateTimeHelper.FromTimestamp(item.fight_time);
                break;
            }
        }

        if (CsharpSingleton<ArenaData>.Instance.RecordTime < __time)
        {
            m_RecondTip.SetActiveEx(true);
        }
        else
        {
            m_RecondTip.SetActiveEx(false);
        }
    }

    public void OnBtnShop()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Shop, enumShopType.enumShopType_PVP);
    }

    public void OnBtnDiamond()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Pay);
    }

    /// <summary>
    /// The award index for the player's rank picks the panel: when it equals the start index
    /// _Ruletip is used, otherwise _RuleNextAwardTip. Both receive the BattleInfo text with literal
    /// "\n" sequences turned into line breaks.
    /// </summary>
    public void OnBtnRuleTip()
    {
        if(CsharpSingleton<DataLoad>.Instance.GetArenaAwardIndex(CsharpSingleton<ArenaData>.Instance.m_SelfRank)== CsharpSingleton<DataLoad>.Instance.GetArenaAwardStartIndex())
        {
            if (null != _Ruletip)
            {
                _Ruletip.InitAward();
                _Ruletip.Init(CsharpSingleton<DataLoad>.Instance.enumText("BattleInfo").Replace("\\n", "\n"));
                _Ruletip.SetActiveEx(true);
            }
        }
        else
        {
            if (null != _RuleNextAwardTip)
            {
                _RuleNextAwardTip.InitAward();
                _RuleNextAwardTip.Init(CsharpSingleton<DataLoad>.Instance.enumText("BattleInfo").Replace("\\n", "\n"));
                _RuleNextAwardTip.SetActiveEx(true);
            }
        }
    }

    /// <summary>
    /// Ends two guide steps, closes the arena UI and destroys the formation character camera object
    /// if it exists.
    /// </summary>
    public void OnBtnClose()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Arena", "Close");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Arena", "SelectClose");
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Arena);
        if (null != m_FormationCharacterCamera)
        {
            Destroy(m_FormationCharacterCamera);
        }
    }
    #endregion

    #region OnMessage

    /// <summary>
    /// Shows the ranking panel with the list ArenaData already holds when this event fires.
    /// </summary>
    private void OnMsgRanking()
    {
        if (null != _arenaRank)
        {
            _arenaRank.SetActiveEx(true);
            _arenaRank.Init(CsharpSingleton<ArenaData>.Instance.m_PVPRanking);
        }
    }

    private void OnMsgRivals()
    {
        InitRivals();
    }

    private void OnMsgSelf()
    {
        InitSelf();
    }

    private void OnResource(msgRefreshResource msg)
    {
        InitSelf();
    }

    /// <summary>
    /// Equipment changes affect both the arena power and the hero icons, so both are redrawn.
    /// </summary>
    private void OnEquipOn(int arrayIndex, int arrayPos, enumPartsType part, int itemIndex)
    {
        InitSelf();
        InitBattlers();
    }

    private void OnEquipOff(int arrayIndex, int arrayPos, enumPartsType part, int itemIndex)
    {
        InitSelf();
        InitBattlers();
    }

    /// <summary>
    /// OnMsgUserSetFormationRes does not read its argument, so null is passed.
    /// </summary>
    private void ChoseArrayRes(msgUserFormationUseRes msg)
    {
        OnMsgUserSetFormationRes(null);
    }

    private void OnMsgUserSetFormationRes(msgUserSetFormationRes msg)
    {
        InitSelf();
        InitBattlers();
    }

    private void OnMsgDailyReset(msgClearDayDataNotify msg)
    {
        InitSelf();
    }

    private void OnItemUpdate(CItem item)
    {
        InitSelf();
        InitBattlers();
    }

    /// <summary>
    /// Stores the target and applies the same fight-count limit as StarFight. The cap here differs:
    /// a cost of 0 from GetArenaCost is treated as having no purchasable fights left, and VIP
    /// BattleRefresh is not consulted.
    /// </summary>
    private void OnRevenge(ArenaRecordIcon icon)
    {
        if (IsInFightCD())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaRoot4"), true, TipsType.None);
            return;
        }
        revengeRoleId = icon.RivalRoleId;
        revengeName = icon.RivalName;
        if (CsharpSingleton<ArenaData>.Instance.m_FightNum >= CsharpSingleton<DataLoad>.Instance.enumValue("ArenaNumMax"))
        {
            int arenaCost = CsharpSingleton<DataLoad>.Instance.GetArenaCost(CsharpSingleton<ArenaData>.Instance.m_FightNum + 1 - CsharpSingleton<DataLoad>.Instance.enumValue("ArenaNumMax"));
            if(arenaCost==0)
            {
                SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaRoot1"));
            }
            else
            {
                SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaRoot2"),arenaCost), OnBuyRevengeNum);
            }
        }
        else
        {
            Revenge(icon.RivalName, icon.RivalRoleId);
        }
    }

    /// <summary>
    /// Uses the target stored by OnRevenge, because the confirmation callback receives only the yes
    /// flag and param. Unlike OnBuyFightNum, lack of diamonds shows a tip instead of the purchase
    /// box.
    /// </summary>
    void OnBuyRevengeNum(bool yes, object param)
    {
        if (yes)
        {
            int arenaCost = CsharpSingleton<DataLoad>.Instance.GetArenaCost(CsharpSingleton<ArenaData>.Instance.m_FightNum + 1 - CsharpSingleton<DataLoad>.Instance.enumValue("ArenaNumMax"));
            if (PlayerData.Instance.Diamond >= arenaCost)
            {
                Revenge(revengeName, revengeRoleId);
            }
            else
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaRoot5"), true, TipsType.None);
            }
        }
    }

    /// <summary>
    /// Sets _msgSending, so further revenge and challenge attempts return early until OnEnable
    /// clears it again.
    /// </summary>
    private void Revenge(string rivalName, int rivalRoleId)
    {
        if (_msgSending)
        {
            return;
        }
        _msgSending = true;
        NetMsg.Instance.RequestArenaRevenge(rivalName, rivalRoleId);
        EnterFightCD();
    }

    /// <summary>
    /// The tween always replays. The fight starts only for a revenge reply carrying exactly one
    /// player: the local fight count is increased, the target is built from that entry, the arena
    /// scene is loaded and the fight request is sent.
    /// </summary>
    private void OnMsgRevenge(msgRankOtherDataRes msg)
    {
        ShowTween();
        if (msg.data.Count == 1 && msg.revenge)
        {
            CsharpSingleton<ArenaData>.Instance.m_FightNum++;
            CsharpSingleton<GlobalSet>.Instance.FriendId = -1;
            CsharpSingleton<GlobalSet>.Instance.FriendName = string.Empty;
            CsharpSingleton<GlobalSet>.Instance.PvpPlayer = new CPVPPlayer(msg.data[0]);
            SceneCommon.Instance.LoadEctype("Ectype_0105_jjc");
            NetMsg.Instance.SendMsg_PVPFightRequest();
            EnterFightCD();
        }
    }

    private void OnLookup(LookupInfo info)
    {
        OpenLookup(info);
    }
    #endregion

    /// <summary>
    /// Forwards the formation and player chosen in the lookup panel to the equipment set panel.
    /// </summary>
    public void OnBtnEquipeSet(CFormation formation,CPlayer player)
    {
        m_EquipSet.InitOtherInfo(formation,player);
    }

}
