/*
 * Runs the encounter panel. It shows attempts left, a rival buff that grows with attempts used, a
 * reward preview, cards and 3D avatars for the player and the rival, a countdown until the rival
 * can be changed, and a paid helper slot. OnEnable and OnDisable hook EncounterData callbacks,
 * client re-init and the NPC speech timer. Start hooks UIManager open and close events and runs
 * Init, which fills local data and asks the server for encounter data. The rival card and the
 * helper slot are only filled by EncounterData callbacks. While the fast formation screen is open,
 * the panel and the rival root are hidden; when it closes, the self card is rebuilt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Encounter : UIForm
{
    [SerializeField]
    private GameObject _RivalRoot;
    [SerializeField]
    private GameObject _SelfRoot;
    [SerializeField]
    private HeroNode _Rival;
    [SerializeField]
    private HeroNode _Self;
    [SerializeField]
    private UI_RuleTip _RuleTip;
    [SerializeField]
    private UI_LookFormationEquip _LookFormationEquip;
    [SerializeField]
    private UI_EquipeSet _EquipSet;
    [SerializeField]
    private SkillIcon _RivalBuff;
    [SerializeField]
    private UILabel _LabelChangeRivalTime;
    [SerializeField]
    private List<ItemIcon> _listAwardItems = new List<ItemIcon>();
    [SerializeField]
    private UILabel _LabelEncounterNum;
    [SerializeField]
    private UILabel _LableEncounterMaxNum;
    [SerializeField]
    private UISprite _SpriteCallHelper;
    [SerializeField]
    private UISprite _SpriteCalledHelper;
    [SerializeField]
    private GameObject _GameObjectCallBtn;
    [SerializeField]
    private GameObject _ButtonRefeshRival;
    [SerializeField]
    private GameObject _GameObjectSpeakTween;
    [SerializeField]
    private UILabel _LableSpeak;
    [SerializeField]
    private HeroHeadIcon _HelperHead;

    /// <summary>
    /// Filled by SetNpc(true) with the non-blank speech tips, then read by SetNpcLabel.
    /// </summary>
    List<string> _NacTalklst = new List<string>();

    /// <summary>
    /// Index of the next speech line; SetNpcLabel resets it to 0 once it reaches 2.
    /// </summary>
    int _NpcSpeakIndex = 0;

    /// <summary>
    /// Each subscription here is undone in OnDisable, so EncounterData and login callbacks only
    /// reach the panel while it is enabled.
    /// </summary>
    private void OnEnable()
    {
        CsharpSingleton<EncounterData>.Instance.DelegateRefreshRival += OnRefreshRival;
        CsharpSingleton<EncounterData>.Instance.DelegateActivityHelper += OnRefeshHelper;
        _LookFormationEquip.DelegateBtnEquipSetDown += OnEquipeSet;

        // After the client re-initialises (see ReLogin), encounter data is requested again so the
        // panel reflects the new session.
        MessageDispatcher.ClientInit += ReLogin;

        SetNpc( true );
    }

	private void OnDisable()
	{
        CsharpSingleton<EncounterData>.Instance.DelegateRefreshRival -= OnRefreshRival;
        CsharpSingleton<EncounterData>.Instance.DelegateActivityHelper -= OnRefeshHelper;
        _LookFormationEquip.DelegateBtnEquipSetDown -= OnEquipeSet;

        MessageDispatcher.ClientInit -= ReLogin;

        SetNpc( false );
    }
    void Start()
    {
        // These hooks are added in Start and removed only in OnDestroy, not tied to
        // OnEnable/OnDisable. They therefore still fire while OnOtherUIEvent has hidden the panel,
        // and that is how OnCloseUI can show it again.
        CsharpSingleton<UIManager>.Instance.OnOpenUI += OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;
        Init();
    }

    void Update()
    {
        // Remaining cooldown = last change time + ChangeCd seconds − now. Example: changed at
        // 10:00:00, ChangeCd 300, now 10:03:20 gives 100 s, shown as 00:01:40.
        TimeSpan tts = CsharpSingleton<EncounterData>.Instance.LastChangeRivalTime - DateTimeHelper.Now + new TimeSpan( 0, 0, EncounterRule.GetIntFromTag( "ChangeCd" ) );

        // The int cast truncates, so anything under one second left, e.g. 0.6 s, is clamped to
        // zero and the refresh button appears.
        if ( (int)tts.TotalSeconds <= 0 )
        {
            tts = new TimeSpan( 0 );
        }

        // Only after clamping can TotalSeconds be exactly zero, so this branch covers both an
        // expired and an unused cooldown.
        if ( tts.TotalSeconds == 0 )
        {
            _ButtonRefeshRival.SetActiveEx( true );
            _LabelChangeRivalTime.SetActiveEx( false );
        }
        else
        {
            _LabelChangeRivalTime.SetActiveEx( true );
            _ButtonRefeshRival.SetActiveEx( false );
            // Only Hours, Minutes and Seconds are shown, so a remaining 25 h reads as 01:00:00.
            _LabelChangeRivalTime.SetTextEx( "{0:D2}:{1:D2}:{2:D2}".FormatEx( tts.Hours, tts.Minutes, tts.Seconds ) );
        }
    }

    void OnDestroy()
    {
        CsharpSingleton<UIManager>.Instance.OnOpenUI -= OnOpenUI; 
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;

        if ( null != _RivalRoot )
        {
            GameObject.Destroy( _RivalRoot );
        }
        if ( null != _SelfRoot )
        {
            GameObject.Destroy( _SelfRoot );
        }
    }

    /// <summary>
    /// The call-helper button stays hidden here. Only InitHelperInfo shows it, and that runs only
    /// from the helper callback.
    /// </summary>
    void Init()
    {
        InitEncounterNum();
        InitBuff();
        InitAwards();
        InitSelfInfo();
        _GameObjectCallBtn.SetActiveEx( false );
        NetMsg.Instance.SendMsgEngagementData();
    }

    void InitEncounterNum()
    {
        int EncounterMax = EncounterRule.GetIntFromTag( "EngagementMax" );
        // Attempts left = configured maximum − attempts used. Example: max 5, used 2 shows green
        // 3; used 5 or more shows red 0 or a negative number.
        int leftEncounterNum = EncounterMax - CsharpSingleton<EncounterData>.Instance.EncounterNum;

        if ( leftEncounterNum <= 0 )
        {
            _LabelEncounterNum.SetTextEx( "[ff0000]{0}[-]".FormatEx( leftEncounterNum ) );
        }
        else
        {
            _LabelEncounterNum.SetTextEx( "[00ff00]{0}[-]".FormatEx( leftEncounterNum ) );
        }

        _LableEncounterMaxNum.SetTextEx( EncounterMax.ToString() );
    }

    void InitBuff()
    {
        int BuffId = EncounterRule.GetIntFromTag( "EnemyBuff" );

        // Buff level is attempts used minus one. On the first encounter (0 used) it is −1, and at
        // 1 used it is 0; both hide the icon. At 3 used, level 2 is shown.
        int BuffLevel = CsharpSingleton<EncounterData>.Instance.EncounterNum - 1;

        if ( null != _RivalBuff )
        {
            _RivalBuff.Init( BuffId, BuffLevel );
            _RivalBuff.IsShowLevel = true;
        }
        _RivalBuff.SetActiveEx( BuffLevel > 0 );
    }

    void InitAwards()
    {
        // Every slot is cleared and hidden first, so slots left over from a previous call do not
        // stay visible.
        int i = 0;

        for ( i = 0; i < _listAwardItems.Count; ++i )
        {
            _listAwardItems[i].Empty();
            _listAwardItems[i].SetActiveEx( false );
        }

        // The reward table row is chosen by the player's current level.
        EctypeAward tempAward = EncounterRule.GetEctypeAward( "DropQueue", PlayerData.Instance.Level );

        if ( null != tempAward )
        {
            int Count = 0;
            if ( !ListHelper.IsNullOrEmpty( tempAward.DropList ) )
            {
                for ( i = 0; i < tempAward.DropList.Count; ++i )
                {
                    // Returning rather than breaking when the slots are full also skips the whole
                    // WillDropList. Example: 4 slots and 3 distinct DropList items leave one slot
                    // for the first usable WillDropList item, and then the method returns.
                    if ( Count >= _listAwardItems.Count )
                    {
                        return;
                    }

                    bool IsSame = false;
                    // The item is skipped if any slot already carries its ID, so an item listed
                    // twice or in both lists takes one slot.
                    for ( int k = 0; k < _listAwardItems.Count; ++k )
                    {
                        if ( _listAwardItems[k].ItemId == tempAward.DropList[i].ItemID )
                        {
                            IsSame = true;
                        }
                    }

                    if ( IsSame )
                    {
                        continue;
                    }

                    int ID = tempAward.DropList[i].ItemID;
                    ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData( ID );
                    // DropList entries without item data are skipped and do not use up a slot.
                    if ( null == item )
                    {
                        continue;
                    }
                    _listAwardItems[Count].Init( ID, 0, 0 );
                    _listAwardItems[Count].SetName( ID );
                    _listAwardItems[Count].SetIconNameColor( new Color( 0f, 0f, 0f ) );
                    _listAwardItems[Count].SetActiveEx( true );
                    Count += 1;
                }
            }
            if ( !ListHelper.IsNullOrEmpty( tempAward.WillDropList ) )
            {
                for ( i = 0; i < tempAward.WillDropList.Count; ++i )
                {
                    if ( Count >= _listAwardItems.Count )
                    {
                        return;
                    }

                    bool IsSame = false;
                    for ( int k = 0; k < _listAwardItems.Count; ++k )
                    {
                        if ( _listAwardItems[k].ItemId == tempAward.WillDropList[i].ItemID )
                        {
                            IsSame = true;
                        }
                    }

                    if ( IsSame )
                    {
                        continue;
                    }

                    int ID = tempAward.WillDropList[i].ItemID;
                    // WillDropList entries are filtered by a zero ID instead of by an item data
                    // lookup.
                    if ( ID == 0 )
                    {
                        continue;
                    }
                    _listAwardItems[Count].Init( ID, 0, 0 );
                    _listAwardItems[Count].SetName( ID );
                    _listAwardItems[Count].SetIconNameColor( new Color( 0f, 0f, 0f ) );
                    _listAwardItems[Count].SetActiveEx( true );
                    Count += 1;
                }
            }
        }
    }

    void InitHelperInfo()
    {
        // The "call" and "called" sprites are mutually exclusive, and the helper head is shown
        // only when a helper exists.
        bool bHave = CsharpSingleton<EncounterData>.Instance.IsHaveHelper;
        _SpriteCallHelper.SetActiveEx( !bHave );
        _SpriteCalledHelper.SetActiveEx( bHave );
        _HelperHead.SetActiveEx( bHave );
        _GameObjectCallBtn.SetActiveEx( true );
        if ( bHave )
        {
            // The helper head is filled in only when the helper data, its cloned master hero and
            // that hero's job all resolve.
            if ( null == CsharpSingleton<EncounterData>.Instance.EncounterHelperData )
            {
                return;
            }

            CHero tempHero = CsharpSingleton<EncounterData>.Instance.EncounterHelperData.CloneMasterEctype();
            if ( null == tempHero )
            {
                return;
            }

            Job tempJob = CsharpSingleton<DataLoad>.Instance.GetJob( (int)tempHero.Profession );
            if ( null == tempJob )
            {
                return;
            }
            _HelperHead.Init( tempJob.Star, (int)tempHero.Level, (int)tempHero.Power, tempJob.Head, JobLocationType.All, 0 );
        }
    }

    void InitSelfInfo()
    {
        if ( null == _Self )
        {
            return;
        }

        // The self card uses the ectype master clone, while the rival card uses the arena master
        // clone.
        CHero tempHero = PlayerData.Instance.CloneMasterEctype();
        if ( null == tempHero )
        {
            return;
        }

        _Self.m_GameObject.SetActiveEx( true );
        _Self.m_LabelName.SetTextEx( PlayerData.Instance.Name );
        _Self.m_LabelLevel.SetTextEx( PlayerData.Instance.Level.ToString() );
        // The rank is left blank on the self card.
        _Self.m_LabelRank.SetTextEx( string.Empty );
        // Fighting power shown here is the ectype array total from PlayerData, not the single
        // hero's power.
        _Self.m_LabelFighting.SetTextEx( PlayerData.Instance.GetEctypeArrayPower().ToString() );

        LoadAvtar( tempHero.Model, _Self.m_Avtar.transform, PlayerData.Instance );
    }

    void SetNpc(bool value)
    {
        if ( value )
        {
            // Up to four fixed tip keys are read, and blank ones are left out of the rotation.
            string strSpeak1 = CsharpSingleton<DataLoad>.Instance.GetClientTips( "EncounterPokeWord1" );
            string strSpeak2 = CsharpSingleton<DataLoad>.Instance.GetClientTips( "EncounterPokeWord2" );
            string strSpeak3 = CsharpSingleton<DataLoad>.Instance.GetClientTips( "EncounterPokeWord3" );
            string strSpeak4 = CsharpSingleton<DataLoad>.Instance.GetClientTips( "EncounterPokeWord4" );

            if ( !strSpeak1.IsNullOrBlank() )
            {
                _NacTalklst.Add( strSpeak1 );
            }

            if ( !strSpeak2.IsNullOrBlank() )
            {
                _NacTalklst.Add( strSpeak2 );
            }

            if ( !strSpeak3.IsNullOrBlank() )
            {
                _NacTalklst.Add( strSpeak3 );
            }

            if ( !strSpeak4.IsNullOrBlank() )
            {
                _NacTalklst.Add( strSpeak4 );
            }

            // Calls SetNpcLabel at once and then every 10 s until CancelInvoke in OnDisable. The
            // method is named by string, so renaming SetNpcLabel breaks this without a compile
            // error.
            InvokeRepeating( "SetNpcLabel", 0f, 10f );
        }
        else
        {
            CancelInvoke( "SetNpcLabel" );
        }
    }

    void SetNpcLabel()
    {
        // Turning the speech object off and on again re-activates it on every tick, so it shows
        // again each time.
        _GameObjectSpeakTween.SetActiveEx( false );
        _GameObjectSpeakTween.SetActiveEx( true );
        // The guard covers a list with fewer entries than the index; the label then keeps its
        // previous text.
        if ( _NpcSpeakIndex < _NacTalklst.Count )
        {
            _LableSpeak.SetTextEx( _NacTalklst[_NpcSpeakIndex] );
        }

        // The index cycles 0, 1, 0, 1, so at most the first two collected lines are shown.
        if ( ++_NpcSpeakIndex >= 2 )
        {
            _NpcSpeakIndex = 0;
        }
    }

    public void OnBtnRuleTip()
    {
        if ( null != _RuleTip )
        {
            _RuleTip.SetActiveEx( true );
            // The config text stores line breaks as the two characters backslash and n; they are
            // turned into real newlines before display.
            _RuleTip.Init( CsharpSingleton<DataLoad>.Instance.enumText( "EncouterRule" ).Replace( "\\n", "\n" ) );
        }
    }

    public void OnBtnEncounterFight()
    {
        // The fight request is only sent while EncounterData reports the encounter as open.
        if ( !CsharpSingleton<EncounterData>.Instance.IsEncounterOpen() )
        {
            Debug.LogError( "error Encount Fight!" );
            return;
        }
        NetMsg.Instance.SendMsgEngagementFight();
    }

    public void OnBtnFastSetFormation()
    {
        // Opening this screen fires OnOpenUI, which hides this panel until it closes.
        SceneCommon.Instance.OpenUI( UIFlag.UI_FastSetArry, 2 );
    }

    public void OnBtnChangerival()
    {
        NetMsg.Instance.SendMsgEngagementChangeData();
    }

    public void OnBtnCallFriend()
    {
        if ( CsharpSingleton<EncounterData>.Instance.IsHaveHelper )
        {
            SceneCommon.Instance.ShowTips( CsharpSingleton<DataLoad>.Instance.GetClientTips( "UI_Encounter1" ), true, TipsType.None );
            return;
        }

        // The cost tier is picked by how many help requests were already made.
        int Index = CsharpSingleton<EncounterData>.Instance.ReqFriendToHelpNum;

        List<KeyValuePair<int, int>> tempCost = EncounterRule.GetItemDropFromTag( "HelpCost" );

        // Past the last tier, the last one is reused. Example: 3 cost entries and 5 requests give
        // index 2.
        if ( Index >= tempCost.Count && Index >= 0 )
        {
            Index = tempCost.Count - 1;
        }

        // An empty cost list gives Count − 1 = −1 from the clamp above, so the method stops here.
        if ( Index < 0 )
        {
            return;
        }

        ItemData tempItem = CsharpSingleton<DataLoad>.Instance.GetItemData( tempCost[Index].Key );

        if ( null == tempItem )
        {
            SceneCommon.Instance.OpenMessageBox( "Error Encounter data", null, null );
            return;
        }

        // The chosen (item ID, amount) pair is passed through as the message box parameter, and
        // OnBuyAction receives it.
        SceneCommon.Instance.OpenMessageBoxYesNo( CsharpSingleton<DataLoad>.Instance.GetClientTips( "UI_Encounter2" ).FormatEx( tempCost[Index].Value, tempItem.Name ), OnBuyAction, tempCost[Index] );
    }

    public void OnBtnRivalInfo()
    {
        if ( null != _LookFormationEquip )
        {
            // The viewer is filled with the rival's data using mode 2; OnBtnSelfInfo uses
            // PlayerData with mode 1.
            _LookFormationEquip.Init( CsharpSingleton<EncounterData>.Instance.EncounterRivalData, 2 );

            _LookFormationEquip.SetActiveEx( true );
        }
    }

    public void OnBtnSelfInfo()
    {
        if ( null != _LookFormationEquip )
        {
            _LookFormationEquip.Init( PlayerData.Instance, 1 );
            _LookFormationEquip.SetActiveEx( true );
        }
    }

    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI( UIID );
    }

    /// <summary>
    /// Called from the formation viewer's equip-set button; it hands the formation and owner to the
    /// equip set panel.
    /// </summary>
    public void OnEquipeSet( CFormation formation, CPlayer player )
    {
        _EquipSet.InitOtherInfo( formation, player );
    }

    void OnRefreshRival()
    {
        if ( null == _Rival )
        {
            return;
        }

        CPVPPlayer tempPvpPlayer = CsharpSingleton<EncounterData>.Instance.EncounterRivalData;

        // With no rival data, the rival card is hidden instead of keeping a stale rival.
        if ( null == tempPvpPlayer )
        {
            _Rival.m_GameObject.SetActiveEx(false);
            return;
        }

        CHero tempHero = tempPvpPlayer.CloneMasterArena();

        if ( null == tempHero )
        {
            return;
        }

        _Rival.m_GameObject.SetActiveEx( true );
        _Rival.m_LabelName.SetTextEx( tempPvpPlayer.Name );
        _Rival.m_LabelLevel.SetTextEx( tempPvpPlayer.Level.ToString() );
        // Unlike the self card, the rival card shows the rank and the power straight from the PvP
        // player data.
        _Rival.m_LabelRank.SetTextEx( tempPvpPlayer.Rank.ToString() );
        _Rival.m_LabelFighting.SetTextEx( tempPvpPlayer.Power.ToString() );

        LoadAvtar( tempHero.Model, _Rival.m_Avtar.transform, tempPvpPlayer );
    }

    void OnRefeshHelper()
    {
        InitHelperInfo();
    }

    /// <summary>
    /// Re-requests encounter data after the client re-initialises, so the panel matches the new
    /// session.
    /// </summary>
    void ReLogin( clientmsg.ClientInit msg )
    {
        NetMsg.Instance.SendMsgEngagementData();
    }

    void OnOtherUIEvent( bool value )
    {
        // The rival root is toggled along with the panel itself.
        this.SetActiveEx( value );
        _RivalRoot.SetActiveEx( value );
    }

    void OnOpenUI( UIForm ui )
    {
        if ( ui.UIID == UIFlag.UI_FastSetArry )
        {
            OnOtherUIEvent( false );
        }
    }

    void OnCloseUI( UIFlag ui )
    {
        if ( ui == UIFlag.UI_FastSetArry )
        {
            OnOtherUIEvent( true );
            // The self card is rebuilt after the fast formation screen closes, because its power
            // and avatar are read from PlayerData.
            InitSelfInfo();
        }
    }

    /// <summary>
    /// 加载模型
    /// </summary>
    private void LoadAvtar( string name, Transform avtarRoot, CPlayer cPlayer )
    {
        // 清除子节点
        Transform[] tfChildren = avtarRoot.GetAllChildren();
        // Old avatar children are destroyed before the new model is added. Unity's Destroy is
        // deferred, so they still exist until the end of the frame.
        for ( int childIndex = 0; childIndex < tfChildren.Length; childIndex++ )
        {
            if ( null != tfChildren[childIndex] )
            {
                GameObject.Destroy( tfChildren[childIndex].gameObject );
            }
        }

        GameObject gobjMaster = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel( name );
        if ( null == gobjMaster )
        {
            return;
        }

        // Amulet info is read from the player's arena master hero, whichever clone the caller used
        // to pick the model.
        CHero tempMasterHero = cPlayer.GetMasterArena();
        if ( null == tempMasterHero )
        {
            return;
        }

        //神器 
        if ( tempMasterHero.m_lstAmuletInfo.Count != 0 )
        {
            // The amulet effect is parented to the "Bip01 Spine1" bone of the new model and turned
            // 90° about Z.
            Transform tf = gobjMaster.transform.GetBestAllChild( "Bip01 Spine1" );
            if ( null == tf )
            {
                return;
            }
            GameObject gobjEffect = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect( "TX_shenqibiaoshi" );
            if ( null == gobjEffect )
            {
                return;
            }
            gobjEffect.name = "AmuletEffect";
            gobjEffect.transform.InitParentAndTransform( tf );
            gobjEffect.transform.localEulerAngles = new Vector3( 0f, 0f, 90f );
            gobjEffect.SetActiveEx( true );
        }
        // 翅膀
        EquipData tempEquipData = CsharpSingleton<DataLoad>.Instance.GetEquipData( cPlayer.WingID );
        // Wings are added only when the player's wing ID maps to equip data and ShowWing is set.
        if ( null != tempEquipData && cPlayer.ShowWing )
        {
            Transform tf = gobjMaster.transform.GetBestAllChild( "Bip01 Spine1" );
            if ( null == tf )
            {
                return;
            }
            GameObject gobjWing = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel( tempEquipData.Model );
            if ( null == gobjWing )
            {
                return;
            }
            gobjWing.transform.InitParentAndTransform( tf );
        }
        PSRoleAnim anim = gobjMaster.GetComponent<PSRoleAnim>();
        if ( null == anim )
        {
            return;
        }
        // The model is parented under the avatar root at its origin, turned −140° about Y and
        // mirrored on X by the −1 scale.
        gobjMaster.transform.parent = avtarRoot;
        gobjMaster.transform.localPosition = Vector3.zero;
        gobjMaster.transform.localRotation = Quaternion.Euler( new Vector3( 0, -140, 0 ) );
        gobjMaster.transform.localScale = new Vector3( -1, 1, 1 );
        anim.Play( "Idle" );
    }

    void OnBuyAction( bool yes, object param )
    {
        if ( yes )
        {
            // The parameter is the cost pair from OnBtnCallFriend: Key is the item ID and Value is
            // the amount.
            KeyValuePair<int, int> cost = (KeyValuePair<int, int>)param;
            // Key 2 is checked against the player's Diamond balance instead of the inventory.
            // Example: a cost of (2, 50) with 30 diamonds opens the diamond purchase box.
            if ( cost.Key == 2 )
            {
                if ( PlayerData.Instance.Diamond >= cost.Value )
                {
                    NetMsg.Instance.SendMsgEngagementHelp();
                }
                else
                {
                    SceneCommon.Instance.OpenMessageBoxPurchase( PurchaseType.Diamond);
                }
            }
            else
            {
                // Any other key is looked up in the inventory. Having none of the item, or too
                // few, shows the same tip, and the help request is sent only when enough is held.
                CItem tempItem = PlayerData.Instance.GetItemFromID( cost.Key );
                if ( null == tempItem )
                {
                    SceneCommon.Instance.ShowTips( CsharpSingleton<DataLoad>.Instance.GetClientTips( "UI_Encounter3" ), true, TipsType.None );
                    return;
                }
                if ( tempItem.ItemNum >= cost.Value )
                {
                    NetMsg.Instance.SendMsgEngagementHelp();
                }
                else
                {
                    SceneCommon.Instance.ShowTips( CsharpSingleton<DataLoad>.Instance.GetClientTips( "UI_Encounter3" ), true, TipsType.None );
                }
            }
        }
    }
}
