/*
 * Drives the formation screen: for the hero at the selected slot it draws eight equipment slots,
 * the name, power, job, wing and amulet icons, and a 3D model. It also switches between the hero
 * panel (m_HeroMgr) and the equipment panel (m_EquipMgr). The shown hero comes from the shared
 * EmbattleData singleton and from PlayerData. Handlers read that state, send NetMsg requests, and
 * redraw when PlayerData or MessageDispatcher events report replies. OnEnable adds those handlers
 * and OnDisable removes them. The selected item stays in _ItemIndex until a put-on or take-off
 * request, and one-key equipping tracks pending parts in m_lstOneKeyTakeClose.
 */
using UnityEngine;
using System.Collections;
using clientmsg;
using System.Collections.Generic;
using System;

public class UI_EmbattleControl : UIForm
{
    /// <summary>
    /// 头盔
    /// </summary>
    [SerializeField]
    private ItemIcon Helmet;

    /// <summary>
    /// 肩膀
    /// </summary>
    [SerializeField]
    private ItemIcon Shoulder;

    /// <summary>
    /// 护甲
    /// </summary>
    [SerializeField]
    private ItemIcon Armor;

    /// <summary>
    /// 鞋子
    /// </summary>
    [SerializeField]
    private ItemIcon Shoes;

    /// <summary>
    /// 项链
    /// </summary>
    [SerializeField]
    private ItemIcon Necklace;

    /// <summary>
    /// 武器
    /// </summary>
    [SerializeField]
    private ItemIcon Weapon;

    /// <summary>
    /// 戒指
    /// </summary>
    [SerializeField]
    private ItemIcon Ring;

    /// <summary>
    /// 护符
    /// </summary>
    [SerializeField]
    private ItemIcon Amulet;

    /// <summary>
    /// InitRoleEuipe indexes ItemList entries 0 to 7 when the slot is empty, so this list must hold
    /// at least eight icons. The mark list below is indexed by a part's enum value minus one in
    /// InitSingleEquip, so every part value minus one must be a valid index there.
    /// </summary>
    [SerializeField]
    private List<ItemIcon> ItemList = new List<ItemIcon>();

    //装备记号list
    [SerializeField]
    private List<GameObject> m_lstEquiMark = new List<GameObject>();

    /// <summary>
    /// 物品左侧
    /// </summary>
    [SerializeField]
    private Transform _ItemPosLeft = null;

    /// <summary>
    /// 物品右侧
    /// </summary>
    [SerializeField]
    private Transform _ItemPosRight = null;

    /// <summary>
    /// 界面
    /// </summary>
    [SerializeField]
    private UI_ContainerEquipe m_ContainerEquipe = null;

    /// <summary>
    /// 形象
    /// </summary>
    [SerializeField]
    private GameObject m_AvatarRoot = null;

    /// <summary>
    /// 职业
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteJob = null;

    /// <summary>
    /// 升星
    /// </summary>
    [SerializeField]
    private GameObject m_UpStar = null;

    /// <summary>
    /// 编队
    /// </summary>
    [SerializeField]
    private UI_EmbattleArray m_Embattle = null;

    /// <summary>
    /// Job location of the hero shown last. InitRole writes it, and it is reset to
    /// JobLocationType.All when the slot is empty. OnUpdateArray compares a newly placed hero
    /// against it to decide whether to offer re-equipping, and skips that comparison while it is
    /// zero.
    /// </summary>
    private JobLocationType LastJobLocation;

    /// <summary>
    /// InitAvatar switches this object off and then on again after building each model, so whatever
    /// it plays restarts for the new hero.
    /// </summary>
    [SerializeField]
    private GameObject _effecGo = null;

    /// <summary>
    /// HideItem switches this camera on each time the item details panel is hidden.
    /// </summary>
    [SerializeField]
    private GameObject m_CharacterCamera = null;

    /// <summary>
    /// 头像闪光
    /// </summary>
    [SerializeField]
    private GameObject m_texiao = null;

    /// <summary>
    /// Shown by OnShowForm when the screen is opened for the main (PvE) array; the JJC object below
    /// is shown for the five-hero PvP array instead.
    /// </summary>
    [SerializeField]
    private GameObject m_FuBenArray = null;

    [SerializeField]
    private GameObject m_JJCArray = null;

    /// <summary>
    /// Team drop-downs: ShowChangeArryButton opens the one matching ArrayType, and ShowArryOne,
    /// ShowArryTwo and CloseChoseArray close them.
    /// </summary>
    [SerializeField]
    private GameObject m_Fubenxiala = null;

    [SerializeField]
    private GameObject m_JJCxiala = null;

    /// <summary>
    /// The first sprite is shown when FormationIndex is 1 and the second otherwise, so one of the
    /// two is visible at a time.
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteHeroBGone = null;

    [SerializeField]
    private UISprite m_SpriteHeroTwo = null;

    /// <summary>
    /// 当前的物品使用框
    /// </summary>
    [SerializeField]
    private UI_ItemDesc _ItemDes = null;

    [SerializeField]
    private UI_Compose _ItemCompose = null;

    /// <summary>
    /// Item index of the item last picked in a details panel. Takeoff, FastTakeoff, FastPutOnEquip
    /// and OnItemEquipeClick all send this index rather than one passed in. FastTakeoff resets it
    /// to 0 after sending.
    /// </summary>
    private int _ItemIndex = 0;

    /// <summary>
    /// These eight slot sprites receive the double-click take-off handlers in Start, provided the
    /// player level reaches the "DoubleClick" threshold.
    /// </summary>
    [SerializeField]
    private GameObject m_SpriteHelmet = null;

    [SerializeField]
    private GameObject m_SpriteShoulder = null;

    [SerializeField]
    private GameObject m_SpriteArmor = null;

    [SerializeField]
    private GameObject m_SpriteShoes = null;

    [SerializeField]
    private GameObject m_SpriteNecklace = null;

    [SerializeField]
    private GameObject m_SpriteWeapon = null;

    [SerializeField]
    private GameObject m_SpriteRing = null;

    [SerializeField]
    private GameObject m_SpriteAmulet = null;

    /// <summary>
    /// ShowWing shows this icon only when a wing id is set, a hero is in the slot and its HeroIndex
    /// is not above zero.
    /// </summary>
    [SerializeField]
    private ItemIcon m_WingIcon = null;

    [SerializeField]
    private GameObject m_SpriteiconGobj = null;

    [SerializeField]
    private GameObject m_SpriteTopGobj = null;

    [SerializeField]
    private GameObject m_ButtonExit = null;

    /// <summary>
    /// ShowButton shows this label with the unlock level while the player is below the
    /// "MasterStarUnlock" threshold.
    /// </summary>
    [SerializeField]
    private UILabel m_LabelStarLock = null;

    /// <summary>
    /// The equipment panel. Several methods test whether it is active in the hierarchy to decide
    /// between refreshing the bag list and showing the hero panel.
    /// </summary>
    [SerializeField]
    private EquipMgr m_EquipMgr = null;

    /// <summary>
    /// The hero information panel. It is shown when the equipment panel is closed and hidden by
    /// OpenEquipe.
    /// </summary>
    [SerializeField]
    private HeroMgr m_HeroMgr = null;

    [SerializeField]
    private UI_ChangeHero m_ChangeHerolst = null;

    [SerializeField]
    private UI_Hero m_AllHero = null;

    [SerializeField]
    private UI_ContainerEnchant m_ContainerEnchant = null;

    [SerializeField]
    private UI_ContainerStrength m_ContainerStr = null;

    /// <summary>
    /// InitAvatar hands it the new model's transform through InitScrutinize after each rebuild.
    /// </summary>
    [SerializeField]
    private PlayerScrutinizeControl m_PlayerControl = null;

    [SerializeField]
    private UITexture m_TextureBG = null;

    [SerializeField]
    private UILabel m_LabelPower = null;

    [SerializeField]
    private UILabel m_LabelName = null;

    [SerializeField]
    private GameObject m_HeroPageCamera = null;

    [SerializeField]
    private HeroEatExp m_EatExp = null;

    [SerializeField]
    private GameObject m_EXPBarObj = null;

    [SerializeField]
    private GameObject m_HeroLvUpEffect = null;

    /// <summary>
    /// Yes/no box opened through OpenMessageBoxYesNo; OnUpdateArray uses it to offer re-equipping
    /// after a job change.
    /// </summary>
    [SerializeField]
    private MessageBox m_MessageBoxYesNo = null;

    [SerializeField]
    private UI_RecommendEquip m_RecommendUI = null;

    [SerializeField]
    private UILabel m_LabelLv = null;

    /// <summary>
    /// 合成的小红点
    /// </summary>
    [SerializeField]
    private GameObject m_ComposeTip = null;

    /// <summary>
    /// 宝石平台
    /// </summary>
    [SerializeField]
    private GameObject _AvatarJewel = null;
    /// <summary>
    /// 宝石详情
    /// </summary>
    [SerializeField]
    private GameObject m_JewelDetial = null;

    /// <summary>
    /// 宝石升级相关
    /// </summary>
    [SerializeField]
    private UI_JewelStrengthAndlevelUp _JewelStrength = null;

    /// <summary>
    /// 盲盒
    /// </summary>
    [SerializeField]
    private UI_Amulet _Amulet = null;
    /// <summary>
    /// 盲盒小图标
    /// </summary>
    [SerializeField]
    private ItemIcon _AmuletIcon = null;
    /// <summary>
    /// 佩戴盲盒特效
    /// </summary>
    [SerializeField]
    private GameObject _AmuletEffect = null;
    /// <summary>
    /// 宝石模型隐藏相机
    /// </summary>
    [SerializeField]
    private GameObject _CameraJewelAtt = null;

    /// <summary>
    /// 英雄形象
    /// </summary>
    private GameObject Avatar;

    /// <summary>
    /// 界面实例
    /// </summary>
    private static UI_EmbattleControl g_Instance;

    /// <summary>
    /// Start stores this object in g_Instance and OnDestroy clears it, so this returns null before
    /// the first Start and after destruction.
    /// </summary>
    public static UI_EmbattleControl Instance
    {
        get
        {
            return g_Instance;
        }
    }

    /// <summary>
    /// Cleared by slot and item events and set by the team switches and OnUpdateArray. BtnHero
    /// clears it just before testing it, so the test there turns on Formation alone.
    /// </summary>
    private bool ShowArry = true;

    /// <summary>
    /// 装备界面 开关
    /// </summary>
    private bool RefreshEquip = true;

    /// <summary>
    /// True while one-key equip replies are still pending. InitSingleEquip hides the "can equip"
    /// marks while it is set.
    /// </summary>
    private bool OneKeyTakeClose = false;
    /// <summary>
    /// Part values sent by SendOnekeyEquipOn that have no put-on reply yet. OnEquipPutOn removes
    /// each part as its reply arrives and redraws once the list is empty.
    /// </summary>
    private List<int> m_lstOneKeyTakeClose = new List<int>();

    /// <summary>
    /// BtnAmulet clears this while the amulet panel is open so OnItemUpdate skips InitRole;
    /// RefreshInitRole sets it again when that panel closes.
    /// </summary>
    private bool isInitRole = true;

    /// <summary>
    /// Runs once per object, so the double-click handlers added here depend on the player level at
    /// that moment and are not re-evaluated on later shows.
    /// </summary>
    private void Start()
    {
        g_Instance = this;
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
        // These UIManager hooks stay subscribed while the form is hidden and are removed only in
        // OnDestroy, so the book-screen handling works across enable cycles.
        CsharpSingleton<UIManager>.Instance.OnOpenUI += OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;
    }


    /// <summary>
    /// Most handlers are added with += here and removed with -= in OnDisable. An enable without a
    /// matching disable would add them a second time and double every refresh.
    /// </summary>
    private void OnEnable()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Embattle");
        // The fast put-on and take-off delegates are added on each enable. OnDisable removes both.
        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("DoubleClick"))
        {
            m_ContainerEquipe.DelegateFastPutOn += FastPutOn;
            m_ContainerEquipe.FastTakeoff += FastTakeOffEquip;
        }

        m_EquipMgr.RefreshRecommendEquip += RefreshRecommend;
        // These two are plain assignments, so each enable replaces whatever handler was set before
        // rather than adding another.
        m_Embattle.OnHeadClick = OnEmbattle;
        m_Embattle.DelegateClose = EmbattleSelectClose;
        m_EquipMgr.RefreshRoleInfo += RefreshRole;
        m_ChangeHerolst.HeadClick += OnHeroHeadClick;
        m_ContainerEquipe.OnSelect += OnSelectItem;
        m_ContainerEquipe.OnSelectPiece += OnSelectPiece;
        m_EquipMgr.RefreshEquipInfo += InitEquip;
        m_AllHero.delegateCloseHero += CloseHero;
        m_AllHero.DelegateOpenEatExpPage += OpenEatExp;
        PlayerData.DelegateItemUpdate += OnItemUpdate;
        PlayerData.DelegateEquipPutOn += OnEquipPutOn;
        PlayerData.DelegateEquipTakeOff += OnEquipTakeOff;
        PlayerData.DelegateUpdateStar += OnStarUp;
        MessageDispatcher.msgUserSetFormationRes += OnUpdateArray;
        MessageDispatcher.msgUserSkillUpRes += OnSkillUp;
        MessageDispatcher.msgAckOneKeyFM += OnMsgAckOneKeyFM;
        MessageDispatcher.msgFighterSweepRes += RefreshTip;
        PlayerData.DelegateUpdateLevel += OnUpdateLevel;
        m_EatExp.DelegateCloseHeroEatExp += CloseHeroEatExp;
        m_RecommendUI.RecommendEquipBtnClick += BtnRecommendEquipDown;
        m_EquipMgr.RefreshCompose += RefreshCompose;
        m_EquipMgr.CloseRecommendUI += EquipPageToggle;
        //精魄
        _JewelStrength.DelegateRefreshJewel += InitRolePower;
        //背景图
        m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fenjiedi"), false);

        ///盲盒
        m_JewelDetial.SetActiveEx(false);
        // The amulet panel reports icon, power and close changes back through these delegates, and
        // the relic reply arrives through msgAckEquipRelic.
        _Amulet.DelegateRefreshAmuletIcon += ShowAmuletIcon;
        _Amulet.DelegateRefreshAmuletPower += RefreshAmuletPower;
        MessageDispatcher.msgAckEquipRelic += AckPutOnAmulet;
        _Amulet.DelegaterCloseAmulet += RefreshInitRole;
        // The extra-data record holds a marker per guide id. After RecordGuide writes the marker,
        // later enables skip this block, so this guide starts at most once per record once the
        // "RelicLevel" threshold is reached.
        string record = PlayerData.Instance.GetExtraData(1);
        if (!record.Contains("{65000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("RelicLevel"))
        {
            CsharpSingleton<GuideAgent>.Instance.RecordGuide(65000);
            CsharpSingleton<GuideAgent>.Instance.StartGuide(65002, false);
        }
    }

    /// <summary>
    /// 每次关闭盲盒界面时刷新
    /// </summary>
    private void RefreshInitRole()
    {
        // Re-enables InitRole in OnItemUpdate, then rebuilds the bag list for the current slot.
        // Item updates that arrived while the amulet panel was open did not redraw the role, so
        // this catches up. It returns early if the role or job lookup fails, which also skips
        // InitAvatar.
        isInitRole = true;
        if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
        {
            var roleData = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
            if (roleData == null) { return; }
            var heroJob = CsharpSingleton<DataLoad>.Instance.GetJob((int)roleData.Profession);
            if (heroJob == null) { return; }
            m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArrayAndAmulet(CsharpSingleton<EmbattleData>.Instance.FormationIndex, heroJob.ProIndex), new List<int>(), CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex, CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex));
        }
        // Rebuilding the model lets a newly worn amulet add its effect under the spine bone.
        InitAvatar();
    }

    private void OnDisable()
    {
        // The background texture is released here and loaded again in OnEnable.
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Embattle");

        //背景图
        m_TextureBG.SetTextureEx(null, true);

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("DoubleClick"))
        {
            m_ContainerEquipe.DelegateFastPutOn -= FastPutOn;
            m_ContainerEquipe.FastTakeoff -= FastTakeOffEquip;
        }
        m_ChangeHerolst.HeadClick -= OnHeroHeadClick;
        m_AllHero.delegateCloseHero -= CloseHero;
        m_AllHero.DelegateOpenEatExpPage -= OpenEatExp;
        m_ContainerEquipe.OnSelect -= OnSelectItem;
        m_ContainerEquipe.OnSelectPiece -= OnSelectPiece;
        m_EquipMgr.RefreshRoleInfo -= RefreshRole;
        PlayerData.DelegateItemUpdate -= OnItemUpdate;
        PlayerData.DelegateEquipPutOn -= OnEquipPutOn;
        PlayerData.DelegateEquipTakeOff -= OnEquipTakeOff;
        PlayerData.DelegateUpdateStar -= OnStarUp;
        MessageDispatcher.msgUserSetFormationRes -= OnUpdateArray;
        MessageDispatcher.msgUserSkillUpRes -= OnSkillUp;
        MessageDispatcher.msgAckOneKeyFM -= OnMsgAckOneKeyFM;
        MessageDispatcher.msgFighterSweepRes -= RefreshTip;
        PlayerData.DelegateUpdateLevel -= OnUpdateLevel;
        m_EquipMgr.RefreshEquipInfo -= InitEquip;
        m_EquipMgr.RefreshRecommendEquip -= RefreshRecommend;
        m_EquipMgr.CloseRecommendUI -= EquipPageToggle;
        m_RecommendUI.RecommendEquipBtnClick -= BtnRecommendEquipDown;
        m_EatExp.DelegateCloseHeroEatExp -= CloseHeroEatExp;
        _JewelStrength.DelegateRefreshJewel -= InitRolePower;
        m_EquipMgr.RefreshCompose -= RefreshCompose;
        _Amulet.DelegateRefreshAmuletIcon -= ShowAmuletIcon;
        _Amulet.DelegateRefreshAmuletPower -= RefreshAmuletPower;
        MessageDispatcher.msgAckEquipRelic -= AckPutOnAmulet;
        _Amulet.DelegaterCloseAmulet -= RefreshInitRole;

    }

    /// <summary>
    /// Clears the static instance so Instance does not return a destroyed form.
    /// </summary>
    private void OnDestroy()
    {
        g_Instance = null;
        CsharpSingleton<UIManager>.Instance.OnOpenUI -= OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;
        // The avatar root, hero page camera and jewel platform are destroyed together with this
        // form.
        if (null != m_AvatarRoot)
        {
            Destroy(m_AvatarRoot);
        }
        if (null != m_HeroPageCamera)
        {
            Destroy(m_HeroPageCamera);
        }
        if (null!=_AvatarJewel)
        {
            Destroy(_AvatarJewel);
        }
    }

    /// <summary>
    /// 刷新英雄
    /// </summary>
    private void RefreshRole()
    {
        // Redraws the slot icons and labels first, then replaces the model.
        InitRole();
        InitAvatar();
    }

    /// <summary>
    /// Resets the screen to the hero-panel state before reading exData, so even a null or
    /// wrong-typed argument leaves the equipment panel closed and the item details hidden.
    /// </summary>
    public override void OnShowForm(object exData)
    {
        m_ContainerEquipe.SetActiveEx(false);
        m_LabelPower.SetActiveEx(false);
        m_LabelName.SetActiveEx(true);
        OnItemCancelClick();
        m_EquipMgr.SetActiveEx(false);
        m_HeroMgr.InitArray();
        _CameraJewelAtt.SetActiveEx(false);
        if (exData == null)
        {
            return;
        }

        EmbattleOpenData data = exData as EmbattleOpenData;
        if (data == null)
        {
            return;
        }

        m_HeroLvUpEffect.SetActiveEx(false);
        //初始化数据
        bool isMainArray = data.IsMainArray;
        // IsMainArray selects both the array kind and the formation type sent to the server: true
        // gives the main array with PvE, false gives the five-hero PvP array.
        CsharpSingleton<EmbattleData>.Instance.ArrayType = isMainArray ? enumArray.MainArray : enumArray.PVPFiveArray;
        CsharpSingleton<EmbattleData>.Instance.MyFormationType = isMainArray ? clientmsg.EFormationType.eFormationType_PVE : EFormationType.eFormationType_PVPFive;
        m_SpriteHeroBGone.SetActiveEx(CsharpSingleton<EmbattleData>.Instance.FormationIndex == 1);
        m_SpriteHeroTwo.SetActiveEx(CsharpSingleton<EmbattleData>.Instance.FormationIndex != 1);
        //显示副本或竞技场
        m_FuBenArray.SetActiveEx(isMainArray);
        m_JJCArray.SetActiveEx(!isMainArray);

        // Opening always starts on slot 0, whose hero attributes are loaded before the role is
        // drawn.
        CsharpSingleton<EmbattleData>.Instance.ArrayPos = 0;
        m_HeroMgr.InitHeroAttr(CsharpSingleton<EmbattleData>.Instance.ArrayPos);
        ShowArry = false;
        ShowButton();
        InitRole();
        InitAvatar();
        // The compose red dot is recomputed on each show from EmbattleData.ShowComposeTip.
        m_ComposeTip.SetActiveEx(CsharpSingleton<EmbattleData>.Instance.ShowComposeTip());
        m_EXPBarObj.SetActiveEx(false);
        // An EquipePage of -1 means open on the hero panel; any other value opens that equipment
        // page, with ItemID passed as the index used by page 4.
        if (data.EquipePage != -1)
        {
            OpenEquipe(data.EquipePage, data.ItemID);
        }

        // Only on the hero panel are guides started: 47000 is tried first, and 44500 only if 47000
        // is already recorded or its level threshold is not met.
        if (data.EquipePage == -1)
        {
            string record = PlayerData.Instance.GetExtraData(1);
            if (!record.Contains("{47000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("MasterStarUnlock"))
                CsharpSingleton<GuideAgent>.Instance.StartGuide(47000, false);
            else if (!record.Contains("{44500}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock"))
                CsharpSingleton<GuideAgent>.Instance.StartGuide(44500, false);
        }
    }

    /// <summary>
    /// Restores the top bar, star-up button and exit button that OpenEquipe hides.
    /// </summary>
    private void ShowButton()
    {
        m_UpStar.SetActiveEx(true);
        m_SpriteTopGobj.SetActiveEx(true);
        m_ButtonExit.SetActiveEx(true);
        // For example, with a threshold of 20 and player level 15, the lock label shows the tip
        // text formatted with 20.
        int level = CsharpSingleton<DataLoad>.Instance.enumValue("MasterStarUnlock");
        if (PlayerData.Instance.Level >= level)
        {
            m_LabelStarLock.SetActiveEx(false);
        }
        else
        {
            m_LabelStarLock.SetActiveEx(true);
            m_LabelStarLock.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityDifficulty2").FormatEx(level));
        }
    }

    /// <summary>
    /// Hides the head flash, waits the given seconds, then shows it again only if the slot still
    /// holds a hero. An empty slot leaves it hidden.
    /// </summary>
    private IEnumerator wait(float time)
    {
        m_texiao.SetActiveEx(false);
        yield return new WaitForSeconds(time);
        CFormation formatio = CsharpSingleton<EmbattleData>.Instance.Formation;
        if (formatio != null)
        {
            m_texiao.SetActiveEx(true);
        }
    }

    /// <summary>
    /// The 0.2 second delay makes the flash turn off briefly and return, so switching slots reads
    /// as a blink.
    /// </summary>
    private void ShowTXBlink()
    {
        StartCoroutine(wait(0.2f));
    }

    /// <summary>
    /// Each of the five buttons ends its own guide step, then selects slot 0 to 4 through BtnHero.
    /// </summary>
    public void OnBtnHero0()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "CardOne");
        BtnHero(0);
    }
    public void OnBtnHero1()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "CardTwo");
        BtnHero(1);
    }
    public void OnBtnHero2()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "CardThree");
        BtnHero(2);
    }
    public void OnBtnHero3()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "CardFour");
        BtnHero(3);
    }
    public void OnBtnHero4()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "CardFive");
        BtnHero(4);
    }

    /// <summary>
    /// Selects a slot, redraws the role, opens the hero selector when that slot is empty, then
    /// rebuilds the model and blinks the head flash.
    /// </summary>
    public void BtnHero(int index)
    {
        // Clamps the index to the array size. For example, with Array.Count 3, index 4 becomes 3,
        // so PosList must have an entry at that position.
        index = Mathf.Min(index, CsharpSingleton<EmbattleData>.Instance.Array.Count);
        m_HeroMgr.SelectArrayPos(m_HeroMgr.PosList[index]);
        ShowArry = false;
        InitRole();
        // ShowArry is false here, so an empty slot always opens the hero selector.
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null && !ShowArry)
        {
            OnBtnChangeHero();
        }
        InitAvatar();
        ShowTXBlink();
    }

    /// <summary>
    /// Opens the full hero list for the current array type, passing the array kind and the master's
    /// index. It returns quietly when no master is found.
    /// </summary>
    public void OnBtnHeroAll()
    {
        if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.PVPFiveArray)
        {
            var mainHero = PlayerData.Instance.GetMasterArena();
            if (mainHero == null) { return; }
            int count = PlayerData.Instance.ArenaArray.Count;
            // Shows a tip when the retinue list is smaller than the array. For example, 4 retinues
            // and 5 array entries give -1, so the list is not opened.
            if (PlayerData.Instance.RetinueList.Count - count < 0)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl1"), true, TipsType.None);
                return;
            }
            // Both branches start guide 58500 after filling the container; the list is only shown
            // if no early return happened.
            m_AllHero.InitOtherHerosContainer(new int[] { (int)enumArray.PVPFiveArray, (int)mainHero.Index });
            CsharpSingleton<GuideAgent>.Instance.StartGuide(58500, false);
        }
        else
        {
            var mainHero = PlayerData.Instance.GetMasterEctype();
            if (mainHero == null) { return; }
            int count = PlayerData.Instance.EctypeArray.Count;
            if (PlayerData.Instance.RetinueList.Count - count < 0)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl1"), true, TipsType.None);
                return;
            }

            m_AllHero.InitOtherHerosContainer(new int[] { (int)enumArray.MainArray, (int)mainHero.Index });
            CsharpSingleton<GuideAgent>.Instance.StartGuide(58500, false);
        }
        m_AllHero.SetActiveEx(true);
    }

    /// <summary>
    /// Opens the hero selector for the current slot.
    /// </summary>
    public void OnBtnChangeHero()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Change");
        // Slot 0 cannot be changed here; a tip is shown instead.
        if (CsharpSingleton<EmbattleData>.Instance.ArrayPos == 0)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl2"), true, TipsType.None);
            return;
        }
        // An empty slot is refused when the array already has more entries than there are retinues
        // to fill it.
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null && CsharpSingleton<EmbattleData>.Instance.Array.Count > PlayerData.Instance.RetinueList.Count)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl3"), true, TipsType.None);
            return;
        }
        m_Embattle.SetActiveEx(true);
        // The head flash is hidden while the selector is open. EmbattleSelectClose shows it again
        // when the selector closes on a filled slot.
        m_texiao.SetActiveEx(false);
        m_Embattle.InitArray(CsharpSingleton<EmbattleData>.Instance.Array, CsharpSingleton<EmbattleData>.Instance.Formation);
    }


    /// <summary>
    /// After the one-key reply, floats enchant changes over each of the eight slot icons, then
    /// rebuilds the role, model and containers.
    /// </summary>
    private void OnMsgAckOneKeyFM(msgAckOneKeyFM msg)
    {
        // These run before InitHero because ShowTip compares the enchant level each icon still
        // shows with the item's current level; once InitHero redraws the icons, that difference is
        // gone.
        ShowTip(Weapon);
        ShowTip(Armor);
        ShowTip(Shoes);
        ShowTip(Ring);
        ShowTip(Helmet);
        ShowTip(Amulet);
        ShowTip(Necklace);
        ShowTip(Shoulder);
        InitHero();
    }

    /// <summary>
    /// Skips icons whose item, equip data or enchant data cannot be found, so empty slots show
    /// nothing.
    /// </summary>
    private void ShowTip(ItemIcon icon)
    {
        CItem item = PlayerData.Instance.GetItemFromIndex(icon.Index);
        if (item == null) { return; }
        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(icon.ItemId);
        if (equipData == null) { return; }
        EquipEnchantData enchantData = equipData.EnchantAttr;
        if (enchantData == null) { return; }
        // CalcuFlutterAttr returns one line per changed attribute; each line becomes a separate
        // floating tip on the icon.
        string[] effects = m_ContainerEnchant.CalcuFlutterAttr(icon.EnchantLv, (int)item.EnchantLv, enchantData).Split('\n');
        for (int i = 0; i < effects.Length; i++)
        {
            icon.ShowTips(effects[i], true);
        }
    }

    /// <summary>
    /// Returns at once for an empty slot. Otherwise it redraws the role and model and points the
    /// enchant, strength and equip panels at the part stored in EmbattleData.m_Part.
    /// </summary>
    private void InitHero()
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null) { return; }
        InitRole();
        InitAvatar();
        m_ContainerEnchant.Init(CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.m_Part);
        m_ContainerStr.Init(CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.m_Part);
        m_EquipMgr.InitPart(CsharpSingleton<EmbattleData>.Instance.m_Part);
        // The bag list is filtered by formation index and the hero's job ProIndex, so it lists
        // only items this job could use that are not already worn or amulets.
        if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
        {
            CHero eHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
            if (eHero == null) { return; }
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)eHero.Profession);
            if (job == null) { return; }
            m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArrayAndAmulet(CsharpSingleton<EmbattleData>.Instance.FormationIndex, job.ProIndex), new List<int>(), CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex, CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex));
        }
    }

    /// <summary>
    /// Sends one take-off request per worn part. An empty slot or a hero with nothing worn gets a
    /// tip instead.
    /// </summary>
    public void OnBtnOff()
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null || CsharpSingleton<EmbattleData>.Instance.Formation.PartEquip.Count == 0)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl4"), true, TipsType.None);
            return;
        }

        // The last argument is the PvE array number for the main array and the PvP array number
        // otherwise; every equip request in this file chooses it the same way.
        foreach (var info in CsharpSingleton<EmbattleData>.Instance.Formation.PartEquip)
        {
            if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.MainArray)
            {
                NetMsg.Instance.SendEctypeOffEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, info.Value, PlayerData.Instance.PvEArray);
            }
            else
            {
                NetMsg.Instance.SendEctypeOffEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, info.Value, PlayerData.Instance.PvPArray);
            }
        }
    }

    /// <summary>
    /// Opens the job switch list for the current slot.
    /// </summary>
    public void OnBtnSwitchJob()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Change");
        // Below the "MasterUnlock" level this returns without any tip.
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock"))
        {
            return;
        }
        // With fewer than two masters there is nothing to switch to, so a tip is shown.
        if (PlayerData.Instance.MasterList.Count < 2)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl5"), true, TipsType.None);
            return;
        }
        m_ChangeHerolst.SetActiveEx(true);
        m_ChangeHerolst.Init(CsharpSingleton<EmbattleData>.Instance.Formation);
    }

    /// <summary>
    /// Opens the profession screen with argument 2, then closes this form.
    /// </summary>
    public void OnBtnSkill()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Profession, 2);
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    /// <summary>
    /// Besides closing the form, destroys the all-heroes panel object so it is not kept with the
    /// closed form.
    /// </summary>
    public void OnBtnClose()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Close");
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
        // m_AllHero.gameObject is compared with null first, so a panel that is already destroyed
        // is not destroyed again.
        if (null != m_AllHero.gameObject)
        {
            Destroy(m_AllHero.gameObject);
        }
    }

    public void OnBtnBagClose()
    {
        m_ContainerEquipe.SetActiveEx(false);
    }

    /// <summary>
    /// Redraws everything tied to the current slot: wing icon, equipment slots, name, job icon,
    /// level, the hero panel and the amulet icon.
    /// </summary>
    public void InitRole()
    {
        CFormation formation = CsharpSingleton<EmbattleData>.Instance.Formation;
        ShowWing();
        InitRoleEuipe();
        SetRoleName();
        // The job sprite is visible only when the slot holds a hero.
        m_SpriteJob.SetActiveEx(null != formation);
        // An empty slot hides the hero panel and resets LastJobLocation, so the next placement
        // does not offer re-equipping.
        if (formation == null)
        {
            LastJobLocation = JobLocationType.All;
            m_HeroMgr.SetActiveEx(false);
        }
        else
        {
            // If the role lookup fails, this returns before LastJobLocation, the level label, the
            // hero panel refresh and the amulet icon are updated.
            CHero chero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
            if (chero == null) { return; }
            m_SpriteJob.SetSpriteEx(Job.JobLogo(chero.JobLoaction));
            // The hero panel is shown only while the equipment panel is closed, so the two never
            // show together from here.
            if (!m_EquipMgr.gameObject.activeInHierarchy)
            {
                m_HeroMgr.SetActiveEx(true);
            }

            // The bag list is rebuilt only when the bag is enabled, the Equip page is chosen and
            // the equipment panel is active; on other pages the list is left as it is.
            if (m_ContainerEquipe.isActiveAndEnabled && CsharpSingleton<EmbattleData>.Instance.ETogglePage == EmbattleData.EquipPage.Equip)
            {
                if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
                {
                    CHero eHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
                    if (eHero == null) { return; }
                    Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)eHero.Profession);
                    if (job == null) { return; }
                    if (m_EquipMgr.gameObject.activeInHierarchy)
                    {
                        m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArrayAndAmulet(CsharpSingleton<EmbattleData>.Instance.FormationIndex, job.ProIndex), new List<int>(), CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex, CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex));
                    }
                }
            }
            // Stored after the role is found, so OnUpdateArray can compare the next hero's job
            // location against this one.
            LastJobLocation = chero.JobLoaction;
            m_LabelLv.SetTextEx(chero.Level.ToString());
        }
        // The panel's attributes are refreshed only if the steps above left it active.
        if (m_HeroMgr.gameObject.activeInHierarchy)
        {
            m_HeroMgr.InitHeroAttr(CsharpSingleton<EmbattleData>.Instance.ArrayPos);
        }
        // Also refreshes power and, for a visible hero panel, skills and attributes, since
        // ShowAmuletIcon starts with those.
        ShowAmuletIcon();
    }

    /// <summary>
    /// Shows the hero panel and fills its skills and attributes, but only while the equipment panel
    /// is closed.
    /// </summary>
    private void InitSkillAndAttr()
    {
        CFormation formation = CsharpSingleton<EmbattleData>.Instance.Formation;
        if (!m_EquipMgr.gameObject.activeInHierarchy)
        {
            m_HeroMgr.SetActiveEx(true);
            m_HeroMgr.InitSkillAndAttr(formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        }
    }

    /// <summary>
    /// For an empty slot, clears all eight icons and every equip mark. Otherwise it redraws each
    /// part and removes the focus frame from all slots.
    /// </summary>
    private void InitRoleEuipe()
    {
        CFormation formation = CsharpSingleton<EmbattleData>.Instance.Formation;
        if (null == formation)
        {
            // The fixed count of 8 matches the eight equipment parts drawn by InitEquip.
            for (int i = 0; i < 8; i++)
            {
                ItemList[i].NotShowBg();
            }
            //清除装备记号
            for (int i = 0; i < m_lstEquiMark.Count; i++)
            {
                m_lstEquiMark[i].SetActiveEx(false);
            }
        }
        else
        {
            // FocusSelect(null) clears the highlight, so a slot picked before the redraw is no
            // longer marked.
            InitEquip();
            FocusSelect(null);
        }
    }

    /// <summary>
    /// Writes the current hero's power to the label; an empty slot or a missing role leaves the
    /// label unchanged.
    /// </summary>
    private void InitRolePower()
    {
        CFormation formation = CsharpSingleton<EmbattleData>.Instance.Formation;
        if (null == formation)
        {
            return;
        }
        CHero chero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (chero == null) { return; }
        m_LabelPower.SetTextEx(chero.Power.ToString());
    }

    /// <summary>
    /// Shows the job name of the current hero as the role name.
    /// </summary>
    private void SetRoleName()
    {
        // Cleared first so an empty slot or a failed lookup leaves a blank label rather than the
        // previous hero's name.
        m_LabelName.SetTextEx(string.Empty);
        CFormation formation = CsharpSingleton<EmbattleData>.Instance.Formation;
        if (null == formation)
        {
            return;
        }
        CHero chero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (chero == null) { return; }
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)chero.Profession);
        if (job == null) { return; }
        m_LabelName.SetTextEx(job.Name);
    }

    /// <summary>
    /// Callback of the re-equip message box. Only the yes answer triggers one-key equipping; the
    /// param is not read.
    /// </summary>
    private void ChangeHeroAndChangeEquip(bool value, object parm)
    {
        if (value)
        {
            //显示最强装备
            OnOneKeyTakeCloth();
        }
    }

    /// <summary>
    /// Redraws all eight slots. Set styles are cleared before the loop so each slot's ShowSetEffect
    /// starts from a clean state.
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
    /// 双击装备框
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnWeaponTakeOff(GameObject go)
    {
        // Each double-click handler forwards to the matching method on the
        // DoubleTakeOffEquipDelegate singleton; the clicked object is not read.
        UnitySingleton<DoubleTakeOffEquipDelegate>.Instance.DoubleWeapon();
    }
    /// <summary>
    /// 双击装备框
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnHelmeTakeOff(GameObject go)
    {
        UnitySingleton<DoubleTakeOffEquipDelegate>.Instance.DoubleHelmet();
    }
    /// <summary>
    /// 双击装备框
    /// </summary>
    /// <param name="go"></param>
    public void OnBtShoulderTakeOff(GameObject go)
    {
        UnitySingleton<DoubleTakeOffEquipDelegate>.Instance.DoubleShoulder();
    }
    /// <summary>
    /// 双击装备框
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnArmorTakeOff(GameObject go)
    {
        UnitySingleton<DoubleTakeOffEquipDelegate>.Instance.DoubleArmor();
    }
    /// <summary>
    /// 双击装备框
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnShoesTakeOff(GameObject go)
    {
        UnitySingleton<DoubleTakeOffEquipDelegate>.Instance.DoUbleShoes();
    }
    /// <summary>
    /// 双击装备框
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnNecklaceTakeOff(GameObject go)
    {
        UnitySingleton<DoubleTakeOffEquipDelegate>.Instance.DoubleNecklace();
    }
    /// <summary>
    /// 双击装备框
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnRingTakeOff(GameObject go)
    {
        UnitySingleton<DoubleTakeOffEquipDelegate>.Instance.DoubleRing();
    }
    public void OnBtnAmuletTakeOff(GameObject go)
    {
        UnitySingleton<DoubleTakeOffEquipDelegate>.Instance.DoubleAmulet();
    }

    /// <summary>
    /// Takes off the selected item only when its equip type equals i, so a fast take-off event for
    /// one part cannot remove a selected item of another part.
    /// </summary>
    public void Takeoff(int i)
    {
        CItem item = PlayerData.Instance.GetItemFromIndex(_ItemIndex);
        if (item == null) { return; }
        if (item.EquipData == null) { return; }
        if (item.EquipData.EquipType == i)
        {
            FastTakeoff();
        }
    }

    /// <summary>
    /// 快速卸下装备
    /// </summary>
    private void FastTakeoff()
    {
        // Needs a hero in the slot; otherwise nothing is sent and _ItemIndex is kept.
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        // The details panel is hidden before the request goes out.
        HideItem();
        if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.MainArray)
        {
            NetMsg.Instance.SendEctypeOffEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvEArray);
        }
        else
        {
            NetMsg.Instance.SendEctypeOffEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvPArray);
        }
        // Clears the selection so a second fast take-off does not resend the same item.
        _ItemIndex = 0;
    }

    //装备标记;

    private void InitSingleEquip(ItemIcon icon, enumPartsType part)
    {
        // An empty slot leaves the icon and its mark as they were; InitRoleEuipe clears them for
        // that case.
        CFormation formation = CsharpSingleton<EmbattleData>.Instance.Formation;
        if (null == formation) { return; }

        // Passed into icon.Init so the icon knows whether a better item is waiting for this part.
        bool _equipMark = false;
        //记号全部清空
        m_lstEquiMark[((int)part) - 1].SetActiveEx(false);
        //一键穿戴进行中不显示装备记号
        if (!OneKeyTakeClose)
        {
            //可穿戴装备index
            int index = CsharpSingleton<EmbattleData>.Instance.GetOnekeyPartItemIndex(part);

            // GetOnekeyPartItemIndex returns 0 when no candidate exists, so a non-zero index shows
            // the mark.
            m_lstEquiMark[((int)part) - 1].SetActiveEx(index != 0);
            _equipMark = index != 0;
        }

        //当前部位装备信息
        CItem CurrrentEquip = PlayerData.Instance.GetItemFromIndex(formation.GetEquipFromPart(part));
        // A free part shows an empty icon, and the mark set above is kept.
        if (CurrrentEquip == null)
        {
            icon.NotShowBg();
            return;
        }
        // The level check reads the role with formation index 0 rather than FormationIndex, as the
        // equip and one-key checks in this file also do.
        CHero pHero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, 0);
        if (pHero == null)
        {
            icon.Init(CurrrentEquip, false, _equipMark);
            return;
        }

        //装备所需等级
        EquipData Equip = CurrrentEquip.EquipData;
        if (Equip == null) { return; }


        // The second Init argument flags a level shortfall. For example, hero level 30 with an
        // item needing 40 passes true, while level 40 passes false.
        if (pHero.Level < Equip.LevelNeed)
        {
            icon.Init(CurrrentEquip, true, _equipMark);
        }
        else
        {
            icon.Init(CurrrentEquip, false, _equipMark);
        }
        // The set effect is drawn only when both the role and the equip data were found; the
        // earlier returns skip it.
        icon.ShowSetEffect(CsharpSingleton<EmbattleData>.Instance.Formation);
    }


    /// <summary>
    /// 初始化形象
    /// </summary>
    public void InitAvatar()
    {
        // The previous model is destroyed first, so switching heroes never leaves two models under
        // the root.
        if (null != Avatar)
        {
            Destroy(Avatar);
        }
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero eHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (eHero == null) { return; }
        // The model comes from the role's Model field. A null result leaves the root empty and
        // skips the rest, including the scrutinize setup.
        GameObject go = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(eHero.Model);
        if (null == go) { return; }
        go.transform.InitParentAndTransform(m_AvatarRoot.transform);
        go.transform.SetLocalScale(1);
        // The fixed -125 degree turn on Y sets the pose the model faces on screen.
        go.transform.Rotate(new Vector3(0, -125, 0));
        Avatar = go;
        // Only roles with a negative index get a wing. OnUpdateArray gives master entries a
        // negative index, minus their ProIndex.
        if ((int)eHero.Index < 0)
        {
            EquipData wingdat = CsharpSingleton<DataLoad>.Instance.GetEquipData(PlayerData.Instance.WingID);
            if (wingdat != null && PlayerData.Instance.ShowWing)
            {
                Transform wingTransform = go.transform.GetBestAllChild("Bip01 Spine1");
                // The model is already tracked in Avatar, so returning early here leaves it for the
                // next InitAvatar to destroy.
                if (null == wingTransform) { return; }
                GameObject wingModle = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(wingdat.Model);
                if (null == wingModle) { return; }
                wingModle.transform.InitParentAndTransform(wingTransform);
            }
        }

        #region 显示盲盒效果

        // Any worn amulet adds the effect under the same spine bone used for the wing.
        if (eHero.m_lstAmuletInfo.Count != 0)
        {
            Transform amuletTransform = go.transform.GetBestAllChild("Bip01 Spine1");
            // The same early return happens when the bone or the effect is missing.
            if (null == amuletTransform) { return; }
            GameObject amuletEffect = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
            if (null == amuletEffect) { return; }
            // The effect is renamed so it can be found by name under the bone.
            amuletEffect.name = "AmuletEffect";
            amuletEffect.transform.InitParentAndTransform(amuletTransform);
            amuletEffect.transform.localEulerAngles = new Vector3(0, 0, 90);
            amuletEffect.SetActiveEx(true);

        }
        #endregion

        // Toggling off and then on restarts the effect even if it was already active.
        _effecGo.SetActiveEx(false);
        _effecGo.SetActiveEx(true);
        // Reached only when no early return above fired.
        m_PlayerControl.InitScrutinize(Avatar.transform);
    }

    /// <summary>
    /// Places the hero chosen in the job switch list into the current slot. The final true
    /// separates this request from the one sent by OnEmbattle.
    /// </summary>
    private void OnHeroHeadClick(int index)
    {
        CHero eHero = PlayerData.Instance.GetRoleAttribute(index, 0);
        if (eHero == null) { return; }

        // The array number follows ArrayType: PvP for the five-hero array, PvE otherwise.
        if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.PVPFiveArray)
        {
            NetMsg.Instance.SendEctypeOnArray(CsharpSingleton<EmbattleData>.Instance.ArrayPos, PlayerData.Instance.PvPArray, index, true);
        }
        else
        {
            NetMsg.Instance.SendEctypeOnArray(CsharpSingleton<EmbattleData>.Instance.ArrayPos, PlayerData.Instance.PvEArray, index, true);
        }
    }

    /// <summary>
    /// Handles a pick in the formation selector. An empty slot places the hero, the hero already in
    /// the slot is taken off, and any other hero replaces it. The choice sound plays only when
    /// placing.
    /// </summary>
    private void OnEmbattle(int heroIndex)
    {
        m_Embattle.SetActiveEx(false);
        // The PvP branch only sends requests, while the PvE branch also hides the head flash and
        // rebuilds the bag list.
        if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.PVPFiveArray)
        {
            if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
            {
                NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("xuanhzeduiyou"));
                NetMsg.Instance.SendEctypeOnArray(CsharpSingleton<EmbattleData>.Instance.ArrayPos, PlayerData.Instance.PvPArray, heroIndex, false);
            }
            else if (CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex == heroIndex)
            {
                // Choosing the hero already in the slot removes it from the array.
                NetMsg.Instance.SendEctypeOffArray(PlayerData.Instance.PvPArray, CsharpSingleton<EmbattleData>.Instance.ArrayPos);
            }
            else
            {
                // A different hero replaces the current one through the same on-array request used
                // for an empty slot.
                NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("xuanhzeduiyou"));
                NetMsg.Instance.SendEctypeOnArray(CsharpSingleton<EmbattleData>.Instance.ArrayPos, PlayerData.Instance.PvPArray, heroIndex, false);

            }
        }
        else
        {
            if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
            {
                NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("xuanhzeduiyou"));
                NetMsg.Instance.SendEctypeOnArray(CsharpSingleton<EmbattleData>.Instance.ArrayPos, PlayerData.Instance.PvEArray, heroIndex, false);
            }
            else if (CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex == heroIndex)
            {
                // Removal is sent first, and the bag list below is then rebuilt from whatever
                // Formation holds when this line runs.
                NetMsg.Instance.SendEctypeOffArray(PlayerData.Instance.PvEArray, CsharpSingleton<EmbattleData>.Instance.ArrayPos);
                m_texiao.SetActiveEx(false);

                // The PvE branches refresh the bag list with the role, job and level of the
                // current Formation, skipping it if a lookup fails.
                if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
                {
                    CHero eHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
                    if (eHero == null) { return; }
                    Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)eHero.Profession);
                    if (job == null) { return; }
                    m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArrayAndAmulet(CsharpSingleton<EmbattleData>.Instance.FormationIndex, job.ProIndex), new List<int>(), CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex, CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex));
                }
            }
            else
            {
                NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("xuanhzeduiyou"));
                NetMsg.Instance.SendEctypeOnArray(CsharpSingleton<EmbattleData>.Instance.ArrayPos, PlayerData.Instance.PvEArray, heroIndex, false);
                m_texiao.SetActiveEx(false);

                if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
                {
                    CHero eHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
                    if (eHero == null) { return; }
                    Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)eHero.Profession);
                    if (job == null) { return; }
                    m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArrayAndAmulet(CsharpSingleton<EmbattleData>.Instance.FormationIndex, job.ProIndex), new List<int>(), CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex, CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex));
                }
            }
        }
    }

    private void UpdateEquip(msgFenJieItemRes msg)
    {
    }

    /// <summary>
    /// Redraws after any item change unless the Disposal page is active.
    /// </summary>
    private void OnItemUpdate(CItem itemInfo)
    {
        // Item changes on the Disposal page are ignored entirely, including the compose red dot.
        if (CsharpSingleton<EmbattleData>.Instance.ETogglePage == EmbattleData.EquipPage.Disposal)
        {
            return;
        }
        ShowArry = false;
        // Skipped while the amulet panel is open; RefreshInitRole catches up when it closes.
        if (isInitRole)
        {
            InitRole();
        }
        // While the amulet panel is active, neither the bag list nor the compose dot is refreshed
        // here.
        if (!_Amulet.gameObject.activeInHierarchy)
        {

            if (CsharpSingleton<EmbattleData>.Instance.ETogglePage == EmbattleData.EquipPage.Equip && CsharpSingleton<EmbattleData>.Instance.Formation != null)
            {
                CHero eHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
                if (eHero == null) { return; }
                Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)eHero.Profession);
                if (job == null) { return; }
                m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArrayAndAmulet(CsharpSingleton<EmbattleData>.Instance.FormationIndex, job.ProIndex), new List<int>(), CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex, CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex));
            }
            // The compose red dot is recomputed after each item change that reaches this point.
            m_ComposeTip.SetActiveEx(CsharpSingleton<EmbattleData>.Instance.ShowComposeTip());
        }
    }

    /// <summary>
    /// Removes the highlight from all eight slots, then highlights the given icon; null leaves none
    /// highlighted.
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
        {
            icon.SetForcus(true);
        }
    }

    /// <summary>
    /// Each slot handler passes the guide step name, its part and its icon to PartClick.
    /// </summary>
    public void OnWeaponClick()
    {
        PartClick("Weapon", enumPartsType.enumParts_Weapon, Weapon);
    }

    public void OnArmorClick()
    {
        PartClick("Armor", enumPartsType.enumParts_Armor, Armor);
    }

    public void OnShoesClick()
    {
        PartClick("Shoes", enumPartsType.enumParts_Shoes, Shoes);
    }

    public void OnRingClick()
    {
        PartClick("Ring", enumPartsType.enumParts_Ring, Ring);
    }

    public void OnAmuletClick()
    {
        PartClick("Amulet", enumPartsType.enumParts_Amulet, Amulet);
    }

    public void OnNecklaceClick()
    {
        PartClick("Necklace", enumPartsType.enumParts_Necklace, Necklace);
    }

    public void OnShoulderClick()
    {
        PartClick("Shoulder", enumPartsType.enumParts_Shoulder, Shoulder);
    }

    public void OnHelmetClick()
    {
        PartClick("Helmet", enumPartsType.enumParts_Helmet, Helmet);
    }

    /// <summary>
    /// Ends the slot's guide step, loads that part into the sub-panels, highlights it, then opens
    /// the equipment panel.
    /// </summary>
    private void PartClick(string partName, enumPartsType partsType, ItemIcon itemIcon)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", partName);
        OnPartClick(partsType, itemIcon);
        FocusSelect(itemIcon);
        // On the Equip page, RefreshEquip is set so OpenEquipe runs again, and the part type is
        // passed so the panel opens on that part. The details panel is kept open. On other pages,
        // the default open runs and the details panel is closed.
        if (CsharpSingleton<EmbattleData>.Instance.ETogglePage == EmbattleData.EquipPage.Equip)
        {
            RefreshEquip = true;
            OpenEquipe(0, 0, (int)partsType, true);
        }
        else
        {
            OpenEquipe(0, 0, 0, false);
        }
    }

    /// <summary>
    /// Opens the equipment panel for the current slot. Only pages 0, 1 and 4 are handled, and only
    /// while RefreshEquip is set; any other call does nothing.
    /// </summary>
    public void OpenEquipe(int page = 0, int index = 0, int equipType = 0, bool notCloseItemDes = false)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        // Pages 0 and 1 pass equipType to m_EquipMgr.Init, with 0 as the index.
        if (page == 1 || page == 0)
        {
            // Clearing RefreshEquip below makes repeated calls no-ops until BtnEquioClose or
            // PartClick sets it again.
            if (RefreshEquip)
            {
                if (!notCloseItemDes)
                {
                    _ItemDes.SetActiveEx(false);
                }
                m_HeroMgr.CloseHero();
                m_UpStar.SetActiveEx(false);
                m_SpriteTopGobj.SetActiveEx(false);
                RefreshEquip = false;
                m_ButtonExit.SetActiveEx(false);
                m_HeroMgr.SetActiveEx(false);
                m_EquipMgr.SetActiveEx(true);
                m_LabelName.SetActiveEx(false);
                m_LabelPower.SetActiveEx(true);

                // The jewel camera is switched on after the panel is set up; BtnEquioClose
                // switches it off.
                m_EquipMgr.Init(CsharpSingleton<EmbattleData>.Instance.Formation, page, 0, equipType);
                m_HeroLvUpEffect.SetActiveEx(false);
                _CameraJewelAtt.SetActiveEx(true);

            }
        }
        else if (page == 4)
        {
            // Page 4 passes the index from the caller and 0 for equipType; OnShowForm supplies
            // data.ItemID here.
            if (RefreshEquip)
            {
                if (!notCloseItemDes)
                {
                    _ItemDes.SetActiveEx(false);
                }
                m_HeroMgr.CloseHero();
                m_UpStar.SetActiveEx(false);
                m_SpriteTopGobj.SetActiveEx(false);
                RefreshEquip = false;
                m_ButtonExit.SetActiveEx(false);
                m_HeroMgr.SetActiveEx(false);
                m_EquipMgr.SetActiveEx(true);
                _CameraJewelAtt.SetActiveEx(true);
                m_LabelPower.SetActiveEx(true);
                m_LabelName.SetActiveEx(false);
                m_EquipMgr.Init(CsharpSingleton<EmbattleData>.Instance.Formation, page, index, 0);
                m_HeroLvUpEffect.SetActiveEx(false);
            }
        }
    }

    /// <summary>
    /// Leaves the equipment panel: restores the top buttons and hero panel, hides the item and
    /// compose panels, and re-arms OpenEquipe.
    /// </summary>
    public void BtnEquioClose()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Return");
        ShowButton();
        m_RecommendUI.SetActiveEx(false);
        m_EquipMgr.CloseThis();
        m_EquipMgr.gameObject.SetActive(false);
        m_LabelPower.SetActiveEx(false);
        m_LabelName.SetActiveEx(true);
        m_HeroMgr.SetActiveEx(true);
        m_HeroMgr.InitHeroAttr(CsharpSingleton<EmbattleData>.Instance.ArrayPos);
        m_HeroMgr.InitSkillAndAttr(CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        m_ComposeTip.SetActiveEx(CsharpSingleton<EmbattleData>.Instance.ShowComposeTip());
        _ItemDes.gameObject.SetActiveEx(false);
        _ItemCompose.gameObject.SetActiveEx(false);
        RefreshEquip = true;
        m_ButtonExit.SetActiveEx(true);
        // CanShowItem is cleared, so slot clicks and bag selections do not open item details until
        // something sets it again.
        CsharpSingleton<EmbattleData>.Instance.CanShowItem = false;
        _CameraJewelAtt.SetActiveEx(false);

    }

    /// <summary>
    /// 装备界面部位
    /// </summary>
    /// <param name="part"></param>
    /// <param name="Icon"></param>
    private void OnPartClick(enumPartsType part, ItemIcon Icon)
    {
        // The chosen part is stored in EmbattleData so InitHero can later reload the same part
        // into the enchant, strength and equip panels.
        CsharpSingleton<EmbattleData>.Instance.m_Part = part;
        m_ContainerEnchant.Init(CsharpSingleton<EmbattleData>.Instance.Formation, part);
        m_ContainerStr.Init(CsharpSingleton<EmbattleData>.Instance.Formation, part);
        m_EquipMgr.InitPart(part);
        // The details panel opens for a non-empty slot only while CanShowItem is set; otherwise
        // any open details panel is hidden.
        if ((!Icon.IsEmpty()) && CsharpSingleton<EmbattleData>.Instance.CanShowItem)
        {
            //记录当前物品信息index
            _ItemIndex = Icon.Index;
            _ItemDes.Init(Icon.Index, CsharpSingleton<EmbattleData>.Instance.Formation, true);
            // Worn items open at the right-hand anchor, and bag items at the left-hand anchor in
            // OnSelectItem.
            _ItemDes.transform.position = _ItemPosRight.position;
            //点击卸下装备事件
            _ItemDes.OnDelegateTakeOff = OnItemEquipeClick;
            //点击取消按钮事件
            _ItemDes.OnDelegateExit = OnItemCancelClick;
            _ItemDes.transform.parent.SetActiveEx(true);
        }
        else
        {
            HideItem();
        }
    }

    /// <summary>
    /// Opens the details panel for a bag item at the left anchor, with take-on wired to
    /// OnItemEquipeClick.
    /// </summary>
    public void OnSelectItem(ItemIcon icon)
    {
        // Bag selections are ignored while CanShowItem is false, so nothing opens.
        if (!CsharpSingleton<EmbattleData>.Instance.CanShowItem)
        {
            return;
        }
        _ItemCompose.SetActiveEx(false);
        //记录当前物品信息
        _ItemIndex = icon.Index;
        _ItemDes.Init(icon.Index, CsharpSingleton<EmbattleData>.Instance.Formation, true);
        _ItemDes.transform.position = _ItemPosLeft.position;
        //点击穿戴装备事件
        _ItemDes.OnDelegateTakeOn = OnItemEquipeClick;
        //点击取消按钮事件
        _ItemDes.OnDelegateExit = OnItemCancelClick;
        _ItemDes.transform.parent.SetActiveEx(true);
    }
    /// <summary>
    /// Only fragments open the details panel, with a compose button; other item kinds are ignored
    /// here.
    /// </summary>
    public void OnSelectPiece(ItemIcon icon)
    {
        CItem itemData = PlayerData.Instance.GetItemFromIndex(icon.Index);
        if (itemData == null) { return; }
        // The details panel keeps its current position here, since none is set for fragments.
        if (itemData.Kind == ItemType.Fragment)
        {
            _ItemIndex = icon.Index;
            _ItemCompose.SetActiveEx(false);
            _ItemDes.Init(icon.Index, CsharpSingleton<EmbattleData>.Instance.Formation, true);
            _ItemDes.transform.parent.SetActiveEx(true);
            _ItemDes.OnDelegateCompose = OnItemComposeClick;
            _ItemDes.OnDelegateExit = OnItemCancelClick;
        }
    }

    /// <summary>
    /// Swaps the details panel for the compose panel for the given item index, with the success
    /// effect reset.
    /// </summary>
    public void OnItemComposeClick(int index)
    {
        _ItemDes.SetActiveEx(false);
        _ItemCompose.SetActiveEx(true);
        _ItemCompose.SetSuccessEffect(false);
        _ItemCompose.InitComp(index);
    }

    //快速装备
    public void FastPutOn(ItemIcon icon)
    {
        // The icon argument is not read; the item comes from _ItemIndex set by the last selection.
        FastPutOnEquip();
    }

    /// <summary>
    /// Also used as the exit callback of every details panel opened by this form.
    /// </summary>
    public void OnItemCancelClick()
    {
        HideItem();
    }

    /// <summary>
    /// The set tip opens only for a filled slot.
    /// </summary>
    public void OnBtnEquipeSet()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Suit");
        if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
            SceneCommon.Instance.ShowEquipeSetTip(CsharpSingleton<EmbattleData>.Instance.Formation, true);
    }

    //隐藏界面物品
    private void HideItem()
    {
        //物品
        _ItemDes.SetActiveEx(false);
        // Turning this camera back on pairs with hiding the details panel.
        m_CharacterCamera.SetActiveEx(true);
    }

    //快速装备
    private void FastPutOnEquip()
    {
        // Sends a put-on request for the selected item if it is not already worn by this hero.
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        // An item already worn in any part of this formation entry is skipped with no message.
        if (!CsharpSingleton<EmbattleData>.Instance.Formation.PartEquip.ContainsValue(_ItemIndex))
        {
            CItem EquipItem = PlayerData.Instance.GetItemFromIndex(_ItemIndex);
            if (EquipItem == null) { return; }
            EquipData Equip = EquipItem.EquipData;
            if (Equip == null) { return; }
            // Like the other level checks in this file, the role is read with formation index 0.
            CHero pHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, 0);
            if (pHero == null) { return; }
            // An item needing a higher level than the hero shows a tip and is not sent. For
            // example, need 50 against level 45 is refused.
            if (Equip.LevelNeed > pHero.Level)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl6"), true, TipsType.None);
                return;
            }
            HideItem();
            if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.MainArray)
            {
                NetMsg.Instance.SendEctypeOnEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvEArray);
            }
            else
            {
                NetMsg.Instance.SendEctypeOnEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvPArray);
            }
        }
    }

    //穿装备按钮/卸下装备按钮
    public void OnItemEquipeClick()
    {
        // Both guide steps are ended because this one handler serves the put-on and the take-off
        // buttons.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "PutOn");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "TakeOff");
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }

        //设置界面上英雄装备
        CItem _itemData = PlayerData.Instance.GetItemFromIndex(_ItemIndex);
        if (_itemData == null) { return; }

        //盲盒装备
        if (_itemData.Kind == ItemType.Amulet)
        {
            // Amulets take a separate request path through PutOnAmulet instead of the equip
            // messages.
            HideItem();
            PutOnAmulet(_ItemIndex);
            return;
        }

        // Whether the selected item is already worn decides between put-on and take-off; the level
        // check applies only to put-on.
        if (!CsharpSingleton<EmbattleData>.Instance.Formation.PartEquip.ContainsValue(_ItemIndex))
        {   //判断所需等级
            CItem EquipItem = PlayerData.Instance.GetItemFromIndex(_ItemIndex);
            if (EquipItem == null) { return; }
            EquipData Equip = EquipItem.EquipData;
            if (Equip == null) { return; }
            CHero pHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, 0);
            if (pHero == null) { return; }
            if (Equip.LevelNeed > pHero.Level)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl6"), true, TipsType.None);
                return;
            }

            HideItem();
            //穿装备
            if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.MainArray)
            {
                NetMsg.Instance.SendEctypeOnEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvEArray);
            }
            else
            {
                NetMsg.Instance.SendEctypeOnEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvPArray);
            }
        }
        else
        {
            // A worn item is taken off with no level check.
            HideItem();

            //脱装备
            if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.MainArray)
            {
                NetMsg.Instance.SendEctypeOffEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvEArray);
            }
            else
            {
                NetMsg.Instance.SendEctypeOffEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, _ItemIndex, PlayerData.Instance.PvPArray);
            }
        }
    }

    /// <summary>
    /// Opens the team drop-down matching the current array type.
    /// </summary>
    public void ShowChangeArryButton()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "SetTeam");
        if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.PVPFiveArray)
        {
            m_JJCxiala.SetActiveEx(true);
        }
        else
        {
            m_Fubenxiala.SetActiveEx(true);
        }
    }

    /// <summary>
    /// Switches the current array to team 1 for whichever mode is active, tells the server, then
    /// redraws from slot 0.
    /// </summary>
    public void ShowArryOne()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Team1");
        //英雄位置
        CsharpSingleton<EmbattleData>.Instance.ArrayPos = 0;
        if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.PVPFiveArray)
        {
            // Team 1 is stored on PlayerData and sent with the formation type, so later equip
            // requests in this file use team 1.
            PlayerData.Instance.PvPArray = 1;
            CsharpSingleton<EmbattleData>.Instance.MyFormationType = clientmsg.EFormationType.eFormationType_PVPFive;
            CsharpSingleton<EmbattleData>.Instance.ArrayType = enumArray.PVPFiveArray;
            NetMsg.Instance.ChoseArray(PlayerData.Instance.PvPArray, CsharpSingleton<EmbattleData>.Instance.MyFormationType);
            m_JJCxiala.SetActiveEx(false);
        }
        else
        {
            PlayerData.Instance.PvEArray = 1;
            CsharpSingleton<EmbattleData>.Instance.MyFormationType = clientmsg.EFormationType.eFormationType_PVE;
            CsharpSingleton<EmbattleData>.Instance.ArrayType = enumArray.MainArray;
            NetMsg.Instance.ChoseArray(PlayerData.Instance.PvEArray, CsharpSingleton<EmbattleData>.Instance.MyFormationType);
            m_Fubenxiala.SetActiveEx(false);
        }
        // Team 1 always shows the first background sprite, matching OnShowForm's FormationIndex
        // check.
        m_SpriteHeroBGone.SetActiveEx(true);
        m_SpriteHeroTwo.SetActiveEx(false);
        // The array is reloaded before the hero panel reads Formation, so it reflects the newly
        // chosen team.
        m_HeroMgr.InitArray();
        if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
        {
            m_HeroMgr.SetActiveEx(true);
            m_HeroMgr.InitSkillAndAttr(CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        }
        ShowArry = true;
        InitRole();
        InitAvatar();
        m_HeroMgr.SelectArrayPos(CsharpSingleton<EmbattleData>.Instance.ArrayPos);
        // UICommom is notified once the redraw is done.
        CsharpSingleton<UICommom>.Instance.ChangeArray();
    }

    /// <summary>
    /// Decides whether the wing icon and its frame show for the current slot.
    /// </summary>
    public void ShowWing()
    {
        m_WingIcon.SetActiveEx(true);
        m_SpriteiconGobj.SetActiveEx(true);
        // A wing id of 0 hides the icon; any other id loads it into the icon.
        if (PlayerData.Instance.WingID == 0)
        {
            m_WingIcon.SetActiveEx(false);
        }
        else if (null != m_WingIcon)
        {
            m_WingIcon.SetActiveEx(true);
            m_WingIcon.Init0(PlayerData.Instance.WingID);
            m_SpriteiconGobj.SetActiveEx(true);
        }

        // With no hero in the slot, the icon is hidden whatever the wing id.
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            m_WingIcon.SetActiveEx(false);
            return;
        }
        // Heroes with a positive index hide both the icon and its frame, so only indices of zero
        // or below keep them.
        if (CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex > 0)
        {
            m_WingIcon.SetActiveEx(false);
            m_SpriteiconGobj.SetActiveEx(false);
        }
    }

    /// <summary>
    /// Same flow as ShowArryOne for team 2, and it also records GlobalSet.ArrayIndex as 2 for PvP
    /// or 1 for PvE.
    /// </summary>
    public void ShowArryTwo()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Team2");
        CsharpSingleton<EmbattleData>.Instance.ArrayPos = 0;
        if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.PVPFiveArray)
        {
            PlayerData.Instance.PvPArray = 2;
            CsharpSingleton<EmbattleData>.Instance.MyFormationType = clientmsg.EFormationType.eFormationType_PVPFive;
            CsharpSingleton<EmbattleData>.Instance.ArrayType = enumArray.PVPFiveArray;
            // The global index is set before the server request is sent.
            CsharpSingleton<GlobalSet>.Instance.ArrayIndex = 2;
            NetMsg.Instance.ChoseArray(PlayerData.Instance.PvPArray, CsharpSingleton<EmbattleData>.Instance.MyFormationType);
            m_JJCxiala.SetActiveEx(false);
        }
        else
        {
            PlayerData.Instance.PvEArray = 2;
            CsharpSingleton<EmbattleData>.Instance.MyFormationType = clientmsg.EFormationType.eFormationType_PVE;
            CsharpSingleton<EmbattleData>.Instance.ArrayType = enumArray.MainArray;
            CsharpSingleton<GlobalSet>.Instance.ArrayIndex = 1;
            NetMsg.Instance.ChoseArray(PlayerData.Instance.PvEArray, CsharpSingleton<EmbattleData>.Instance.MyFormationType);
            m_Fubenxiala.SetActiveEx(false);
        }
        m_SpriteHeroBGone.SetActiveEx(false);
        m_SpriteHeroTwo.SetActiveEx(true);
        m_HeroMgr.InitArray();
        if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
        {
            m_HeroMgr.SetActiveEx(true);
            m_HeroMgr.InitSkillAndAttr(CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        }
        m_HeroMgr.SelectArrayPos(CsharpSingleton<EmbattleData>.Instance.ArrayPos);
        ShowArry = true;
        InitRole();
        InitAvatar();
        CsharpSingleton<UICommom>.Instance.ChangeArray();
    }

    /// <summary>
    /// Formation reply: closes the job list, reloads the array and redraws the slot, model and hero
    /// panel.
    /// </summary>
    private void OnUpdateArray(msgUserSetFormationRes msg)
    {
        m_ChangeHerolst.SetActiveEx(false);
        m_HeroMgr.InitArray();
        ShowArry = true;
        // b_up marks a hero placed into the array; otherwise the selection falls back to slot 0.
        if (msg.b_up)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "ListOne");
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "ListTwo");
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "ListThree");
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "ListFour");
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "ListFive");
            m_HeroMgr.SelectArrayPos(CsharpSingleton<EmbattleData>.Instance.ArrayPos);
            int index;
            // Master entries are looked up by minus their job ProIndex. For example, ProIndex 3
            // gives role index -3, and other entries use role_index directly.
            if (msg.formation.b_master)
            {
                Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)msg.formation.role_index);
                if (job == null) { return; }
                index = -job.ProIndex;
            }
            else
            {
                index = (int)msg.formation.role_index;
            }
            CHero pHero = PlayerData.Instance.GetRoleAttribute(index, (int)msg.formation_index);
            if (pHero == null) { return; }
            // Plays the placed hero's voice from this form's transform.
            CsharpSingleton<PSVoiceManager>.Instance.PlayVoice(transform, pHero.Model, VoiceType.Born);
            // When the job location changes, each part is checked for a better item; if any is
            // found, the player is offered one-key equipping.
            if (LastJobLocation != 0 && pHero.JobLoaction != LastJobLocation)
            {
                List<int> equipIDList = new List<int>();
                CanShowChangeEquipTip(enumPartsType.enumParts_Helmet, (int)pHero.Level, equipIDList);
                CanShowChangeEquipTip(enumPartsType.enumParts_Armor, (int)pHero.Level, equipIDList);
                CanShowChangeEquipTip(enumPartsType.enumParts_Shoulder, (int)pHero.Level, equipIDList);
                CanShowChangeEquipTip(enumPartsType.enumParts_Shoes, (int)pHero.Level, equipIDList);
                CanShowChangeEquipTip(enumPartsType.enumParts_Necklace, (int)pHero.Level, equipIDList);
                CanShowChangeEquipTip(enumPartsType.enumParts_Weapon, (int)pHero.Level, equipIDList);
                CanShowChangeEquipTip(enumPartsType.enumParts_Ring, (int)pHero.Level, equipIDList);
                CanShowChangeEquipTip(enumPartsType.enumParts_Amulet, (int)pHero.Level, equipIDList);
                // The IDs collected are only counted; the prompt shows when at least one part has
                // a better item.
                if (equipIDList.Count > 0)//如果装备等级高弹出提示框
                {
                    OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl7"), ChangeHeroAndChangeEquip);
                }
                // Updated here so the same hero placed again does not prompt a second time.
                LastJobLocation = pHero.JobLoaction;
            }

            // These achievement types are refreshed for the current formation index after each
            // placement.
            List<int> achievementType = new List<int>();
            achievementType.Add(2);
            achievementType.Add(4);
            achievementType.Add(5);
            achievementType.Add(6);
            achievementType.Add(28);
            achievementType.Add(29);
            CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmtArray(achievementType, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        }
        else
        {
            // When the reply is not a placement, the selection returns to slot 0.
            m_HeroMgr.SelectArrayPos(0);
        }
        // The redraw runs for both kinds of reply.
        InitRole();
        InitAvatar();
        m_HeroMgr.InitSkillAndAttr(CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        CsharpSingleton<UICommom>.Instance.ChangeArray();
    }

    /// <summary>
    /// Put-on reply. It plays the sound, and while one-key replies are pending it only counts them
    /// down. Once none remain, it redraws slots, power, the amulet hint and achievements, and it
    /// always removes the item from the bag list.
    /// </summary>
    private void OnEquipPutOn(int arrayIndex, int arrayPos, enumPartsType part, int itemIndex)
    {
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhuangbei-chuan"));
        ShowArry = false;
        // Removing a part that was not requested leaves the list unchanged.
        if (0 != m_lstOneKeyTakeClose.Count)
        {
            m_lstOneKeyTakeClose.Remove((int)part);
            OneKeyTakeClose = true;
        }
        // A single put-on has an empty list from the start and redraws at once. For one-key with
        // three parts sent, the first two replies only remove their part and the third triggers
        // the redraw.
        if (0 == m_lstOneKeyTakeClose.Count)
        {
            OneKeyTakeClose = false;
            InitRoleEuipe();
            InitRolePower();
            _AmuletEffect.SetActiveEx(CanShowAmuletEffect());
            // Type 9 achievements are checked against the current hero's equipment, and type 10 is
            // then refreshed.
            List<Achievement> achieveList_10 = new List<Achievement>(CsharpSingleton<AchievementData>.Instance.GetNeedAchievementByType(9));
            if (!achieveList_10.IsNullOrEmpty())
            {
                foreach (var item in achieveList_10)
                {
                    if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
                    {
                        CsharpSingleton<AchievementData>.Instance.HaveSpecialEquipCountOnHero(item, CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
                    }
                }
            }

            List<int> achievementType = new List<int>();
            achievementType.Add(10);
            CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmtArray(achievementType, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        }
        // Runs for every reply, pending or not, so the bag list drops each worn item.
        m_ContainerEquipe.OnRemoveItem(itemIndex);
    }

    /// <summary>
    /// Take-off reply: redraws the slots, power and amulet hint, resets enchant and strength to all
    /// parts, and adds the item back to the bag list.
    /// </summary>
    private void OnEquipTakeOff(int arrayIndex, int arrayPos, enumPartsType part, int itemIndex)
    {
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhuangbei-tuo"));
        ShowArry = false;
        InitRoleEuipe();
        InitRolePower();
        _AmuletEffect.SetActiveEx(CanShowAmuletEffect());
        m_ContainerEnchant.Init(CsharpSingleton<EmbattleData>.Instance.Formation, enumPartsType.enumParts_All);
        m_ContainerStr.Init(CsharpSingleton<EmbattleData>.Instance.Formation, enumPartsType.enumParts_All);
        // The item is looked up again by index so the bag gets its current data.
        m_ContainerEquipe.OnGainItem(PlayerData.Instance.GetItemFromIndex(itemIndex));
    }

    /// <summary>
    /// 一键穿戴装备
    /// </summary>
    public void OnOneKeyTakeCloth()
    {
        // Sends one request per part that has a usable better item; parts with none are skipped.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "PutOnAll");
        SendOnekeyEquipOn(enumPartsType.enumParts_Helmet);
        SendOnekeyEquipOn(enumPartsType.enumParts_Armor);
        SendOnekeyEquipOn(enumPartsType.enumParts_Shoulder);
        SendOnekeyEquipOn(enumPartsType.enumParts_Shoes);
        SendOnekeyEquipOn(enumPartsType.enumParts_Necklace);
        SendOnekeyEquipOn(enumPartsType.enumParts_Weapon);
        SendOnekeyEquipOn(enumPartsType.enumParts_Ring);
        SendOnekeyEquipOn(enumPartsType.enumParts_Amulet);
    }

    /// <summary>
    /// Looks up the one-key candidate for the part and sends a put-on if it exists and passes the
    /// level check.
    /// </summary>
    private void SendOnekeyEquipOn(enumPartsType Part)
    {
        int index = CsharpSingleton<EmbattleData>.Instance.GetOnekeyPartItemIndex(Part);
        // A candidate index of 0 means none, and EuipeVerify also refuses an empty slot, so
        // Formation is not null inside this block.
        if (0 != index && EuipeVerify(index))
        {
            if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.MainArray)
            {
                NetMsg.Instance.SendEctypeOnEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, index, PlayerData.Instance.PvEArray);
            }
            else
            {
                NetMsg.Instance.SendEctypeOnEquip(CsharpSingleton<EmbattleData>.Instance.ArrayPos, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, index, PlayerData.Instance.PvPArray);
            }
            // The part is recorded only after its request is sent, so OnEquipPutOn waits just for
            // parts actually requested.
            m_lstOneKeyTakeClose.Add((int)Part);
        }
    }

    /// <summary>
    /// Returns true when a hero is in the slot, the item has equip data and the hero's level meets
    /// the item's LevelNeed. Equal levels pass.
    /// </summary>
    private bool EuipeVerify(int Index)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return false;
        }
        CItem EquipItem = PlayerData.Instance.GetItemFromIndex(Index);
        if (EquipItem == null) { return false; }
        EquipData Equip = EquipItem.EquipData;
        if (Equip == null) { return false; }
        // Read with formation index 0, like the other level checks in this file.
        CHero pHero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, 0);
        if (pHero == null) { return false; }
        if (Equip.LevelNeed > pHero.Level)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Adds the index of a better item for the part to the list, if GetOneKeyChangeEquip returns
    /// one.
    /// </summary>
    private void CanShowChangeEquipTip(enumPartsType Part, int level, List<int> listEquipID)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero chero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (chero == null) { return; }
        // The current item may be null for a free part and is passed on as is.
        CItem currrentEquip = PlayerData.Instance.GetItemFromIndex(CsharpSingleton<EmbattleData>.Instance.Formation.GetEquipFromPart(Part));
        // The level argument of this method is not read; the role passed here comes from the
        // current slot.
        CItem changeEquip = PlayerData.Instance.GetOneKeyChangeEquip(Part, CsharpSingleton<EmbattleData>.Instance.ArrayType, currrentEquip, chero);
        if (changeEquip == null) { return; }
        listEquipID.Add((int)changeEquip.Index);
    }

    /// <summary>
    /// Closing the all-heroes panel only restores the top buttons.
    /// </summary>
    private void CloseHero()
    {
        ShowButton();
    }

    /// <summary>
    /// Opens the star screen for the hero in the slot; an empty slot does nothing beyond ending the
    /// guide step.
    /// </summary>
    public void OnStarClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "LevelupStar");
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_Star, CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex);
    }

    public void CloseChangeJob()
    {
        m_ChangeHerolst.SetActiveEx(false);
    }

    /// <summary>
    /// Called when the formation selector closes; the head flash returns only for a filled slot.
    /// </summary>
    private void EmbattleSelectClose()
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        m_texiao.SetActiveEx(true);
    }

    /// <summary>
    /// After a star change, reloads the array and redraws the slot; the arguments are not read.
    /// </summary>
    private void OnStarUp(int heroIndex, int oldProfession, int newProfession)
    {
        m_HeroMgr.InitArray();
        InitRole();
    }

    /// <summary>
    /// A skill level change only alters power, so just the panel power and the power label are
    /// refreshed.
    /// </summary>
    private void OnSkillUp(msgUserSkillUpRes msg)
    {
        m_HeroMgr.RefreshPower();
        InitRolePower();
    }

    private void AckFenJie(msgFenJieItemRes msg)
    {
    }

    /// <summary>
    /// Closes both team drop-downs regardless of mode.
    /// </summary>
    public void CloseChoseArray()
    {
        m_Fubenxiala.SetActiveEx(false);
        m_JJCxiala.SetActiveEx(false);
    }

    /// <summary>
    /// 吃经验丹
    /// </summary>
    public void BtnEatExp()
    {
        // Opens the experience panel for the hero in the slot.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Potion");
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        // With no items of the Exp type, a tip is shown instead.
        if (PlayerData.Instance.GetItemListFromType(new ItemType[] { ItemType.Exp }).Values.Count <= 0)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EmbattleControl8"), true, TipsType.None);
            return;
        }
        m_EatExp.Init(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex);
        m_EatExp.SetActiveEx(true);
    }

    /// <summary>
    /// Opens the amulet panel for a filled slot and stops OnItemUpdate from redrawing the role
    /// while it is open.
    /// </summary>
    public void BtnAmulet()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Relic");
        if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
        {
            _Amulet.SetActiveEx(true);
            _Amulet.Init(CsharpSingleton<EmbattleData>.Instance.Formation);
            // Set only when the panel actually opens, so an empty slot leaves item redraws
            // enabled.
            isInitRole = false;
        }
    }

    /// <summary>
    /// Opens the experience panel for a hero index given by the all-heroes panel, without the item
    /// check BtnEatExp makes.
    /// </summary>
    public void OpenEatExp(int heroindex)
    {
        m_EatExp.Init(heroindex);
        m_EatExp.SetActiveEx(true);
    }

    /// <summary>
    /// Level change: refreshes skills and attributes for a filled slot, then reloads the array. The
    /// event arguments are not read.
    /// </summary>
    private void OnUpdateLevel(int index, int oldLevel, int oldExp, int newLevel, int newExp)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation != null)
        {
            m_HeroMgr.InitSkillAndAttr(CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        }
        m_HeroMgr.InitArray();
    }

    /// <summary>
    /// Receives the part index from the bag's fast take-off event; Takeoff acts only if the
    /// selected item belongs to that part.
    /// </summary>
    private void FastTakeOffEquip(int index)
    {
        Takeoff(index);
    }

    /// <summary>
    /// Closing the experience panel hides the experience bar.
    /// </summary>
    private void CloseHeroEatExp()
    {
        m_EXPBarObj.SetActiveEx(false);
    }

    /// <summary>
    /// Shows the yes/no box with the given text and callback; a null text, a null callback or a
    /// missing box shows nothing.
    /// </summary>
    private void OpenMessageBoxYesNo(string text, MessageBox.DelegateObject callback, object param = null)
    {
        if (text == null)
            return;
        if (callback == null)
            return;
        if (null != m_MessageBoxYesNo)
        {
            m_MessageBoxYesNo.SetActiveEx(true);
            m_MessageBoxYesNo.SetText(text, true, callback, param);
        }
    }

    /// <summary>
    /// Returns from the recommendation list to the bag list and closes item details.
    /// </summary>
    public void CloseRecommend()
    {
        m_RecommendUI.SetActiveEx(false);
        m_ContainerEquipe.SetActiveEx(true);
        _ItemDes.SetActiveEx(false);
    }

    /// <summary>
    /// The bag is hidden first, so the recommendation list takes its place.
    /// </summary>
    public void OpenRecommendUI()
    {
        m_ContainerEquipe.SetActiveEx(false);
        m_RecommendUI.Init();
        m_RecommendUI.SetActiveEx(true);
    }

    /// <summary>
    /// Reloads the recommendation list only while it is visible.
    /// </summary>
    private void RefreshRecommend()
    {
        if (m_RecommendUI.gameObject.activeInHierarchy)
        {
            m_RecommendUI.Init();
        }
    }

    /// <summary>
    /// Opens item details for a recommended item by item id rather than bag index, at the left
    /// anchor, with only an exit callback wired.
    /// </summary>
    private void BtnRecommendEquipDown(ItemIcon icon)
    {
        if (null == icon) { return; }
        _ItemDes.RecommendInit(icon.ItemId, CsharpSingleton<EmbattleData>.Instance.Formation, true);
        _ItemDes.transform.position = _ItemPosLeft.position;
        //点击取消按钮事件
        _ItemDes.OnDelegateExit = OnItemCancelClick;
        _ItemDes.transform.parent.SetActiveEx(true);
        _ItemDes.SetActiveEx(true);
    }

    /// <summary>
    /// Raised when the equipment manager closes the recommendation view: hides the details and the
    /// list.
    /// </summary>
    private void EquipPageToggle()
    {
        _ItemDes.SetActiveEx(false);
        m_RecommendUI.SetActiveEx(false);
    }

    /// <summary>
    /// The book screen opening hides the model and notifies UICommom; closing it reverses this
    /// through OnCloseUI.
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

    /// <summary>
    /// 本界面hide/show时；处理的其他事件
    /// </summary>
    /// <param name="value"></param>
    private void OtherUIEvent(bool value)
    {
        // The look-up hook runs only for a filled slot and when ComfromAvtarOrItemDes is 0; the
        // model root is toggled in every case.
        if (CsharpSingleton<EmbattleData>.Instance.Formation != null && CsharpSingleton<EmbattleData>.Instance.ComfromAvtarOrItemDes == 0)
        {
            CsharpSingleton<UICommom>.Instance.SetHandBookLookUp(CsharpSingleton<EmbattleData>.Instance.Formation, this.gameObject, value);
        }
        m_AvatarRoot.SetActiveEx(value);
    }

    /// <summary>
    /// 装备界面（装备详情）
    /// </summary>
    public void BtnEquipPage()
    {
        // Opens page 0 with default arguments, so it runs only while RefreshEquip is set.
        OpenEquipe();
    }

    //刷新合成界面
    private void RefreshCompose(CItem item)
    {
        //碎片合成界面
        if (item.Kind == ItemType.Fragment)
        {
            // Only fragment items refresh the compose panel; other kinds are ignored.
            _ItemCompose.InitComp((int)item.Index);
        }
    }

    /// <summary>
    /// Sweep reply: new items may have arrived, so the compose dots, slot marks, recommendation
    /// list and amulet hint are recomputed.
    /// </summary>
    private void RefreshTip(msgFighterSweepRes msg)
    {
        m_ComposeTip.SetActiveEx(CsharpSingleton<EmbattleData>.Instance.ShowComposeTip());
        m_EquipMgr.SetComposeTip();
        InitRoleEuipe();
        RefreshRecommend();
        _AmuletEffect.SetActiveEx(CanShowAmuletEffect());
    }

    #region 盲盒

    /// <summary>
    /// 显示佩戴的盲盒小图标
    /// </summary>
    private void ShowAmuletIcon()
    {
        // Refreshes power first, so even an empty slot gets the label update before the icon is
        // hidden.
        InitRolePower();
        // The hero panel is refreshed only when it is enabled and the slot is filled.
        if (m_HeroMgr.isActiveAndEnabled && CsharpSingleton<EmbattleData>.Instance.Formation != null)
        {
            m_HeroMgr.RefreshPower();
            m_HeroMgr.InitSkillAndAttr(CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        }

        // An empty slot hides both the amulet icon and its hint effect.
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            _AmuletIcon.SetActiveEx(false);
            _AmuletEffect.SetActiveEx(false);
            return;
        }

        var roleData = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (roleData == null) { return; }

        // The hint effect is set from CanShowAmuletEffect before the icon branch, so it is updated
        // even if the amulet data lookup below fails.
        _AmuletEffect.SetActiveEx(CanShowAmuletEffect());
        if (roleData.m_lstAmuletInfo.IsNullOrEmpty())
        {
            _AmuletIcon.SetActiveEx(false);
        }
        else
        {
            // Only the first entry in the amulet list is shown; the icon takes its item id and the
            // rank from its amulet data.
            var amuletData = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex((int)roleData.m_lstAmuletInfo[0].relicindex);
            if (amuletData == null) { return; }
            _AmuletIcon.Init((int)roleData.m_lstAmuletInfo[0].itemid, 0, amuletData.Rank);
            _AmuletIcon.SetActiveEx(true);
        }

        // With the equipment panel open, the bag list is rebuilt, since a worn amulet changes what
        // the list excludes.
        if (m_EquipMgr.gameObject.activeInHierarchy)
        {
            var heroJob=CsharpSingleton<DataLoad>.Instance.GetJob((int)roleData.Profession);
            if (heroJob == null) { return; }
            m_ContainerEquipe.Init(PlayerData.Instance.GetEquipExcludeArrayAndAmulet(CsharpSingleton<EmbattleData>.Instance.FormationIndex,heroJob.ProIndex), new List<int>(), CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex, CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex));
        }
    }

    /// <summary>
    /// Power refresh from the amulet panel; the hero panel is updated only while enabled.
    /// </summary>
    private void RefreshAmuletPower()
    {
        InitRolePower();
        if (m_HeroMgr.isActiveAndEnabled)
        {
            m_HeroMgr.RefreshPower();
            m_HeroMgr.InitSkillAndAttr(CsharpSingleton<EmbattleData>.Instance.Formation, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        }
    }

    /// <summary>
    /// Amulet put-on reply: stores the relic from the reply as the hero's only amulet, then
    /// refreshes the amulet panel, its power and the icon.
    /// </summary>
    private void AckPutOnAmulet(msgAckEquipRelic msg)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        // The role is read with GetRoleAttributeNotClone, and its amulet list is edited in place
        // below.
        var roleData = PlayerData.Instance.GetRoleAttributeNotClone(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (roleData == null) { return; }
        // The list is cleared before the add, so after this reply it holds exactly one relic.
        roleData.m_lstAmuletInfo.Clear();
        roleData.m_lstAmuletInfo.Add(msg.relicInfo);
        _Amulet.Init(CsharpSingleton<EmbattleData>.Instance.Formation);
        _Amulet.RefreshPower();
        ShowAmuletIcon();
    }

    /// <summary>
    /// Sends the amulet put-on request for the given bag index.
    /// </summary>
    private void PutOnAmulet(int index)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }

        var roleData = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (roleData == null) { return; }
        var heroJob = CsharpSingleton<DataLoad>.Instance.GetJob((int)roleData.Profession);
        if (heroJob == null) { return; }
        // Negative hero indices send the job profession with true; others send the hero index with
        // false.
        if (CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex < 0)
        {
            NetMsg.Instance.SendmsgReqEquipRelic((uint)index, (uint)heroJob.Profession, true);
        }
        else
        {
            NetMsg.Instance.SendmsgReqEquipRelic((uint)index, (uint)CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, false);
        }

    }

    /// <summary>
    /// Returns true when the hero's next amulet could be made now: either the first one for the job
    /// when none is worn, or the next tier of the worn one. Every required item, the money, the
    /// level and, for an upgrade, full strength must all be met.
    /// </summary>
    private bool CanShowAmuletEffect()
    {
        // Any failed lookup returns false, so a missing table entry hides the hint.
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null) { return false; }
        var roleData = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (roleData == null) { return false; }
        //如果没有盲盒

        if (roleData.m_lstAmuletInfo.IsNullOrEmpty())
        {
            // No amulet worn: the candidate is the first entry found for the job's ProIndex.
            var heroJob = CsharpSingleton<DataLoad>.Instance.GetJob((int)roleData.Profession);
            if (heroJob == null) { return false; }
            int amuletIndex = 0;
            AmuletData amuletData = null;
            // The returned value is used as an item id for GetAmuletListByItemID, and only the
            // first match is checked.
            amuletIndex = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByProfession(heroJob.ProIndex);
            if (!CsharpSingleton<DataLoad>.Instance.GetAmuletListByItemID(amuletIndex).IsNullOrEmpty())
            {
                amuletData = CsharpSingleton<DataLoad>.Instance.GetAmuletListByItemID(amuletIndex)[0];
            }

            if (amuletData == null) { return false; }
            // Three equipment requirements count once each, and the two item requirements carry
            // their own counts.
            List<ItemDrop> amuletNeedItem = new List<ItemDrop>();
            amuletNeedItem.Add(new ItemDrop(amuletData.EquipNeed1, 1));
            amuletNeedItem.Add(new ItemDrop(amuletData.EquipNeed2, 1));
            amuletNeedItem.Add(new ItemDrop(amuletData.EquipNeed3, 1));
            amuletNeedItem.Add(new ItemDrop(amuletData.NeeedItemID1, amuletData.NeedItemNum1));
            amuletNeedItem.Add(new ItemDrop(amuletData.NeeedItemID2, amuletData.NeedItemNum2));

            foreach (var Item in amuletNeedItem)
            {
                // An ID of 0 marks an unused requirement slot and is skipped.
                if (Item.ItemID == 0)
                {
                    continue;
                }
                //判断玩家金币
                if (Item.ItemID == (int)ItemType.Money)
                {
                    // Money is compared with the player's gold. For example, a cost of 500 against
                    // 300 gold returns false.
                    if (Item.ItemNum > PlayerData.Instance.Money)
                    {

                        return false;
                    }
                    continue;
                }

                //判断是否有该道具
                CItem needItem = PlayerData.Instance.GetItemFromID(Item.ItemID);
                // A required item the player does not own at all fails at once.
                if (needItem == null)
                {
                    return false;
                }

                // Builds the IDs of all equipment-type items the player holds; it is rebuilt for
                // each requirement.
                var itemsDic = new Dictionary<int, CItem>(PlayerData.Instance.GetItemListFromType(ItemType.Equip));
                var itemList = new List<CItem>(itemsDic.Values);
                List<int> equipment = new List<int>();
                foreach (var equip in itemList)
                {
                    equipment.Add((int)equip.ItemID);
                }
                //是否是装备类型
                if ((ItemType)needItem.Kind == ItemType.Equip)
                {
                    // Equipment requirements need only one matching item; the count is not
                    // compared.
                    if (!equipment.Contains((int)needItem.ItemID))
                    {
                        return false;
                    }
                    continue;
                }
                //是否达到个数
                if ((int)needItem.ItemNum < Item.ItemNum)
                {
                    // Other items must reach the required count. For example, owning 3 when 5 are
                    // needed returns false.
                    return false;
                }
            }
            //人物等级是否达到需求
            if ((int)roleData.Level < amuletData.LevelNeed)
            {
                // With all items present, the role level must also reach the amulet's LevelNeed.
                return false;
            }
        }
        else
        {
            // Amulet worn: the first entry is checked for being the final tier before the next
            // tier's needs are read.
            var roleData2 = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
            // A maximum-tier amulet has no next step, so the hint is off.
            if (CsharpSingleton<DataLoad>.Instance.ISMaxAmulet((int)roleData2.m_lstAmuletInfo[0].relicindex, (int)roleData2.m_lstAmuletInfo[0].itemid))
            {
                return false;
            }
            //有盲盒下一阶的数据
            int index = (int)roleData2.m_lstAmuletInfo[0].relicindex;
            AmuletData amuletNextIndexData = null;
            // A missing next-tier row also turns the hint off.
            amuletNextIndexData = CsharpSingleton<DataLoad>.Instance.GetAmuletDataIndexNextdata(index);
            if (amuletNextIndexData == null) { return false; }

            ///下一个盲盒道具
            List<ItemDrop> amuletNeedItem = new List<ItemDrop>();
            amuletNeedItem.Add(new ItemDrop(amuletNextIndexData.EquipNeed1, 1));
            amuletNeedItem.Add(new ItemDrop(amuletNextIndexData.EquipNeed2, 1));
            amuletNeedItem.Add(new ItemDrop(amuletNextIndexData.EquipNeed3, 1));
            amuletNeedItem.Add(new ItemDrop(amuletNextIndexData.NeeedItemID1, amuletNextIndexData.NeedItemNum1));
            amuletNeedItem.Add(new ItemDrop(amuletNextIndexData.NeeedItemID2, amuletNextIndexData.NeedItemNum2));

            // Same requirement walk as the first-amulet branch, using the next tier's data.
            foreach (var Item in amuletNeedItem)
            {
                if (Item.ItemID == 0)
                {
                    continue;
                }
                //判断玩家金币
                if (Item.ItemID == (int)ItemType.Money)
                {
                    if (Item.ItemNum > PlayerData.Instance.Money)
                    {

                        return false;
                    }
                    continue;
                }

                //判断是否有该道具
                CItem needItem = PlayerData.Instance.GetItemFromID(Item.ItemID);
                if (needItem == null)
                {
                    return false;
                }

                var itemsDic = new Dictionary<int, CItem>(PlayerData.Instance.GetItemListFromType(ItemType.Equip));
                var itemList = new List<CItem>(itemsDic.Values);
                List<int> equipment = new List<int>();
                foreach (var equip in itemList)
                {
                    equipment.Add((int)equip.ItemID);
                }
                //是否是装备类型
                if ((ItemType)needItem.Kind == ItemType.Equip)
                {
                    if (!equipment.Contains((int)needItem.ItemID))
                    {
                        return false;
                    }
                    continue;
                }
                //是否达到个数
                if ((int)needItem.ItemNum < Item.ItemNum)
                {
                    return false;
                }
            }

            //当前盲盒数据
            AmuletData amuletNowIndexData = null;
            // The current tier's StrengthMax is the bar every strength entry must reach before
            // upgrading.
            amuletNowIndexData = CsharpSingleton<DataLoad>.Instance.GetAmuletDataByIndex(index);
            if (amuletNowIndexData == null) { return false; }
            // Each strength entry of the worn amulet must be at the current tier's maximum. One
            // entry below it, or one missing strength row, returns false.
            foreach (var itemStr in roleData2.m_lstAmuletInfo[0].lststrindex)
            {
                AmuletStrength str = CsharpSingleton<DataLoad>.Instance.GetAmuletStrengthByIndex((int)itemStr);
                if (str == null) { return false; }
                if (str.StrengthLv < amuletNowIndexData.StrengthMax)
                {
                    return false;
                }
            }

            //人物等级是否达到需求
            if ((int)roleData2.Level < amuletNextIndexData.LevelNeed)
            {
                // The last check is the role level against the next tier's LevelNeed.
                return false;
            }
        }
        // Reached only when every check in the chosen branch passed.
        return true;

    }
    #endregion
}
