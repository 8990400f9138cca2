/*
 * Runs a lineup screen where the player fills up to five positions of either the PvE lineup or the
 * five-hero PvP lineup, equips the hero at the selected position, and picks talent skills for up
 * to three slots that unlock by level. ArrayType says which lineup is edited and ArrayPos says
 * which position is selected; the Formation, Array and FormationIndex properties derive everything
 * else from these two fields and PlayerData. User actions only send requests through NetMsg, and
 * the screen redraws when PlayerData or MessageDispatcher events report the server's answer. For
 * that reason, every handler subscribed in OnEnable needs a matching removal in OnDisable.
 * InitArray must run before SelectArrayPos, because SelectArrayPos looks up highlights in the
 * PosList that InitArray builds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_FasetSetArry : UIForm
{
    /// <summary>
    /// When the selected position is empty, InitRole clears entries 0 to 7 of this list, so it must
    /// hold at least eight icons.
    /// </summary>
    [SerializeField]
    List<ItemIcon> ItemList = new List<ItemIcon>();
    /// <summary>
    /// The eight slot icons from Helmet to Amulet are redrawn together by InitEquip and lose their
    /// focus together in FocusSelect. Each icon is paired with one enumPartsType value in InitEquip
    /// and in the click handlers.
    /// </summary>
    [SerializeField]
    private ItemIcon Helmet;
    [SerializeField]
    private ItemIcon Shoulder;
    [SerializeField]
    private ItemIcon Armor;
    [SerializeField]
    private ItemIcon Shoes;
    [SerializeField]
    private ItemIcon Necklace;
    [SerializeField]
    private ItemIcon Weapon;
    [SerializeField]
    private ItemIcon Ring;
    [SerializeField]
    private ItemIcon Amulet;
    /// <summary>
    /// Anchors for the item description panel. Bag items open it at the left anchor and equipped
    /// slot items open it at the right anchor.
    /// </summary>
    [SerializeField]
    private Transform _ItemPosLeft;
    [SerializeField]
    private Transform _ItemPosRight;
    /// <summary>
    /// Bag panel listing equipment not used by the current lineup. It is rebuilt with Init after
    /// most lineup or item changes, and patched with OnRemoveItem or OnGainItem after each single
    /// put-on or take-off response.
    /// </summary>
    [SerializeField]
    private UI_ContainerEquipe m_ContainerEquipe;
    /// <summary>
    /// Parent of the hero model built by InitAvatar. It is hidden while the handbook UI is open and
    /// destroyed in OnDestroy.
    /// </summary>
    [SerializeField]
    GameObject m_AvatarRoot;
    [SerializeField]
    private UISprite m_SpriteJob;

    [SerializeField]
    private GameObject m_UpStar;
    [SerializeField]
    private UI_EmbattleArray m_Embattle;

    [SerializeField]
    private GameObject _effecGo;
    [SerializeField]
    private GameObject m_CharacterCamera;
    /// <summary>
    /// Position effect. It is hidden while the hero picker is open and shown again, after the blink
    /// delay or when the picker closes, only if the position holds a formation.
    /// </summary>
    [SerializeField]
    private GameObject m_texiao;
    /// <summary>
    /// Only one of the PvE and PvP lineup panels is active, chosen in OnShowForm. The two dropdown
    /// objects below are opened by ShowChangeArryButton and closed by the lineup switchers.
    /// </summary>
    [SerializeField]
    private GameObject m_FuBenArray;
    [SerializeField]
    private GameObject m_JJCArray;
    [SerializeField]
    private GameObject m_Fubenxiala;
    [SerializeField]
    private GameObject m_JJCxiala;

    /// <summary>
    /// These two sprites mark which of the two saved lineups, 1 or 2, is active. The code shows
    /// exactly one of them at a time.
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteHeroBGone;

    [SerializeField]
    private UISprite m_SpriteHeroTwo;


    /// <summary>
    /// Position backgrounds, indexed the same way as PosList. SelectArrayPos lights the background
    /// of each position whose formation holds a hero with a negative index.
    /// </summary>
    [SerializeField]
    List<UISprite> m_ZHUBG = new List<UISprite>();
    /// <summary>
    /// Highlight for each head slot, indexed like PosList, so highlight i belongs to lineup
    /// position PosList[i].
    /// </summary>
    [SerializeField]
    List<UISprite> SelectList = new List<UISprite>();
    /// <summary>
    /// Talent slot icons. InitSkill handles at most three of them, one per GiftSlot unlock level.
    /// Their click target is switched between opening the talent screen and removing a pre-selected
    /// skill.
    /// </summary>
    [SerializeField]
    List<SkillIcon> SkillList = new List<SkillIcon>();
    /// <summary>
    /// Head icons in sorted order. InitArray indexes entries 0 to 4, so this list needs five
    /// entries.
    /// </summary>
    [SerializeField]
    List<HeroHeadIcon> HeadList = new List<HeroHeadIcon>();
    [SerializeField]
    private UI_ItemDesc _ItemDes;
    /// <summary>
    /// Double-click targets for the eight slots. Start wires them to the take-off handlers.
    /// </summary>
    [SerializeField]
    private GameObject m_SpriteHelmet;
    [SerializeField]
    private GameObject m_SpriteShoulder;
    [SerializeField]
    private GameObject m_SpriteArmor;
    [SerializeField]
    private GameObject m_SpriteShoes;
    [SerializeField]
    private GameObject m_SpriteNecklace;
    [SerializeField]
    private GameObject m_SpriteWeapon;
    [SerializeField]
    private GameObject m_SpriteRing;
    [SerializeField]
    private GameObject m_SpriteAmulet;
    [SerializeField]
    private ItemIcon m_WingIcon;
    [SerializeField]
    private GameObject m_SpriteiconGobj;
    [SerializeField]
    GameObject m_ButtonExit;
    /// <summary>
    /// ShowButton hides this lock once the player reaches level 14.
    /// </summary>
    [SerializeField]
    GameObject m_StarLock;
    [SerializeField]
    UI_ChangeHero m_ChangeHerolst;
    /// <summary>
    /// One mark per equipment part, indexed by (int)part - 1. The list order must therefore follow
    /// enumPartsType starting from value 1. A mark is shown when GetOneKeyChangeEquip offers a
    /// replacement for that part.
    /// </summary>
    [SerializeField]
    List<GameObject> m_lstEquiMark = new List<GameObject>();
    /// <summary>
    /// Receives the avatar transform at the end of a successful InitAvatar.
    /// </summary>
    [SerializeField]
    PlayerScrutinizeControl m_PlayerControl;
    [SerializeField]
    UITexture m_TextureBG;
    [SerializeField]
    GameObject m_ChangeHero;
    [SerializeField]
    GameObject m_UpHero;
    [SerializeField]
    private UILabel _LabelTotalFightValue;
    [SerializeField]
    UILabel _labelUnlockTip1;
    [SerializeField]
    UILabel _labelUnlockTip2;
    [SerializeField]
    UILabel _labelUnlockTip3;
    /// <summary>
    /// Index of the item last opened in the description panel, from either the bag or a slot.
    /// Put-on, take-off and double-click removal all act on it. FastTakeoff resets it to 0.
    /// </summary>
    private int _ItemIndex;
    /// <summary>
    /// Job of the hero last drawn by InitRole. A value of -1 means no hero, and in that case
    /// OnUpdateArray skips the change-equipment prompt.
    /// </summary>
    private int JobType = -1;
    /// <summary>
    /// Filled by CanShowChangeEquipTip with the indexes of better items. If it is non-empty after a
    /// job change, OnUpdateArray opens a yes/no prompt.
    /// </summary>
    private List<int> m_lstEquipID = new List<int>();
    /// <summary>
    /// Maps head-slot order to lineup position. Entry i is the position shown by head icon i, and
    /// InitArray rebuilds the list on every call.
    /// </summary>
    private List<int> PosList = new List<int>();
    /// <summary>
    /// The server-side lineup kind that matches ArrayType. It is passed to ChoseArray when
    /// switching between saved lineups.
    /// </summary>
    private clientmsg.EFormationType MyFormationType;

    /// <summary>
    /// Talent selection grid and the panel that holds it. OnBtnSlotesSelect opens the panel and
    /// OnBtnSlotesConfirm closes it.
    /// </summary>
    [SerializeField]
    private UI_SkillIconGrid _GridSlote;
    [SerializeField]
    private GameObject _SlotesGo;

    [SerializeField]
    private UILabel m_LabelDesSkill;
    [SerializeField]
    private UITextList m_LabelText;
    [SerializeField]
    private UILabel m_LabelPower;
    [SerializeField]
    private ItemIcon _AmuletIcon;

    /// <summary>
    /// When false, InitRole opens the hero picker for an empty position. It is set to true after a
    /// lineup switch or a lineup response, so those refreshes do not open the picker.
    /// </summary>
    private bool ShowArry = true;
    /// <summary>
    /// Key of the selected position in EctypeArray or ArenaArray. It stays -1 until set, and
    /// InitHeroAttr treats a negative value as position 0.
    /// </summary>
    public int ArrayPos = -1;


    // 阵容类型
    private enumArray ArrayType = enumArray.MainArray;
    /// <summary>
    /// Current model instance. InitAvatar destroys it before building the next one.
    /// </summary>
    private GameObject Avatar;

    /// <summary>
    /// True while a one-key equip batch still has put-on responses outstanding. While it is true,
    /// InitSingleEquip skips the better-item marks.
    /// </summary>
    private bool OneKeyTakeClose = false;
    /// <summary>
    /// Parts sent by SendOnekeyEquipOn whose put-on response has not yet arrived.
    /// </summary>
    List<int> m_lstOneKeyTakeClose = new List<int>();
    /// <summary>
    /// Skill ids pre-selected in the talent grid, in slot order. OnBtnSlotesConfirm sends the first
    /// three.
    /// </summary>
    List<int> _selcetArray = new List<int>();

    /// <summary>
    /// The grid icon that currently has focus, so that selecting another icon can remove focus from
    /// it.
    /// </summary>
    private SkillIcon _TheLastSelectIcon;
    /// <summary>
    /// Counts OnItemInit callbacks since InitSloteUsedCommonSkill reset it to 0. Only the first
    /// icon receives the default focus.
    /// </summary>
    private int index = 0;

    /// <summary>
    /// Number of the active saved lineup of the current kind; ShowArryOne and ShowArryTwo set it to
    /// 1 or 2. Any other ArrayType gives 0. It is passed to GetRoleAttribute and to the equipment
    /// and achievement lookups.
    /// </summary>
    public int FormationIndex
    {
        get
        {
            if (ArrayType == enumArray.MainArray)
            {
                return PlayerData.Instance.PvEArray;
            }
            if (ArrayType == enumArray.PVPFiveArray)
            {
                return PlayerData.Instance.PvPArray;
            }
            return 0;
        }


    }
    /// <summary>
    /// Each read returns a new list copied from the dictionary values, so changes to the returned
    /// list never reach PlayerData. The order follows dictionary enumeration, which is why
    /// InitArray sorts a copy.
    /// </summary>
    public List<CFormation> Array
    {
        get
        {
            if (ArrayType == enumArray.MainArray)
                return new List<CFormation>(PlayerData.Instance.EctypeArray.Values);
            else
                return new List<CFormation>(PlayerData.Instance.ArenaArray.Values);
        }
    }
    /// <summary>
    /// Returns null when ArrayPos has no entry in the current dictionary, meaning the position is
    /// empty. Nearly every handler returns early in that case.
    /// </summary>
    public CFormation Formation
    {
        get
        {
            if (ArrayType == enumArray.MainArray && PlayerData.Instance.EctypeArray.ContainsKey(ArrayPos))
                return PlayerData.Instance.EctypeArray[ArrayPos];
            else if (ArrayType != enumArray.MainArray && PlayerData.Instance.ArenaArray.ContainsKey(ArrayPos))
                return PlayerData.Instance.ArenaArray[ArrayPos];

            return null;

        }
    }

    /// <summary>
    /// Start runs once per object, so the double-click bindings depend on the player's level at
    /// that moment. They are made only if the level reaches the configured "DoubleClick" value.
    /// </summary>
    void Start()
    {
        // 2018-12-11 需求如果达到开启等级初始化点击装备栏回调
        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("DoubleClick"))
        {
            UIEventListener.Get(m_SpriteHelmet).onDoubleClick += OnBtnHelmeTakeOff;
            UIEventListener.Get(m_SpriteShoulder).onDoubleClick += OnBtShoulderTakeOff;
            UIEventListener.Get(m_SpriteArmor).onDoubleClick += OnBtnArmorTakeOff;
            UIEventListener.Get(m_SpriteShoes).onDoubleClick += OnBtnShoesTakeOff;
            UIEventListener.Get(m_SpriteNecklace).onDoubleClick += OnBtnNecklaceTakeOff;
            UIEventListener.Get(m_SpriteWeapon).onDoubleClick += OnBtnWeaponTakeOff;
            UIEventListener.Get(m_SpriteRing).onDoubleClick += OnBtnRingTakeOff;
            UIEventListener.Get(m_SpriteAmulet).onDoubleClick += OnBtnAmuletTakeOff;
        }
        // These two subscriptions stay active while the form is disabled. They are removed only in
        // OnDestroy.
        CsharpSingleton<UIManager>.Instance.OnOpenUI += OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;
    }

    void OnEnable()
    {
        // The background texture is loaded on enable and set back to null in OnDisable.
        m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fenjiedi"), false);
        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("DoubleClick"))
        {
            // This handler is added only above the DoubleClick level but removed unconditionally
            // in OnDisable. In C#, removing a handler that was never added has no effect.
            m_ContainerEquipe.DelegateFastPutOn += FastPutOn;
        }
        //阵容界面点击事件
        m_Embattle.OnHeadClick = OnEmbattle;
        //阵容列表关闭
        m_Embattle.DelegateClose = EmbattleSelectClose;
        //选择职业
        m_ChangeHerolst.HeadClick += OnHeroHeadClick;
        //初始化装备选中事件
        m_ContainerEquipe.OnSelect += OnSelectItem;
        // 装备物品更新
        PlayerData.DelegateItemUpdate += OnItemUpdate;
        // 分解物品成功
        MessageDispatcher.msgFenJieItemRes += UpdateEquip;

        //英雄穿装备成功
        PlayerData.DelegateEquipPutOn += OnEquipPutOn;
        //英雄脱装备成功
        PlayerData.DelegateEquipTakeOff += OnEquipTakeOff;

        //设置阵容成功
        MessageDispatcher.msgUserSetFormationRes += OnUpdateArray;
        //技能升级成功返回
        MessageDispatcher.msgUserSkillUpRes += OnSkillUp;

        // Level changes redraw the head row, because heads show level and power.
        PlayerData.DelegateUpdateLevel += OnUpdateLevel;

        MessageDispatcher.msgSetSkillRes += OnMsgSetSkillRes;

        MessageDispatcher.msgUserTalentSkillUpRes += OnMsgUserTalentSkillUpRes;
    }

    /// <summary>
    /// Removes the UIManager subscriptions made in Start, then destroys the avatar root together
    /// with any model under it.
    /// </summary>
    void OnDestroy()
    {
        CsharpSingleton<UIManager>.Instance.OnOpenUI -= OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;
        if (null != m_AvatarRoot)
            GameObject.Destroy(m_AvatarRoot);
    }
    /// <summary>
    /// A skill-set response redraws the talent slots and the head row with its total power. Through
    /// InitSkill, this also restores the slots' normal click target after selection mode.
    /// </summary>
    void OnMsgSetSkillRes(msgSetSkillRes msg)
    {
        InitSkill();
        InitArray();
    }
    void OnMsgUserTalentSkillUpRes(clientmsg.msgUserTalentSkillUpRes msg)
    {
        InitSkill();
        InitArray();
    }
    /// <summary>
    /// The OnHeadClick and DelegateClose callbacks are plain assignments in OnEnable, so
    /// re-enabling replaces them instead of stacking them, and they are not cleared here.
    /// </summary>
    void OnDisable()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Embattle");
        m_TextureBG.SetTextureEx(null, true);
        m_ContainerEquipe.DelegateFastPutOn -= FastPutOn;
        m_ChangeHerolst.HeadClick -= OnHeroHeadClick;
        m_ContainerEquipe.OnSelect -= OnSelectItem;
        PlayerData.DelegateItemUpdate -= OnItemUpdate;
        PlayerData.DelegateEquipPutOn -= OnEquipPutOn;
        PlayerData.DelegateEquipTakeOff -= OnEquipTakeOff;
        MessageDispatcher.msgUserSetFormationRes -= OnUpdateArray;
        MessageDispatcher.msgUserSkillUpRes -= OnSkillUp;
        PlayerData.DelegateUpdateLevel -= OnUpdateLevel;
        MessageDispatcher.msgFenJieItemRes -= UpdateEquip;

        MessageDispatcher.msgSetSkillRes -= OnMsgSetSkillRes;
        MessageDispatcher.msgUserTalentSkillUpRes -= OnMsgUserTalentSkillUpRes;
    }

    //显示面板
    public override void OnShowForm(System.Object exData)
    {
        // exData must be a boxed int. A null value leaves the screen as it is. A value other than
        // 1 or 2 keeps the previous ArrayType but still refreshes everything below.
        if (exData == null)
            return;

        // 1 opens the PvP five-hero lineup and 2 opens the PvE lineup.
        int Tpye = (int)exData;

        m_AvatarRoot.SetActiveEx(true);


        // Both lineup markers are hidden first. Then lineup number 1 shows the first marker and
        // any other number shows the second.
        m_SpriteHeroBGone.SetActiveEx(false);
        m_SpriteHeroTwo.SetActiveEx(false);
        ShowAmuletIcon();
        if (Tpye == 1)
        {
            ArrayType = enumArray.PVPFiveArray;
            MyFormationType = clientmsg.EFormationType.eFormationType_PVPFive;
            m_FuBenArray.SetActiveEx(false);
            m_JJCArray.SetActiveEx(true);
            if (PlayerData.Instance.PvPArray == 1)
            {
                m_SpriteHeroBGone.SetActiveEx(true);
            }
            else
            {
                m_SpriteHeroTwo.SetActiveEx(true);
            }

        }
        else if (Tpye == 2)
        {
            ArrayType = enumArray.MainArray;
            MyFormationType = clientmsg.EFormationType.eFormationType_PVE;
            m_FuBenArray.SetActiveEx(true);
            m_JJCArray.SetActiveEx(false);
            if (PlayerData.Instance.PvEArray == 1)
            {
                m_SpriteHeroBGone.SetActiveEx(true);
            }
            else
            {
                m_SpriteHeroTwo.SetActiveEx(true);
            }

        }
        // On first open, ArrayPos is -1, so InitHeroAttr selects position 0. Setting ShowArry to
        // false next lets InitRole open the picker if that position is empty.
        InitHeroAttr(ArrayPos);
        ShowArry = false;
        InitRole();
        InitAvatar();

        InitUnlockSlot();
    }
    void ShowButton()
    {
        m_UpStar.SetActiveEx(true);
        m_ButtonExit.SetActiveEx(true);

        // The level 14 threshold is fixed in code, not read from DataLoad.
        if (PlayerData.Instance.Level >= 14)
        {
            m_StarLock.SetActiveEx(false);
        }

    }
    /// <summary>
    /// Hides the effect, waits, then reads Formation again. The effect returns only if the position
    /// selected when the timer ends holds a formation.
    /// </summary>
    IEnumerator wait(float time)
    {
        m_texiao.SetActiveEx(false);
        yield return new WaitForSeconds(time);
        CFormation formation = Formation;
        if (formation != null)
        {
            m_texiao.SetActiveEx(true);
        }
    }

    void ShowTXBlink()
    {
        StartCoroutine(wait(0.2f));
    }
    public void OnBtnHero0()
    {
        BtnHero(0);
    }
    public void OnBtnHero1()
    {
        BtnHero(1);
    }
    public void OnBtnHero2()
    {
        BtnHero(2);
    }
    public void OnBtnHero3()
    {
        BtnHero(3);
    }
    public void OnBtnHero4()
    {
        BtnHero(4);
    }
    /// <summary>
    /// Head buttons pass their display slot, and PosList turns it into a lineup position. With
    /// PosList [3,0,1,2,4], for example, button 0 selects position 3 and button 1 selects position
    /// 0.
    /// </summary>
    public void BtnHero(int index)
    {
        // The index is clamped to the size of EmbattleData's own Array, not to this form's list,
        // and is then used to read PosList.
        index = Mathf.Min(index, CsharpSingleton<EmbattleData>.Instance.Array.Count);
        SelectArrayPos(PosList[index]);
        ShowArry = false;
        _ItemDes.SetActiveEx(false);
        InitRole();
        InitAvatar();

        ShowTXBlink();
    }
    public void OnBtnChangeHero()
    {
        // Position 0 cannot be reassigned through the picker. A tip is shown instead.
        if (ArrayPos == 0)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl2"), true, TipsType.None);
            return;
        }
        // For an empty position, the tip is shown when the current lineup holds more formations
        // than RetinueList holds heroes. Otherwise the picker opens with the current lineup and
        // formation.
        if (Formation == null && Array.Count > PlayerData.Instance.RetinueList.Count)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl3"), true, TipsType.None);
            return;
        }

        m_Embattle.SetActiveEx(true);
        m_texiao.SetActiveEx(false);
        m_Embattle.InitArray(Array, Formation);
    }

    /// <summary>
    /// Sends one take-off request per equipped part and redraws nothing here. OnEquipTakeOff
    /// redraws on each response.
    /// </summary>
    public void OnBtnOff()
    {
        if (Formation == null || Formation.PartEquip.Count == 0)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl4"), true, TipsType.None);
            return;
        }
        foreach (KeyValuePair<clientmsg.enumPartsType, int> keyValue in Formation.PartEquip)
        {
            if (ArrayType == enumArray.MainArray)
            {
                NetMsg.Instance.SendEctypeOffEquip(ArrayPos, Formation.HeroIndex, keyValue.Value, PlayerData.Instance.PvEArray);
            }
            else
            {
                NetMsg.Instance.SendEctypeOffEquip(ArrayPos, Formation.HeroIndex, keyValue.Value, PlayerData.Instance.PvPArray);
            }
        }
    }
    /// <summary>
    /// Job switching needs the "MasterUnlock" level and at least two entries in MasterList. Below
    /// that level, the button does nothing and shows no tip.
    /// </summary>
    public void OnBtnSwitchJob()
    {
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock"))
        {
            return;
        }
        if (PlayerData.Instance.MasterList.Count < 2)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl5"), true, TipsType.None);
            return;
        }
        m_ChangeHerolst.SetActiveEx(true);
        m_ChangeHerolst.Init(Formation);
    }
    public void OnBtnSkill()
    {
        // Opens the profession UI with argument 2 and closes this form, unlike OnBtnSkillClick and
        // OnBtnTalentClick, which keep it open.
        SceneCommon.Instance.OpenUI(UIFlag.UI_Profession, 2);
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }
    //返回主界面
    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    public void OnBtnBagClose()
    {
        m_ContainerEquipe.SetActiveEx(false);
    }
    /// <summary>
    /// An empty position clears the slots, marks, power and buttons, and may open the picker. An
    /// occupied position draws power and job, rebuilds the bag and redraws the slots. Both cases
    /// then refresh the wing and amulet icons.
    /// </summary>
    public void InitRole()
    {
        CFormation formation = Formation;
        if (formation == null)
        {
            m_SpriteJob.SetActiveEx(false);
            for (int i = 0; i < 8; i++)
            {
                ItemList[i].NotShowBg();
            }
            if (!ShowArry)
            {
                OnBtnChangeHero();
            }
            for (int i = 0; i < m_lstEquiMark.Count; i++)
            {
                m_lstEquiMark[i].SetActiveEx(false);
            }
            JobType = -1;
            m_LabelPower.SetActiveEx(false);
            m_UpHero.SetActiveEx(false);
            m_ChangeHero.SetActiveEx(false);
            m_UpStar.SetActiveEx(false);
        }
        else
        {
            // If no hero data exists, the method returns before ShowWing and ShowAmuletIcon, so
            // the previous drawing stays on screen.
            CHero chero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, FormationIndex);
            if (chero == null)
                return;
            m_LabelPower.SetTextEx(chero.Power.ToString());
            m_LabelPower.SetActiveEx(true);

            m_SpriteJob.SetActiveEx(true);
            m_SpriteJob.SetSpriteEx(JobLogo(chero.JobLoaction), true);

            // The bag lists equipment not used by this lineup (GetEquipExcludeArray), and the
            // empty list passes no extra ids. The hero's level comes from GetCurHerLevel, which
            // returns -1 when the hero is unknown.
            m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArray(FormationIndex), new List<int>(), Formation, FormationIndex, GetCurHerLevel(formation.HeroIndex), SortType.BagSort, false, 0);
            InitEquip();
            // FocusSelect(null) removes focus from all eight slots.
            FocusSelect(null);
            // Stored so that OnUpdateArray can tell whether the hero now at this position has a
            // different job.
            JobType = (int)chero.JobLoaction;

            m_UpStar.SetActiveEx(true);
        }
        ShowWing();

        ShowAmuletIcon();
    }
    private void InitRolePower()
    {
        CFormation formation = Formation;
        if (formation == null)
            return;
        CHero chero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, FormationIndex);
        if (chero == null)
            return;

        m_LabelPower.SetTextEx(chero.Power.ToString());
    }
    /// <summary>
    /// Callback for the yes/no prompt opened in OnUpdateArray. Yes starts the one-key equip batch.
    /// </summary>
    void ChangeHeroAndChangeEquip(bool value, object parm)
    {
        if (value == true)
        {
            OnOneKeyTakeCloth();
        }
    }
    /// <summary>
    /// ClearSetStyle runs first, so the set-effect styles are rebuilt from scratch by each slot's
    /// ShowSetEffect.
    /// </summary>
    public void InitEquip()
    {

        ItemIcon.ClearSetStyle();
        InitSingleEquip(Helmet, enumPartsType.enumParts_Helmet);
        InitSingleEquip(Shoulder, enumPartsType.enumParts_Shoulder);
        InitSingleEquip(Armor, enumPartsType.enumParts_Armor);
        InitSingleEquip(Shoes, enumPartsType.enumParts_Shoes);
        InitSingleEquip(Necklace, enumPartsType.enumParts_Necklace);
        InitSingleEquip(Weapon, enumPartsType.enumParts_Weapon);
        InitSingleEquip(Ring, enumPartsType.enumParts_Ring);
        InitSingleEquip(Amulet, enumPartsType.enumParts_Amulet);
    }


    /// <summary>
    /// Maps a job to its sprite name. An unknown job gives an empty name.
    /// </summary>
    private string JobLogo(JobLocationType logo)
    {
        if (logo == JobLocationType.Physical)
            return "gong";
        else if (logo == JobLocationType.Defend)
            return "dun";
        else if (logo == JobLocationType.Magic)
            return "mo";
        else if (logo == JobLocationType.Cure)
            return "nai";

        return string.Empty;
    }
    /// <summary>
    /// The numbers passed to Takeoff are compared with EquipType: Weapon 1, Helmet 2, Shoulder 3,
    /// Armor 4, Shoes 5, Necklace 6, Ring 7, Amulet 8.
    /// </summary>
    public void OnBtnWeaponTakeOff(GameObject go)
    {
        Takeoff(1);
    }
    public void OnBtnHelmeTakeOff(GameObject go)
    {
        Takeoff(2);
    }
    public void OnBtShoulderTakeOff(GameObject go)
    {
        Takeoff(3);
    }
    public void OnBtnArmorTakeOff(GameObject go)
    {
        Takeoff(4);
    }
    public void OnBtnShoesTakeOff(GameObject go)
    {
        Takeoff(5);
    }
    public void OnBtnNecklaceTakeOff(GameObject go)
    {
        Takeoff(6);
    }
    public void OnBtnRingTakeOff(GameObject go)
    {
        Takeoff(7);
    }
    public void OnBtnAmuletTakeOff(GameObject go)
    {
        Takeoff(8);
    }
    /// <summary>
    /// Acts only on the item last opened in the description panel, and only if its EquipType equals
    /// i. For example, after the helmet was opened, a double-click on the helmet passes 2 and
    /// removes it, while a double-click on the ring passes 7 and does nothing.
    /// </summary>
    public void Takeoff(int i)
    {
        CItem itemInfo = PlayerData.Instance.GetItemFromIndex(_ItemIndex);
        if (itemInfo == null)
        {
            return;
        }
        if (itemInfo.EquipData == null)
        {
            return;
        }
        if (itemInfo.EquipData.EquipType == i)
        {
            FastTakeoff();
        }
    }
    /// <summary>
    /// Closes the description panel and sends a take-off request for _ItemIndex on the selected
    /// position, using the active lineup number of the current kind.
    /// </summary>
    private void FastTakeoff()
    {
        if (Formation == null)
        {
            return;
        }

        HideItem();

        if (ArrayType == enumArray.MainArray)
        {
            NetMsg.Instance.SendEctypeOffEquip(ArrayPos, Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvEArray);
        }
        else
        {
            NetMsg.Instance.SendEctypeOffEquip(ArrayPos, Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvPArray);
        }
        // After the reset, a later Takeoff looks up index 0 instead of the item just sent.
        _ItemIndex = 0;
    }
    /// <summary>
    /// Returns the item index of the replacement that GetOneKeyChangeEquip suggests for this part.
    /// 0 means no position, no hero or no replacement.
    /// </summary>
    private int GetOnekeyPartItemIndex(enumPartsType Part)
    {

        if (Formation == null)
        {
            return 0;
        }
        CHero chero = PlayerData.Instance.GetRoleAttribute(Formation.HeroIndex, FormationIndex);
        if (chero == null)
        {
            return 0;
        }

        CItem item = PlayerData.Instance.GetItemFromIndex(Formation.GetEquipFromPart(Part));
        CItem changeItem = PlayerData.Instance.GetOneKeyChangeEquip(Part, ArrayType, item, chero);
        if (changeItem == null)
        {
            return 0;
        }

        return (int)(changeItem.Index);
    }

    /// <summary>
    /// Draws one slot icon. The better-item mark is shown only outside a one-key batch. The icon
    /// gets the equipped item, a flag saying the hero's level is below the item's requirement, and
    /// the mark state.
    /// </summary>
    private void InitSingleEquip(ItemIcon icon, enumPartsType part)
    {
        CFormation formation = Formation;
        if (formation == null)
            return;
        bool havePart = false;


        // The mark is cleared first, so it stays hidden whenever OneKeyTakeClose is true.
        m_lstEquiMark[(int)part - 1].SetActiveEx(false);
        if (OneKeyTakeClose == false)
        {
            int ItemIndex = GetOnekeyPartItemIndex(part);
            m_lstEquiMark[(int)part - 1].SetActiveEx(ItemIndex != 0);
            havePart = ItemIndex != 0;
        }
        // With nothing equipped in this part, the icon shows no background and the mark keeps the
        // state set above.
        CItem item = PlayerData.Instance.GetItemFromIndex(formation.GetEquipFromPart(part));
        if (item == null)
        {
            icon.NotShowBg();
            return;
        }
        // This lookup uses the single-argument GetRoleAttribute. If it returns null, the item is
        // drawn without the level flag and without set effects.
        CHero chero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex);
        if (chero == null)
        {
            icon.Init(item, false, havePart, 0, 0);
            return;
        }
        EquipData equipData = item.EquipData;
        if (equipData == null)
        {
            return;
        }
        // Example: a hero at level 20 with an item needing level 30 gets the flag set to true.
        if ((int)chero.Level < equipData.LevelNeed)
        {

            icon.Init(item, true, havePart, 0, 0);
        }
        else
        {
            icon.Init(item, false, havePart, 0, 0);
        }
        icon.ShowSetEffect(Formation);
    }

    /// <summary>
    /// Rebuilds the hero model under m_AvatarRoot at 0.7 scale. It adds the player's wing to heroes
    /// with a negative index and an amulet effect when the hero carries amulets. Finally it
    /// restarts the position effect and points the scrutinize control at the model.
    /// </summary>
    public void InitAvatar()
    {

        if (null != Avatar)
        {
            // The old model is destroyed even when no new one can be built, so an empty position
            // shows no model.
            Destroy(Avatar);
        }
        if (Formation == null)
        {
            return;
        }
        // Hero data is read with FormationIndex, as InitRole reads it.
        CHero chero = PlayerData.Instance.GetRoleAttribute(Formation.HeroIndex, FormationIndex);
        if (chero == null)
        {
            return;
        }
        GameObject go = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(chero.Model);
        if (null == go)
        {
            return;
        }
        go.transform.InitParentAndTransform(m_AvatarRoot.transform);
        go.transform.SetLocalScale(0.7f);
        Avatar = go;
        // Masters use negative indexes; OnUpdateArray negates ProIndex for them. Only those heroes
        // get the wing model.
        if ((int)chero.Index < 0)
        {
            //英雄选择界面伙伴不显示翅膀
            EquipData wingInfo = CsharpSingleton<DataLoad>.Instance.GetEquipData(PlayerData.Instance.WingID);
            if (wingInfo != null && PlayerData.Instance.ShowWing == true)
            {
                // The wing and the amulet effect attach to this bone. A model without it gets
                // neither; it is already stored in Avatar.
                Transform wingRoot = go.transform.GetBestAllChild("Bip01 Spine1");
                if (null == wingRoot)
                {
                    return;
                }
                GameObject wingGameObject = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(wingInfo.Model);
                if (null == wingGameObject)
                {
                    return;
                }
                wingGameObject.transform.InitParentAndTransform(wingRoot);
            }
        }
        // 英雄身上添加饰品特效
        if (chero.m_lstAmuletInfo.Count != 0)
        {
            // The amulet effect attaches to the same bone as the wing. If the bone or the effect
            // is missing, the method returns before the steps at its end.
            Transform ToAmuletRoot = go.transform.GetBestAllChild("Bip01 Spine1");
            if (null == ToAmuletRoot)
            {
                return;
            }
            GameObject effectGo = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
            if (null == effectGo)
            {
                return;
            }
            // The effect is named "AmuletEffect" and turned 90 degrees about z after being
            // parented to the bone.
            effectGo.name = "AmuletEffect";
            effectGo.transform.InitParentAndTransform(ToAmuletRoot);
            effectGo.transform.localEulerAngles = new Vector3(0, 0, 90);
            effectGo.SetActiveEx(true);
        }

        // Switching the effect off and then on restarts it on each new model.
        _effecGo.SetActiveEx(false);
        _effecGo.SetActiveEx(true);
        // Reached only when no step above returned early.
        m_PlayerControl.InitScrutinize(Avatar.transform);
    }

    /// <summary>
    /// Handles a click in the job-change list. The hero is looked up with lineup 0 and placed at
    /// ArrayPos in the active lineup with the final flag set to true, whereas the hero picker sends
    /// false.
    /// </summary>
    private void OnHeroHeadClick(int index)
    {
        CHero chero = PlayerData.Instance.GetRoleAttribute(index, 0);
        if (chero == null)
        {
            return;
        }
        if (ArrayType == enumArray.PVPFiveArray)
        {
            NetMsg.Instance.SendEctypeOnArray(ArrayPos, PlayerData.Instance.PvPArray, index, true);
        }
        else
        {
            NetMsg.Instance.SendEctypeOnArray(ArrayPos, PlayerData.Instance.PvEArray, index, true);
        }
    }

    /// <summary>
    /// Handles a choice in the hero picker. An empty position, or a different hero, sends a
    /// placement request with a sound. Choosing the hero already at the position sends a removal
    /// request.
    /// </summary>
    private void OnEmbattle(int heroIndex)
    {
        m_Embattle.SetActiveEx(false);

        if (ArrayType == enumArray.PVPFiveArray)
        {
            if (Formation == null)
            {
                NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("xuanhzeduiyou"));
                NetMsg.Instance.SendEctypeOnArray(ArrayPos, PlayerData.Instance.PvPArray, heroIndex, false);
            }
            else
            {
                if (Formation.HeroIndex == heroIndex)
                {
                    NetMsg.Instance.SendEctypeOffArray(PlayerData.Instance.PvPArray, ArrayPos);
                }
                else
                {
                    NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("xuanhzeduiyou"));
                    NetMsg.Instance.SendEctypeOnArray(ArrayPos, PlayerData.Instance.PvPArray, heroIndex, false);
                }
            }
        }
        else
        {
            if (Formation == null)
            {
                NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("xuanhzeduiyou"));
                NetMsg.Instance.SendEctypeOnArray(ArrayPos, PlayerData.Instance.PvEArray, heroIndex, false);
            }
            else
            {
                if (Formation.HeroIndex == heroIndex)
                {
                    NetMsg.Instance.SendEctypeOffArray(PlayerData.Instance.PvEArray, ArrayPos);
                    m_texiao.SetActiveEx(false);
                    // Only in the PvE branch, the effect is hidden and the bag is rebuilt at once
                    // from the Formation as it was before the server's answer.
                    m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArray(FormationIndex), new List<int>(), Formation, FormationIndex, GetCurHerLevel(Formation.HeroIndex), SortType.BagSort, false, 0);
                }
                else
                {
                    NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("xuanhzeduiyou"));
                    NetMsg.Instance.SendEctypeOnArray(ArrayPos, PlayerData.Instance.PvEArray, heroIndex, false);
                    m_texiao.SetActiveEx(false);
                    m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArray(FormationIndex), new List<int>(), Formation, FormationIndex, GetCurHerLevel(Formation.HeroIndex), SortType.BagSort, false, 0);
                }
            }

        }
    }
    /// <summary>
    /// Returns the hero's level, or -1 when no hero exists for HeroIndex. The default HeroIndex is
    /// 0.
    /// </summary>
    public int GetCurHerLevel(int HeroIndex = 0)
    {
        CHero chero = PlayerData.Instance.GetRoleAttribute(HeroIndex);
        if (chero == null)
        {
            return -1;
        }
        return (int)(chero.Level);
    }

    /// <summary>
    /// Any item update redraws the role and rebuilds the bag. Because ShowArry is false, an empty
    /// position will open the picker.
    /// </summary>
    private void OnItemUpdate(CItem itemInfo)
    {
        ShowArry = false;
        InitRole();
        if (Formation != null)
        {
            m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArray(FormationIndex), new List<int>(), Formation, FormationIndex, GetCurHerLevel(Formation.HeroIndex), SortType.BagSort, false, 0);
        }
    }

    /// <summary>
    /// Removes focus from all eight slots, then gives focus to icon when it is not null.
    /// </summary>
    private void FocusSelect(ItemIcon icon)
    {
        Helmet.SetForcus(false);
        Shoulder.SetForcus(false);
        Armor.SetForcus(false);
        Shoes.SetForcus(false);
        Necklace.SetForcus(false);
        Weapon.SetForcus(false);
        Ring.SetForcus(false);
        Amulet.SetForcus(false);
        if (null != icon)
            icon.SetForcus(true);
    }

    /// <summary>
    /// Each slot click ends its own "Embattle" guide step, opens the slot in the description panel
    /// and moves focus to it.
    /// </summary>
    public void OnWeaponClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Weapon");
        OnPartClick(enumPartsType.enumParts_Weapon, Weapon);
        FocusSelect(Weapon);
    }

    public void OnArmorClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Armor");
        OnPartClick(enumPartsType.enumParts_Armor, Armor);
        FocusSelect(Armor);
    }

    public void OnShoesClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Shoes");
        OnPartClick(enumPartsType.enumParts_Shoes, Shoes);
        FocusSelect(Shoes);
    }

    public void OnRingClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Ring");
        OnPartClick(enumPartsType.enumParts_Ring, Ring);
        FocusSelect(Ring);
    }
    public void OnAmuletClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Amulet");
        OnPartClick(enumPartsType.enumParts_Amulet, Amulet);
        this.FocusSelect(this.Amulet);
    }
    public void OnNecklaceClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Necklace");
        OnPartClick(enumPartsType.enumParts_Necklace, Necklace);
        FocusSelect(Necklace);
    }

    public void OnShoulderClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Shoulder");
        OnPartClick(enumPartsType.enumParts_Shoulder, Shoulder);
        FocusSelect(Shoulder);
    }

    public void OnHelmetClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Helmet");
        OnPartClick(enumPartsType.enumParts_Helmet, Helmet);
        FocusSelect(Helmet);
    }


    /// <summary>
    /// An occupied slot opens the description at the right anchor with take-off as its action. An
    /// empty slot closes the panel.
    /// </summary>
    private void OnPartClick(enumPartsType part, ItemIcon Icon)
    {
        if (!Icon.IsEmpty())
        {
            _ItemIndex = Icon.Index;
            _ItemDes.Init(Icon.Index, Formation, false);
            _ItemDes.transform.position = _ItemPosRight.position;
            _ItemDes.OnDelegateTakeOff = OnItemEquipeClick;
            _ItemDes.OnDelegateExit = OnItemCancelClick;

            _ItemDes.transform.parent.SetActiveEx(true);
        }
        else
        {
            HideItem();
        }
    }

    /// <summary>
    /// A bag item opens the description at the left anchor with put-on as its action. Both actions
    /// go to OnItemEquipeClick, which chooses the direction itself.
    /// </summary>
    public void OnSelectItem(ItemIcon icon)
    {
        _ItemIndex = icon.Index;
        _ItemDes.Init(icon.Index, Formation, false);
        _ItemDes.transform.position = _ItemPosLeft.position;
        _ItemDes.OnDelegateTakeOn = OnItemEquipeClick;
        _ItemDes.OnDelegateExit = OnItemCancelClick;

        _ItemDes.transform.parent.SetActiveEx(true);
    }
    /// <summary>
    /// Ignores icon and acts on _ItemIndex, which OnSelectItem or OnPartClick last set.
    /// </summary>
    public void FastPutOn(ItemIcon icon)
    {
        OnItemEquipeClick();
    }

    public void OnItemCancelClick()
    {
        HideItem();
    }

    public void OnBtnEquipeSet()
    {
        if (Formation != null)
        {
            SceneCommon.Instance.ShowEquipeSetTip(Formation, true);
        }
    }

    /// <summary>
    /// While the handbook UI is open, the avatar is hidden and the handbook lookup is switched off
    /// for the current formation. Closing the handbook switches both back on.
    /// </summary>
    private void OnOpenUI(UIForm ui)
    {
        if (ui.UIID == UIFlag.UI_Book)
        {
            OtherUIEvent(false);
        }
    }

    private void OnCloseUI(UIFlag flag)
    {
        if (flag == UIFlag.UI_Book)
        {
            OtherUIEvent(true);
        }
    }

    private void OtherUIEvent(bool value)
    {
        if (Formation != null)
        {
            CsharpSingleton<UICommom>.Instance.SetHandBookLookUp(Formation, this.gameObject, value);
        }
        m_AvatarRoot.SetActiveEx(value);
    }
    /// <summary>
    /// Closes the description panel and switches the character camera back on.
    /// </summary>
    private void HideItem()
    {
        _ItemDes.SetActiveEx(false);
        m_CharacterCamera.SetActiveEx(true);
    }

    /// <summary>
    /// Puts _ItemIndex on the hero at the selected position when it is not equipped in this
    /// formation, and takes it off when it is. A put-on first checks the item's level requirement.
    /// </summary>
    public void OnItemEquipeClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "PutOn");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "TakeOff");
        if (Formation == null)
            return;

        if (!Formation.PartEquip.ContainsValue(_ItemIndex))
        {
            CItem item = PlayerData.Instance.GetItemFromIndex(_ItemIndex);
            if (item == null)
            {
                return;
            }
            EquipData equipData = item.EquipData;
            if (equipData == null)
            {
                return;
            }
            // 2018-12-5 需求点击装备不判断穿戴英雄
            CHero chero = PlayerData.Instance.GetRoleAttribute(Formation.HeroIndex, 0);
            if (chero == null)
            {
                return;
            }
            // Example: an item needing level 40 on a level 35 hero shows a tip and sends nothing.
            if (equipData.LevelNeed > chero.Level)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl6"), true, TipsType.None);
                return;
            }
            HideItem();
            if (ArrayType == enumArray.MainArray)
            {
                NetMsg.Instance.SendEctypeOnEquip(ArrayPos, Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvEArray);
            }
            else
            {
                NetMsg.Instance.SendEctypeOnEquip(ArrayPos, Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvPArray);
            }
        }
        else
        {
            HideItem();
            if (ArrayType == enumArray.MainArray)
            {
                NetMsg.Instance.SendEctypeOffEquip(ArrayPos, Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvEArray);
            }
            else
            {
                NetMsg.Instance.SendEctypeOffEquip(ArrayPos, Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvPArray);
            }

        }
    }
    /// <summary>
    /// Opens the saved-lineup dropdown that matches the current lineup kind.
    /// </summary>
    public void ShowChangeArryButton()
    {
        if (ArrayType == enumArray.PVPFiveArray)
        {
            m_JJCxiala.SetActiveEx(true);
        }

        else
        {
            m_Fubenxiala.SetActiveEx(true);
        }
    }
    /// <summary>
    /// Switches to saved lineup 1 of the current kind and selects position 0. The new lineup number
    /// is written into PlayerData before the ChoseArray request is sent, so every refresh below
    /// already reads lineup 1.
    /// </summary>
    public void ShowArryOne()
    {
        ArrayPos = 0;
        if (ArrayType == enumArray.PVPFiveArray)
        {
            PlayerData.Instance.PvPArray = 1;
            MyFormationType = clientmsg.EFormationType.eFormationType_PVPFive;
            ArrayType = enumArray.PVPFiveArray;
            NetMsg.Instance.ChoseArray(PlayerData.Instance.PvPArray, MyFormationType);
            m_JJCxiala.SetActiveEx(false);
        }
        else
        {
            PlayerData.Instance.PvEArray = 1;
            MyFormationType = clientmsg.EFormationType.eFormationType_PVE;
            ArrayType = enumArray.MainArray;
            NetMsg.Instance.ChoseArray(PlayerData.Instance.PvEArray, MyFormationType);
            m_Fubenxiala.SetActiveEx(false);
        }


        m_SpriteHeroBGone.SetActiveEx(true);
        m_SpriteHeroTwo.SetActiveEx(false);
        // ShowArry is true, so an empty position 0 does not open the picker. InitRole runs before
        // SelectArrayPos, which works because ArrayPos is already 0.
        InitArray();
        ShowArry = true;
        InitRole();
        InitAvatar();
        SelectArrayPos(ArrayPos);

        CsharpSingleton<UICommom>.Instance.ChangeArray();
    }
    /// <summary>
    /// The wing icon shows only when WingID is non-zero and the selected formation's HeroIndex is 0
    /// or below. HeroIndex above 0 hides both the icon and its frame. An empty position hides the
    /// icon only.
    /// </summary>
    public void ShowWing()
    {
        m_WingIcon.SetActiveEx(true);
        m_SpriteiconGobj.SetActiveEx(true);
        if (PlayerData.Instance.WingID == 0)
        {
            m_WingIcon.SetActiveEx(false);
        }
        else
        {
            if (null != m_WingIcon)
            {
                m_WingIcon.SetActiveEx(true);
                m_WingIcon.Init0(PlayerData.Instance.WingID, 0, false);
                m_SpriteiconGobj.SetActiveEx(true);
            }
        }
        if (Formation == null)
        {
            m_WingIcon.SetActiveEx(false);
            return;
        }
        else if (Formation.HeroIndex > 0)
        {
            m_WingIcon.SetActiveEx(false);
            m_SpriteiconGobj.SetActiveEx(false);
        }


    }
    /// <summary>
    /// Same as ShowArryOne, but for lineup 2, and here SelectArrayPos runs before InitRole.
    /// </summary>
    public void ShowArryTwo()
    {
        ArrayPos = 0;
        if (ArrayType == enumArray.PVPFiveArray)
        {
            PlayerData.Instance.PvPArray = 2;
            MyFormationType = clientmsg.EFormationType.eFormationType_PVPFive;
            ArrayType = enumArray.PVPFiveArray;
            NetMsg.Instance.ChoseArray(PlayerData.Instance.PvPArray, MyFormationType);
            m_JJCxiala.SetActiveEx(false);
        }
        else
        {
            PlayerData.Instance.PvEArray = 2;
            MyFormationType = clientmsg.EFormationType.eFormationType_PVE;
            ArrayType = enumArray.MainArray;
            NetMsg.Instance.ChoseArray(PlayerData.Instance.PvEArray, MyFormationType);
            m_Fubenxiala.SetActiveEx(false);
        }

        m_SpriteHeroBGone.SetActiveEx(false);
        m_SpriteHeroTwo.SetActiveEx(true);
        InitArray();
        SelectArrayPos(ArrayPos);
        ShowArry = true;
        InitRole();
        InitAvatar();
        CsharpSingleton<UICommom>.Instance.ChangeArray();
    }


    /// <summary>
    /// Handles the lineup response. It closes the job list and redraws the heads. For a placement,
    /// it also plays the hero's voice, offers better equipment after a job change and refreshes
    /// achievements. It then redraws the role and model. Any early return skips those last
    /// refreshes.
    /// </summary>
    private void OnUpdateArray(clientmsg.msgUserSetFormationRes msg)
    {
        m_ChangeHerolst.SetActiveEx(false);
        InitArray();
        ShowArry = true;
        // For a placement (b_up), the current position stays selected. Otherwise position 0 is
        // selected.
        if (msg.b_up)
        {
            SelectArrayPos(ArrayPos);
            int roleIndex;
            // Masters are sent as a job id and looked up with the negated ProIndex, the
            // negative-index convention that InitAvatar relies on.
            if (msg.formation.b_master)
            {
                Job jop = CsharpSingleton<DataLoad>.Instance.GetJob((int)msg.formation.role_index);
                if (jop == null)
                {
                    return;
                }
                roleIndex = -jop.ProIndex;
            }
            else
            {
                roleIndex = (int)msg.formation.role_index;
            }
            CHero chero = PlayerData.Instance.GetRoleAttribute(roleIndex, (int)msg.formation_index);
            if (chero == null)
            {
                return;
            }
            CsharpSingleton<PSVoiceManager>.Instance.PlayVoice(transform, chero.Model, VoiceType.Born, null);
            // Runs only when a hero was drawn before and the jobs differ. For example, JobType 1
            // followed by a hero with job 2 collects replacements for all eight parts, and prompts
            // if at least one was found.
            if (JobType != -1 && (int)chero.JobLoaction != JobType)
            {
                m_lstEquipID = new List<int>();
                CanShowChangeEquipTip(enumPartsType.enumParts_Helmet, (int)chero.Level);
                CanShowChangeEquipTip(enumPartsType.enumParts_Armor, (int)chero.Level);
                CanShowChangeEquipTip(enumPartsType.enumParts_Shoulder, (int)chero.Level);
                CanShowChangeEquipTip(enumPartsType.enumParts_Shoes, (int)chero.Level);
                CanShowChangeEquipTip(enumPartsType.enumParts_Necklace, (int)chero.Level);
                CanShowChangeEquipTip(enumPartsType.enumParts_Weapon, (int)chero.Level);
                CanShowChangeEquipTip(enumPartsType.enumParts_Ring, (int)chero.Level);
                CanShowChangeEquipTip(enumPartsType.enumParts_Amulet, (int)chero.Level);
                if (m_lstEquipID.Count > 0)
                {
                    SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl7"), ChangeHeroAndChangeEquip, null);
                }
                JobType = (int)chero.JobLoaction;
            }


            // These achievement ids are refreshed for the active lineup after each placement.
            List<int> AchiLst = new List<int>();
            AchiLst.Add(2);
            AchiLst.Add(4);
            AchiLst.Add(5);
            AchiLst.Add(6);
            AchiLst.Add(28);
            AchiLst.Add(29);
            CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmtArray(AchiLst, FormationIndex);

        }
        else
        {
            SelectArrayPos(0);
        }
        InitRole();
        InitAvatar();
        CsharpSingleton<UICommom>.Instance.ChangeArray();
    }
    /// <summary>
    /// Each put-on response removes its part from the pending batch. Slots, power and achievements
    /// are redrawn only once the batch is empty. For example, with three parts sent, the first two
    /// responses only shrink the list and the third triggers the redraw. A single put-on outside a
    /// batch redraws at once.
    /// </summary>
    private void OnEquipPutOn(int arrayIndex, int arrayPos, enumPartsType part, int itemIndex)
    {
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhuangbei-chuan"));
        ShowArry = false;
        if (m_lstOneKeyTakeClose.Count != 0)
        {
            m_lstOneKeyTakeClose.Remove((int)part);
            OneKeyTakeClose = true;
        }
        if (m_lstOneKeyTakeClose.Count == 0)
        {
            OneKeyTakeClose = false;
            InitEquip();
            InitRolePower();

            //如果穿装备成功后和战力相关的成就
            List<Achievement> achievementlst = new List<Achievement>(CsharpSingleton<AchievementData>.Instance.GetNeedAchievementByType(9));
            // Each type-9 achievement is checked against the current formation.
            if (!achievementlst.IsNullOrEmpty())
            {
                foreach (Achievement achievement in achievementlst)
                {
                    if (null != Formation)
                    {
                        CsharpSingleton<AchievementData>.Instance.HaveSpecialEquipCountOnHero(achievement, Formation, FormationIndex);
                    }
                }
            }

            List<int> achi3Lst = new List<int>();
            achi3Lst.Add(10);
            CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmtArray(achi3Lst, FormationIndex);

        }
        // The item leaves the bag even while a batch is still pending.
        m_ContainerEquipe.OnRemoveItem(itemIndex);
    }

    /// <summary>
    /// Redraws slots and power, and puts the removed item back into the bag.
    /// </summary>
    private void OnEquipTakeOff(int arrayIndex, int arrayPos, enumPartsType part, int itemIndex)
    {
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhuangbei-tuo"));
        ShowArry = false;
        InitEquip();
        InitRolePower();
        m_ContainerEquipe.OnGainItem(PlayerData.Instance.GetItemFromIndex(itemIndex));

    }

    /// <summary>
    /// Sends up to eight put-on requests in a fixed part order. A part is skipped when it has no
    /// replacement or the hero's level is too low for the item.
    /// </summary>
    public void OnOneKeyTakeCloth()
    {
        if (Formation == null)
        {
            return;
        }
        CHero chero = PlayerData.Instance.GetRoleAttribute(Formation.HeroIndex, FormationIndex);
        if (chero == null)
        {
            return;
        }
        SendOnekeyEquipOn(enumPartsType.enumParts_Helmet, (int)chero.Level);
        SendOnekeyEquipOn(enumPartsType.enumParts_Armor, (int)chero.Level);
        SendOnekeyEquipOn(enumPartsType.enumParts_Shoulder, (int)chero.Level);
        SendOnekeyEquipOn(enumPartsType.enumParts_Shoes, (int)chero.Level);
        SendOnekeyEquipOn(enumPartsType.enumParts_Necklace, (int)chero.Level);
        SendOnekeyEquipOn(enumPartsType.enumParts_Weapon, (int)chero.Level);
        SendOnekeyEquipOn(enumPartsType.enumParts_Ring, (int)chero.Level);
        SendOnekeyEquipOn(enumPartsType.enumParts_Amulet, (int)chero.Level);
    }
    private void SendOnekeyEquipOn(enumPartsType Part, int level)
    {
        int changeItemID = GetOnekeyPartItemIndex(Part, level);
        if (changeItemID == 0)
        {
            return;
        }
        if (EuipeVerify(changeItemID) == false)
        {
            return;
        }
        if (ArrayType == enumArray.MainArray)
        {
            NetMsg.Instance.SendEctypeOnEquip(ArrayPos, Formation.HeroIndex, changeItemID, PlayerData.Instance.PvEArray);
        }
        else
        {
            NetMsg.Instance.SendEctypeOnEquip(ArrayPos, Formation.HeroIndex, changeItemID, PlayerData.Instance.PvPArray);
        }
        // The part is recorded only after its request is sent, so OnEquipPutOn counts down exactly
        // the requests made.
        m_lstOneKeyTakeClose.Add((int)Part);
    }
    /// <summary>
    /// Returns true when the item exists, is equipment, and the hero at this position, looked up
    /// with lineup 0, meets its level requirement.
    /// </summary>
    private bool EuipeVerify(int Index)
    {
        CItem item = PlayerData.Instance.GetItemFromIndex(Index);
        if (item == null)
        {
            return false;
        }
        EquipData equipData = item.EquipData;
        if (equipData == null)
        {
            return false;
        }

        // 2018-12-5 需求点击装备不判断穿戴英雄
        CHero chero = PlayerData.Instance.GetRoleAttribute(Formation.HeroIndex, 0);
        if (chero == null)
        {
            return false;
        }
        if (equipData.LevelNeed > chero.Level)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Adds the index of the replacement for Part, if any, to m_lstEquipID. The level argument is
    /// not read.
    /// </summary>
    private void CanShowChangeEquipTip(enumPartsType Part, int level)
    {
        if (Formation == null)
        {
            return;
        }
        CHero chero = PlayerData.Instance.GetRoleAttribute(Formation.HeroIndex, FormationIndex);
        if (chero == null)
        {
            return;
        }

        CItem item = PlayerData.Instance.GetItemFromIndex(Formation.GetEquipFromPart(Part));
        CItem changeItem = PlayerData.Instance.GetOneKeyChangeEquip(Part, ArrayType, item, chero);
        if (changeItem == null)
        {
            return;
        }
        m_lstEquipID.Add((int)(changeItem.Index));
    }
    /// <summary>
    /// Same lookup as the one-argument overload but without its Formation check, so callers check
    /// Formation first.
    /// </summary>
    private int GetOnekeyPartItemIndex(enumPartsType Part, int level)
    {
        CHero chero = PlayerData.Instance.GetRoleAttribute(Formation.HeroIndex, FormationIndex);
        if (chero == null)
        {
            return 0;
        }

        CItem item = PlayerData.Instance.GetItemFromIndex(Formation.GetEquipFromPart(Part));
        CItem changeItem = PlayerData.Instance.GetOneKeyChangeEquip(Part, ArrayType, item, chero);
        if (changeItem == null)
        {
            return 0;
        }
        return (int)(changeItem.Index);
    }
    private void CloseHero()
    {
        ShowButton();
    }
    public void CloseChangeJob()
    {
        m_ChangeHerolst.SetActiveEx(false);
    }
    //阵容界面关闭
    private void EmbattleSelectClose()
    {
        // When the picker closes, the position effect returns only if the position holds a
        // formation.
        if (Formation == null)
        {
            return;
        }
        m_texiao.SetActiveEx(true);
    }

    /// <summary>
    /// A skill-up response redraws the head row and the role.
    /// </summary>
    private void OnSkillUp(msgUserSkillUpRes msg)
    {
        InitArray();
        InitRole();
    }
    private void AckFenJie(msgFenJieItemRes msg)
    {
        InitRole();
    }

    public void CloseChoseArray()
    {
        m_Fubenxiala.SetActiveEx(false);
        m_JJCxiala.SetActiveEx(false);
    }
    public void BtnEatExp()
    {
        if (Formation == null)
        {
            return;
        }

    }
    /// <summary>
    /// A level change redraws only the head row.
    /// </summary>
    void OnUpdateLevel(int index, int oldLevel, int oldExp, int newLevel, int newExp)
    {
        InitArray();
    }
    /// <summary>
    /// A negative pos selects position 0. InitArray runs before SelectArrayPos so that PosList is
    /// current.
    /// </summary>
    public void InitHeroAttr(int pos = 0)
    {
        int flag = 0;
        if (pos >= 0)
        {
            flag = pos;
        }

        InitSkill();

        InitArray();
        SelectArrayPos(flag);
    }


    public void OnBtnSkillClick()
    {
        _ItemDes.SetActiveEx(false);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Profession, 2);
    }


    /// <summary>
    /// Fills the talent slots. Used common skills fill the first slots in dictionary order, and the
    /// remaining slots are hidden. Each slot also gets its unlock level from GiftSlot1 to
    /// GiftSlot3. At most three slots are handled.
    /// </summary>
    private void InitSkill()
    {
        int[] fri = new int[] { CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1"), CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2"), CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3") };
        List<clientmsg.CommonSkillInfo> commonSkillInfo = new List<clientmsg.CommonSkillInfo>(PlayerData.Instance.UsedCommSkillInfo.Values);
        for (int i = 0; i < SkillList.Count; i++)
        {
            // fri holds three unlock levels, so any slot beyond the third is left as it is.
            if (i >= fri.Length)
                return;
            // 绑定回调事件
            SkillList[i].DelegateClick = this.OnTalentSkillClik;
            // 判断通用技能大于要解锁的天赋数则展示对应数据
            if (i < commonSkillInfo.Count)
            {
                // Example: with one used skill, slot 0 shows it with unlock level fri[0], and
                // slots 1 and 2 are hidden.
                SkillList[i].Init((int)(commonSkillInfo[i].skillid), (int)(commonSkillInfo[i].level), fri[i], 0);
            }
            // 隐藏小于解锁天赋数的天赋
            else
            {
                SkillList[i].SetActiveEx(false);
                // A hidden slot that is still locked gets level 0. An unlocked hidden slot gets
                // the player's level.
                if (fri[i] > PlayerData.Instance.Level)
                {
                    SkillList[i].Init(0, 0, fri[i], 0);
                }
                else
                {
                    // 未点开状态初始化数据
                    SkillList[i].Init(0, PlayerData.Instance.Level, fri[i], 0);
                }
            }
        }
    }
    void OnTalentSkillClik(SkillIcon icon)
    {
        //需求点击技能栏跳转天赋界面
        this.OnBtnTalentClick();
    }
    // 显示装备的饰品
    private void ShowAmuletIcon()
    {
        // 没有英雄直接隐藏
        if (Formation == null)
        {
            this._AmuletIcon.SetActiveEx(false);
            return;
        }
        // If no hero data exists, the method returns without changing the icon's visibility.
        CHero chero = PlayerData.Instance.GetRoleAttribute(this.Formation.HeroIndex, this.FormationIndex);
        if (chero == null)
        {
            return;
        }
        if (chero.m_lstAmuletInfo.IsNullOrEmpty())
        {
            this._AmuletIcon.SetActiveEx(false);
            return;
        }
        else
        {
            if (chero.m_lstAmuletInfo.IsNullOrEmpty()) return;
            // Only the first amulet entry is shown, with the rank from its amulet data.
            AmuletData tempAmuletdata = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex((int)(chero.m_lstAmuletInfo[0].relicindex));
            if (tempAmuletdata == null) return;
            this._AmuletIcon.Init((int)chero.m_lstAmuletInfo[0].itemid, 0, tempAmuletdata.Rank);
            this._AmuletIcon.SetActiveEx(true);
        }
    }
    /// <summary>
    /// Below the "TalentLevel" level, a tip is shown instead of the profession UI.
    /// </summary>
    public void OnBtnTalentClick()
    {
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("TalentLevel"))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("HeroMgr1"), true, TipsType.None);
            return;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_Profession, 2);
    }

    /// <summary>
    /// Sorts the lineup's formations and draws up to five head icons with the total power. It also
    /// rebuilds PosList: first the sorted positions, then any of positions 1 to 4 not yet present.
    /// </summary>
    public void InitArray()
    {
        if (Array.IsNullOrEmpty()) return;
        List<CFormation> formations = new List<CFormation>(Array);
        // The sort orders by the hero's Position. On a tie, the formation with the earlier UpTime
        // gets one subtracted and comes first. For example, two heroes at Position 3 with UpTime
        // 100 and 200 compare as 2 - 3 = -1. If either hero is missing, the comparison returns 0.
        formations.Sort((CFormation a, CFormation b) =>
        {
            CHero chero1 = PlayerData.Instance.GetRoleAttribute(a.HeroIndex);
            if (chero1 == null)
                return 0;
            int colorLevel1 = chero1.Position;
            CHero chero2 = PlayerData.Instance.GetRoleAttribute(b.HeroIndex);
            if (chero2 == null)
                return 0;
            int colorLevel2 = chero2.Position;
            if (colorLevel1 == colorLevel2)
            {
                if (a.UpTime < b.UpTime)
                    colorLevel1--;
                else if (a.UpTime > b.UpTime)
                    colorLevel2--;
            }
            return colorLevel1 - colorLevel2;
        });
        // PosList is cleared here, so a return from the loop below leaves it partly filled and
        // leaves the total power label unchanged.
        PosList.Clear();
        int fightValue = 0;
        for (int i = 0; i < 5; i++)
        {
            if (i < formations.Count)
            {
                CHero chero = PlayerData.Instance.GetRoleAttribute(formations[i].HeroIndex, FormationIndex);
                // A missing hero ends the method, so later head icons keep their old state.
                if (chero == null)
                {
                    return;
                }
                HeadList[i].SetActiveEx(true);
                HeadList[i].SetHeadImageValue(chero.Head);
                HeadList[i].SetStarsValue((int)chero.Star);
                HeadList[i].SetLevelValue(chero.Level.ToString());
                HeadList[i].ShowTag(true, true, false);
                PosList.Add(formations[i].ArrayPos);
                fightValue += (int)chero.Power;
            }
            else
            {
                HeadList[i].SetActiveEx(false);
            }
        }
        // Fills PosList with the empty positions. For example, formations sorted at positions 3
        // and 0 give [3,0,1,2,4]. Position 0 is never added by this loop.
        for (int i = 1; i < 5; i++)
        {
            if (!PosList.Contains(i))
            {
                PosList.Add(i);
            }
        }
        //  2018-12-13 需求英雄战力不需要再排序,使用排序后的值
        _LabelTotalFightValue.SetTextEx(fightValue.ToString());
    }
    /// <summary>
    /// Position 0 has no change-hero button, and its level-up button depends on "MasterUnlock".
    /// Every other position shows the change button instead.
    /// </summary>
    void JudgeCharacter(int i)
    {

        if (i == 0)
        {
            m_ChangeHero.SetActiveEx(false);
            m_UpHero.SetActiveEx(PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock"));
        }
        else
        {
            m_ChangeHero.SetActiveEx(true);
            m_UpHero.SetActiveEx(false);
        }
    }
    /// <summary>
    /// Sets ArrayPos and lights the head highlight at PosList.IndexOf(pos). A position missing from
    /// PosList lights none. For an occupied position, it then lights the backgrounds of master
    /// positions and sets the buttons.
    /// </summary>
    public void SelectArrayPos(int pos)
    {
        ArrayPos = pos;
        for (int i = 0; i < SelectList.Count; i++)
        {
            // With PosList [3,0,1,2,4] and pos 0, only highlight 1 is lit.
            if (PosList.IndexOf(ArrayPos) == i)
            {
                SelectList[i].SetActiveEx(true);
            }
            else
            {
                SelectList[i].SetActiveEx(false);
            }
        }
        if (Formation == null)
            return;
        // Each pass clears one background and then relights every master position, so after the
        // last pass exactly the master positions are lit.
        for (int i = 0; i < m_ZHUBG.Count; i++)
        {
            m_ZHUBG[i].SetActiveEx(false);
            for (int j = 0; j < Array.Count; j++)
            {
                if (Array[j].HeroIndex < 0)
                {
                    // A position missing from PosList lights no background.
                    int bgIndex = PosList.IndexOf(Array[j].ArrayPos);
                    if (bgIndex >= 0)
                    {
                        m_ZHUBG[bgIndex].SetActiveEx(true);
                    }
                }
            }
        }

        JudgeCharacter(pos);

    }

    /// <summary>
    /// Each tip label shows the unlock level of its slot and stays visible while the player's level
    /// is below that level.
    /// </summary>
    void InitUnlockSlot()
    {
        _labelUnlockTip1.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FasetSetArry1").FormatEx(CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1")));
        _labelUnlockTip1.SetActiveEx(PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1"));
        _labelUnlockTip2.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FasetSetArry1").FormatEx(CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2")));
        _labelUnlockTip2.SetActiveEx(PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2"));
        _labelUnlockTip3.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FasetSetArry1").FormatEx(CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3")));
        _labelUnlockTip3.SetActiveEx(PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3"));
    }
    /// <summary>
    /// Number of talent slots unlocked at the player's current level, from 0 to 3.
    /// </summary>
    int SlotUnlockNum
    {
        get
        {
            int num = 0;
            if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1"))
            {
                num++;
            }
            if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2"))
            {
                num++;
            }
            if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3"))
            {
                num++;
            }
            return num;
        }
    }



    /// <summary>
    /// 刷新预选天赋技能
    /// </summary>
    void InitSkillSelect()
    {
        // Clears the preview on every slot, then shows the skills in _selcetArray in slot order.
        // Entries beyond the third are ignored.
        for (int i = 0; i < SkillList.Count; i++)
        {
            SkillList[i].InitSlote(0, 0);
        }

        for (int i = 0; i < _selcetArray.Count; i++)
        {
            if (i == 0)
            {
                CommonSkillInfo skillInfo0 = PlayerData.Instance.GetCommonskillFromSkillId((int)(_selcetArray[0]));
                if (skillInfo0 != null)
                {
                    SkillList[i].InitSlote((int)skillInfo0.skillid, (int)skillInfo0.level);
                }
            }
            else if (i == 1)
            {
                CommonSkillInfo skillInfo1 = PlayerData.Instance.GetCommonskillFromSkillId((int)(_selcetArray[1]));
                if (skillInfo1 != null)
                {
                    SkillList[i].InitSlote((int)skillInfo1.skillid, (int)skillInfo1.level);
                }
            }
            else if (i == 2)
            {
                CommonSkillInfo skillInfo2 = PlayerData.Instance.GetCommonskillFromSkillId((int)(_selcetArray[2]));
                if (skillInfo2 != null)
                {
                    SkillList[i].InitSlote((int)skillInfo2.skillid, (int)skillInfo2.level);

                }
            }
        }
    }
    /// <summary>
    /// Removes the slot's skill from the selection and deselects it in the grid. Slots with no
    /// skill, or whose skill is not in the grid, are ignored.
    /// </summary>
    public void OnBtnSloteRemove(SkillIcon Icon)
    {
        if (null == Icon)
            return;
        if (Icon.SkillId <= 0)
        {
            return;
        }
        SkillIcon icon = _GridSlote.GetItem(Icon.SkillId);
        if (null == icon)
            return;
        icon.SetSelect(false);
        _selcetArray.Remove(Icon.SkillId);
        InitSkillSelect();
    }
    /// <summary>
    /// Moves focus to the clicked grid icon, then toggles its selection. A skill is added only
    /// while fewer skills are selected than slots are unlocked. For example, with two slots
    /// unlocked and two already chosen, a third click adds nothing but still updates focus and the
    /// description.
    /// </summary>
    public void OnSelectSloteIcon(SkillIcon Icon)
    {
        if (null == Icon)
            return;
        if (Icon.SkillId == 0)
        {
            return;
        }

        if (null == _TheLastSelectIcon)
        {
            _TheLastSelectIcon = Icon;
            Icon.setFoucs(true);
        }
        else
        {
            if (Icon != _TheLastSelectIcon)
            {
                _TheLastSelectIcon.setFoucs(false);
                _TheLastSelectIcon = Icon;
                Icon.setFoucs(true);
            }
        }

        int id = Icon.SkillId;
        if (_selcetArray.Contains(id))
        {
            Icon.SetSelect(false);
            _selcetArray.Remove(id);
        }
        else
        {
            int slotNum = SlotUnlockNum;
            if (_selcetArray.Count < slotNum)
            {
                _selcetArray.Add(id);
                Icon.SetSelect(true);
            }
        }
        InitSkillSelect();

        InitSkillDes(Icon.SkillId, Icon.SkillLevel);
    }


    /// <summary>
    /// Resets the selection and the first-icon counter, then fills the grid with the owned common
    /// skills, padded with 0. For example, two owned skills out of five in m_commonSkill give
    /// [a,b,0,0,0]. The grid callback adds the already-used skills back into _selcetArray.
    /// </summary>
    void InitSloteUsedCommonSkill()
    {
        index = 0;
        _selcetArray.Clear();
        List<int> keyList = new List<int>();
        foreach (KeyValuePair<int, CommonSkillInfo> keyValue in PlayerData.Instance.CommSkillInfo)
        {
            keyList.Add(keyValue.Key);
        }
        m_LabelText.SetActiveEx(PlayerData.Instance.CommSkillInfo.Count > 0);

        if (keyList.Count < CsharpSingleton<DataLoad>.Instance.m_commonSkill.Count)
        {
            for (int i = keyList.Count; i < CsharpSingleton<DataLoad>.Instance.m_commonSkill.Count; i++)
            {
                keyList.Add(0);
            }
        }
        _GridSlote.Init(keyList, OnItemInit);
    }
    /// <summary>
    /// Owned skills are drawn with their level, and used skills are pre-selected. Padding ids not
    /// found in CommSkillInfo get empty icons. The first callback also sets the description and the
    /// focus icon.
    /// </summary>
    private void OnItemInit(SkillIcon icon, int data)
    {
        if (null == icon)
            return;
        if (PlayerData.Instance.CommSkillInfo.ContainsKey(data))
        {
            if (PlayerData.Instance.UsedCommSkillInfo.ContainsKey(data))
            {
                icon.Init(data, (int)(PlayerData.Instance.UsedCommSkillInfo[data].level), 1, 0);
                _selcetArray.Add(data);
                icon.SetSelect(true);
            }
            else
            {
                icon.Init(data, (int)(PlayerData.Instance.CommSkillInfo[data].level), 1, 0);
                icon.SetSelect(false);
            }
            icon.TipSwitch = false;//关闭技能技能tip, 屏蔽列表显示的技能tip
            icon.DelegateClick = OnSelectSloteIcon;
        }
        else
        {
            icon.Init(0, 0, 0, 0);
        }


        if (index == 0)
        {   // 初始化天赋默认选中一个有数据的天赋
            if (PlayerData.Instance.UsedCommSkillInfo.Count > 0)
            {
                icon.setFoucs(true);
            }
            if (null != icon)
            {
                InitSkillDes(icon.SkillId, icon.SkillLevel);
            }
            _TheLastSelectIcon = icon;
        }
        index += 1;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Enters selection mode. It closes the item panel, opens the grid, and makes each talent slot
    /// remove its skill on click with tips off.
    /// </summary>
    public void OnBtnSlotesSelect()
    {
        _ItemDes.SetActiveEx(false);
        _SlotesGo.SetActiveEx(true);
        InitSloteUsedCommonSkill();
        for (int i = 0; i < SkillList.Count; i++)
        {
            SkillList[i].DelegateClick = OnBtnSloteRemove;
            SkillList[i].DelegateClick = OnBtnSloteRemove;
            SkillList[i].DelegateClick = OnBtnSloteRemove;
            SkillList[i].TipSwitch = false;
            SkillList[i].TipSwitch = false;
            SkillList[i].TipSwitch = false;
        }
    }
    /// <summary>
    /// Sends the selection padded to three ids with 0; for example, [a] is sent as (a, 0, 0). It
    /// then clears the slot click targets and switches tips back on. InitSkill assigns the normal
    /// click target again when the skill-set response arrives.
    /// </summary>
    public void OnBtnSlotesConfirm()
    {
        _SlotesGo.SetActiveEx(false);
        var index0 = _selcetArray.Count <= 0 ? 0 : _selcetArray[0];
        var index1 = _selcetArray.Count <= 1 ? 0 : _selcetArray[1];
        var index2 = _selcetArray.Count <= 2 ? 0 : _selcetArray[2];
        NetMsg.Instance.SendSetSkill(index0, index1, index2);

        for (int i = 0; i < SkillList.Count; i++)
        {
            SkillList[i].DelegateClick = null;
            SkillList[i].DelegateClick = null;
            SkillList[i].DelegateClick = null;
            SkillList[i].TipSwitch = true;
            SkillList[i].TipSwitch = true;
            SkillList[i].TipSwitch = true;
        }
    }
    /// <summary>
    /// 通过技能id,技能等级初始化技能描述
    /// </summary>
    /// <param name="skillID"></param>
    /// <param name="level"></param>
    void InitSkillDes(int skillID, int level)
    {

        // Builds the description from the skill name and its description text, where literal "\n"
        // sequences become line breaks. Unknown skills leave the text list as it is.
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillID);
        if (skill != null)
        {
            string skillInfo = skill.name;
            skillInfo += "\n" + (skill.skillDesc.Replace("\\n", "\n")).FormatEx();

            string[] msgString = skillInfo.Split('\r', '\n');
            m_LabelText.Clear();
            foreach (string msg in msgString)
            {
                char[] msgArry = msg.ToCharArray();
                // Lines longer than 30 characters are cut into pieces of 35. For example, a
                // 40-character line gives 40 / 35 + 1 = 2 pieces, of 35 and 5 characters. A line
                // of 31 to 34 characters stays as one piece.
                if (msgArry.Length > 30)
                {
                    string[] newMsg = new string[msgArry.Length / 35 + 1];
                    for (int i = 0; i < msgArry.Length; i++)
                    {
                        newMsg[i / 35] = newMsg[i / 35] + msgArry[i];
                    }
                    foreach (string str in newMsg)
                    {
                        m_LabelText.Add(str);
                    }
                }
                else
                {
                    m_LabelText.Add(msg);
                }
            }
        }

    }

    /// <summary>
    /// After an item is broken down, the bag is rebuilt from EmbattleData's formation and lineup
    /// number, not from this form's Formation.
    /// </summary>
    void UpdateEquip(msgFenJieItemRes msg)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
        {
            m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArray(CsharpSingleton<EmbattleData>.Instance.FormationIndex), new List<int>(), CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex, CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex), SortType.BagSort, false, 0);
        }
    }
}
