/*
 * Drives the equipment screen, whose toggles switch between the equip, enchant, strength,
 * decompose and jewel pages. Init resets the screen for a formation and opens a starting page.
 * OnToggleClick first puts every shared object back to a baseline and then sets up whichever
 * toggles are on, checking the player's level against configured unlock levels. The left and right
 * buttons move through the heroes in the order from EmbattleData.SortArrayList by rewriting
 * EmbattleData.ArrayPos, then call the public refresh delegates so the attached panels redraw for
 * the new hero. On the jewel page, InitAvatar builds a 3D model of the selected hero with wing and
 * amulet effects. While enabled, the component listens for bag updates, enchant results and
 * item-operation replies.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 装备界面
/// 1.初始化左侧的装备 强化 精炼 和分解界面
/// 2.设置是否可以显示装备界面
/// 3.英雄界面切换左右按钮
/// 4.初始化英雄 根据 装备界面 强化界面 精炼界面 分解界面下的对应刷新
/// 5.英雄或者装备强化精炼分解后的消息回调刷新处理
/// 6.一键装备 碎片合成 消息处理等...
/// </summary>
public class EquipMgr : MonoBehaviour
{
    #region 组件
    /// <summary>
    /// Each lock label shows the required level when the player is below the unlock level for that
    /// page; InitUnlock fills them in.
    /// </summary>
    [SerializeField]
    private UILabel m_LockEnchant;

    [SerializeField]
    private UILabel m_LockStrength;

    [SerializeField]
    private UILabel m_LockDecompose;

    [SerializeField]
    private UILabel m_LockJewel;

    /// <summary>
    /// 装备.
    /// </summary>
    [SerializeField]
    private UIToggle m_ToggleEquip;

    /// <summary>
    /// 魔化.
    /// </summary>
    [SerializeField]
    private UIToggle m_ToggleEnchant;

    /// <summary>
    /// 强化.
    /// </summary>
    [SerializeField]
    private UIToggle m_ToggleStrength;

    /// <summary>
    /// 分解.
    /// </summary>
    [SerializeField]
    private UIToggle m_ToggleDecompose;

    /// <summary>
    /// The _ Toggle Jewel.
    /// </summary>
    [SerializeField]
    private UIToggle m_ToggleJewel;

    /// <summary>
    /// 魔化组件.
    /// </summary>
    [SerializeField]
    private UI_ContainerEnchant m_ContainerEnchant;

    /// <summary>
    /// The _ Container Str.
    /// </summary>
    [SerializeField]
    private UI_ContainerStrength m_ContainerStr;

    /// <summary>
    /// 魔化强化提示.
    /// </summary>
    [SerializeField]
    private UILabel m_LabelReminder;

    /// <summary>
    /// 一键穿.
    /// </summary>
    [SerializeField]
    private GameObject m_OneKeyChangeEquip;

    /// <summary>
    /// The _ Sprite Hero BGG obj.
    /// </summary>
    [SerializeField]
    private GameObject m_SpriteHeroBGGobj;

    /// <summary>
    /// 人物.
    /// </summary>
    [SerializeField]
    private GameObject m_RoleGobj;

    /// <summary>
    /// 相机.
    /// </summary>
    [SerializeField]
    private GameObject m_RoleCameraGobj;

    /// <summary>
    /// 示裝左按.
    /// </summary>
    [SerializeField]
    private GameObject m_LeftButton;

    /// <summary>
    /// 示裝右按.
    /// </summary>
    [SerializeField]
    private GameObject m_RightButton;

    /// <summary>
    /// 装备组件.
    /// </summary>
    [SerializeField]
    private UI_ContainerEquipe m_ContainerEquipe;

    /// <summary>
    /// 物品描述界面.
    /// </summary>
    [SerializeField]
    private GameObject _ItemDes;

    /// <summary>
    /// The _ Compose.
    /// </summary>
    [SerializeField]
    private GameObject _Compose;

    /// <summary>
    /// 推荐.
    /// </summary>
    [SerializeField]
    private GameObject m_ButtonRecommend;

    /// <summary>
    /// The _ Compose Tip.
    /// </summary>
    [SerializeField]
    private GameObject m_ComposeTip;

    /// <summary>
    /// The _ Sprite Btn Equip.
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteBtnEquip;

    /// <summary>
    /// The _ Sprite Btn Compose.
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteBtnCompose;

    /// <summary>
    /// The _ Btn Equip Font.
    /// </summary>
    [SerializeField]
    private UISprite m_BtnEquipFont;

    /// <summary>
    /// The _ Btn Compose Font.
    /// </summary>
    [SerializeField]
    private UISprite m_BtnComposeFont;

    /// <summary>
    /// The _Avatar Camera Jewel.
    /// </summary>
    [SerializeField]
    private GameObject _AvatarCameraJewel;

    /// <summary>
    /// The _ Avatar Root.
    /// </summary>
    [SerializeField]
    private GameObject _AvatarRoot;

    /// <summary>
    /// The _ Effect.
    /// </summary>
    [SerializeField]
    private GameObject _Effect;

    /// <summary>
    /// The _ Jewel.
    /// </summary>
    [SerializeField]
    private UI_Jewel _Jewel;

    /// <summary>
    /// The _Btn Jewel Detail.
    /// </summary>
    [SerializeField]
    private GameObject _BtnJewelDetailObj;

    /// <summary>
    /// The _ Jewel Left Button.
    /// </summary>
    [SerializeField]
    private GameObject _JewelLeftButton;

    /// <summary>
    /// The _ Jewel Right Button.
    /// </summary>
    [SerializeField]
    private GameObject _JewelRightButton;

    /// <summary>
    /// The m_ Jewel Attrubute Page.
    /// </summary>
    [SerializeField]
    private GameObject m_JewelAttrubutePage;

    /// <summary>
    /// The m_ Player Scrutinize.
    /// </summary>
    [SerializeField]
    private PlayerScrutinizeControl m_PlayerScrutinize;
    #endregion

    /// <summary>
    /// Model currently shown under the jewel camera; InitAvatar destroys it before building the
    /// next one.
    /// </summary>
    private GameObject _Avatar;

    /// <summary>
    /// Invoked after the left or right button changes the selected hero, so subscribers can redraw
    /// that hero's gear.
    /// </summary>
    public delegate void RefreshRole();

    /// <summary>
    /// 刷新英雄所携带的装备的引用.
    /// </summary>
    public RefreshRole RefreshRoleInfo;

    /// <summary>
    /// Invoked whenever the enchant container raises OnDelegateEnChat, through OnMsgEnchat.
    /// </summary>
    public delegate void RefreshEquip();

    /// <summary>
    /// 刷新装备所在界面 魔化 强化 分解后的界面的引用.
    /// </summary>
    public RefreshEquip RefreshEquipInfo;

    /// <summary>
    /// Invoked after each hero change from the left or right buttons.
    /// </summary>
    public delegate void RefreshRecommend();

    /// <summary>
    /// 刷新推荐装备的引用.
    /// </summary>
    public RefreshRecommend RefreshRecommendEquip;

    /// <summary>
    /// Invoked at the start of every OnToggleClick, so any recommendation panel closes before the
    /// page changes.
    /// </summary>
    public delegate void CloseRecommend();

    /// <summary>
    /// 关闭推荐功能
    /// </summary>
    public CloseRecommend CloseRecommendUI;

    /// <summary>
    /// Invoked from OnUpdateBag with the changed item, after the fragment list has been updated.
    /// </summary>
    public delegate void RefreshComposePanel(CItem item);

    /// <summary>
    /// 种族升级后刷新碎片合成界面.
    /// </summary>
    public RefreshComposePanel RefreshCompose;

    /// <summary>
    /// Part handed to the enchant and strength containers when their pages open; it is kept apart
    /// from EmbattleData.m_Part and changed only by InitPart.
    /// </summary>
    private clientmsg.enumPartsType m_Part = clientmsg.enumPartsType.enumParts_Helmet;

    /// <summary>
    /// Every subscription here has a matching removal in OnDisable, so handlers run only while the
    /// component is enabled; any new event needs both halves.
    /// </summary>
    private void OnEnable()
    {
        PlayerData.DelegateItemUpdate += this.OnUpdateBag;
        this.m_ContainerEnchant.OnDelegateEnChat += this.OnMsgEnchat;
        MessageDispatcher.msgUserOperateItemRes += this.OnMsgItemOperate;
    }

    private void OnDisable()
    {
        this.m_ContainerEnchant.OnDelegateEnChat -= this.OnMsgEnchat;
        PlayerData.DelegateItemUpdate -= this.OnUpdateBag;
        MessageDispatcher.msgUserOperateItemRes -= this.OnMsgItemOperate;
    }

    /// <summary>
    /// 接收到父场景传递过来的数据.
    /// </summary>
    /// <param name="formation"> 英雄在阵容中的位置 . </param>
    /// <param name="page"> 显示装备 强化 分解等界面的下标 . </param>
    /// <param name="Index"> 在背包或者装备界面点击的那件装备的下标. </param>
    /// <param name="equipType"> 回收中传入的值，装备界面用的的0.</param>
    public void Init(CFormation formation, int page = 0, int Index = 0, int equipType = 0)
    {
        // Unlock labels are set and the shared objects reset before the null check, so a call with
        // no formation still leaves the screen in its default state.
        this.InitUnlock();

        this.m_JewelAttrubutePage.SetActiveEx(false);
        this.m_PlayerScrutinize.SetActiveEx(false);
        this.m_LabelReminder.SetActiveEx(false);
        this._Jewel.SetLabelPowerShow(false);
        this.m_SpriteBtnEquip.ToGray(false);
        this.m_BtnComposeFont.ToGray();
        this.m_BtnEquipFont.ToGray(false);
        this.m_SpriteBtnCompose.ToGray();
        this.m_RightButton.SetActiveEx(true);
        this.m_LeftButton.SetActiveEx(true);
        CsharpSingleton<EmbattleData>.Instance.CanShowItem = true;
        this.m_LabelReminder.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumText("EquipTips"));
        // The compose tip appears when any fragment can be combined; see ShowComposeTip.
        this.m_ComposeTip.SetActiveEx(CsharpSingleton<EmbattleData>.Instance.ShowComposeTip());

        if (formation == null)
        {
            return;
        }

        // The hero is read from EmbattleData.Formation rather than the formation argument, so
        // EmbattleData.ArrayPos must already point at the chosen slot before Init is called.
        var attribut = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if(attribut == null)
        {
            return;
        }

        var curJob = CsharpSingleton<DataLoad>.Instance.GetJob((int)attribut.Profession);
        if(curJob == null)
        {
            return;
        }

        // Fills the equipment list for the hero's job using the formation index and the hero's
        // level, with an empty second list. The false flag is the value BtnComposeEquip passes as
        // true when it lists fragments instead.
        this.m_ContainerEquipe.Init(
             PlayerData.Instance.GetEquipExcludeArrayAndAmulet(CsharpSingleton<EmbattleData>.Instance.FormationIndex, curJob.ProIndex)
            , new List<int>()
            , formation
            , CsharpSingleton<EmbattleData>.Instance.FormationIndex
            , CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(formation.HeroIndex)
            , SortType.BagSort, false, equipType);

        // Page 0 opens equip, 1 strength and 2 enchant, and only the equip page shows one-key
        // equip and the equipment list. Page 4 is checked separately below, and any other value
        // sets no toggle.
        if (page == 0)
        {
            this.m_OneKeyChangeEquip.SetActiveEx(true);
            this.m_ToggleEquip.value = true;
            this.m_ContainerEquipe.SetActiveEx(true);
        }
        else if (page == 2)
        {
            this.m_OneKeyChangeEquip.SetActiveEx(false);
            this.m_ToggleEnchant.value = true;
            this.m_ContainerEquipe.SetActiveEx(false);
        }
        else if (page == 1)
        {
            this.m_OneKeyChangeEquip.SetActiveEx(false);
            this.m_ToggleStrength.value = true;
            this.m_ContainerEquipe.SetActiveEx(false);
        }

        // Jewel page: the jewel camera takes the place of the hero background and avatar root.
        if (page == 4)
        {
            this.m_ToggleJewel.value = true;
            this._AvatarCameraJewel.SetActiveEx(true);
            this.m_SpriteHeroBGGobj.SetActiveEx(false);
            this._AvatarRoot.SetActiveEx(false);
            this._Jewel.SetActiveEx(true);
            // InitAvatar runs _Jewel.Init(Formation) when the jewel panel is active. The Init call
            // with Index comes after it, so the item index passed in is what the panel ends up
            // showing; swapping the order would drop the index.
            this.InitAvatar();
            this._Jewel.Init(CsharpSingleton<EmbattleData>.Instance.Formation, Index);
            this.m_RoleGobj.SetActiveEx(false);
            this._BtnJewelDetailObj.SetActiveEx(false);
            this._JewelLeftButton.SetActiveEx(true);
            this._JewelRightButton.SetActiveEx(true);
        }
    }

    /// <summary>
    /// 装备强化后需要刷新.
    /// </summary>
    /// <param name="part"> The part. </param>
    public void InitPart(clientmsg.enumPartsType part)
    {
        // Only stores the part. It takes effect the next time OnToggleClick opens the enchant or
        // strength page.
        this.m_Part = part;
    }

    /// <summary>
    /// 等级限制.
    /// </summary>
    private void InitUnlock()
    {
        // Each feature compares the player's level with its unlock value from DataLoad and shows a
        // formatted tip with that level when it is locked.
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("EnchantUnlock"))
        {
            this.m_LockEnchant.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityDifficulty2"), CsharpSingleton<DataLoad>.Instance.enumValue("EnchantUnlock")));
            this.m_LockEnchant.SetActiveEx(true);
            this.m_ToggleEnchant.SetEnableEx(false);
        }
        else
        {
            this.m_LockEnchant.SetActiveEx(false);
            this.m_ToggleEnchant.SetEnableEx(true);
        }

        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("StrengthUnlock"))
        {
            this.m_LockStrength.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityDifficulty2"), CsharpSingleton<DataLoad>.Instance.enumValue("StrengthUnlock")));
            this.m_LockStrength.SetActiveEx(true);
            this.m_ToggleStrength.SetEnableEx(false);
        }
        else
        {
            this.m_LockStrength.SetActiveEx(false);
            this.m_ToggleStrength.SetEnableEx(true);
        }

        // Unlike the other three, this branch leaves the decompose toggle enabled. OnToggleClick's
        // level check stops the page from setting up while it is locked.
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ResolveLevel"))
        {
            this.m_LockDecompose.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityDifficulty2"), CsharpSingleton<DataLoad>.Instance.enumValue("ResolveLevel")));
            this.m_LockDecompose.SetActiveEx(true);
        }
        else
        {
            this.m_LockDecompose.SetActiveEx(false);
        }

        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("JewelLevel"))
        {
            this.m_LockJewel.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityDifficulty2"), CsharpSingleton<DataLoad>.Instance.enumValue("JewelLevel")));
            this.m_LockJewel.SetActiveEx(true);
            this.m_ToggleJewel.SetEnableEx(false);
        }
        else
        {
            this.m_LockJewel.SetActiveEx(false);
            this.m_ToggleJewel.SetEnableEx(true);
        }
    }

    /// <summary>
    /// Raises the toggle click event.
    /// </summary>
    /// <param name="value"> If set to <c> true</c> value. </param>
    public void OnToggleClick(bool value)
    {
        // Every shown object is first reset to one baseline. Then each toggle that is on adds its
        // own setup in turn, using separate if blocks rather than else-if.
        CsharpSingleton<EmbattleData>.Instance.CanShowItem = false;
        this._Jewel.SetLabelPowerShow(false);
        this.m_PlayerScrutinize.SetActiveEx(false);
        this.m_JewelAttrubutePage.SetActiveEx(false);
        this._JewelLeftButton.SetActiveEx(false);
        this._JewelRightButton.SetActiveEx(false);
        this._BtnJewelDetailObj.SetActiveEx(false);
        this.m_LabelReminder.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumText("EquipTips"));
        // The role camera stays on only for the equip, strength and enchant pages.
        this.m_RoleCameraGobj.SetActiveEx(this.m_ToggleEquip.value || this.m_ToggleStrength.value || this.m_ToggleEnchant.value);
        this.m_SpriteHeroBGGobj.SetActiveEx(true);
        this.m_RoleGobj.SetActiveEx(true);
        this.m_OneKeyChangeEquip.SetActiveEx(false);
        this._AvatarCameraJewel.SetActiveEx(false);

        if (this.CloseRecommendUI != null)
        {
            this.CloseRecommendUI();
        }

        this._ItemDes.SetActiveEx(this.m_ToggleEquip.value);
        this._Compose.SetActiveEx(false);
        this.m_ButtonRecommend.SetActiveEx(false);
        // Only the equip and decompose branches below set a page, so the other pages leave
        // ETogglePage at None.
        CsharpSingleton<EmbattleData>.Instance.ETogglePage = EmbattleData.EquipPage.None;

        if (this.m_ToggleEquip.value)
        {
            CsharpSingleton<EmbattleData>.Instance.CanShowItem = true;
            this._ItemDes.SetActiveEx(false);
            this.m_LabelReminder.SetActiveEx(false);
            this.m_OneKeyChangeEquip.SetActiveEx(true);
            this.m_ButtonRecommend.SetActiveEx(true);
            CsharpSingleton<EmbattleData>.Instance.ETogglePage = EmbattleData.EquipPage.Equip;
        }

        if (this.m_ToggleEnchant.value)
        {
            // The guide step ends before the level check, so it closes even when the page is
            // locked. A return here also skips every toggle branch that follows.
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Enchant");
            this.m_LabelReminder.SetActiveEx(true);
            if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("EnchantUnlock"))
            {
                return;
            }
            if(CsharpSingleton<EmbattleData>.Instance.Formation == null)
            {
                return;
            }
            // Uses the part last stored by InitPart, helmet by default.
            this.m_ContainerEnchant.Init(CsharpSingleton<EmbattleData>.Instance.Formation, this.m_Part);
        }

        if (this.m_ToggleStrength.value)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Strength");
            this.m_LabelReminder.SetActiveEx(true);
            if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("StrengthUnlock"))
            {
                return;
            }
            if(CsharpSingleton<EmbattleData>.Instance.Formation == null)
            {
                return;
            }
            // Like the enchant branch, it needs the level unlock and a selected formation before
            // the strength container is set up.
            this.m_ContainerStr.Init(CsharpSingleton<EmbattleData>.Instance.Formation, this.m_Part);
        }

        if (this.m_ToggleDecompose.value)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Resolve");
            if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ResolveLevel"))
            {
                return;
            }
            // Decompose hides the hero model and background, so the page shows no character.
            this.m_LabelReminder.SetActiveEx(true);
            this.m_OneKeyChangeEquip.SetActiveEx(false);
            this.m_SpriteHeroBGGobj.SetActiveEx(false);
            this.m_RoleGobj.SetActiveEx(false);
            CsharpSingleton<EmbattleData>.Instance.ETogglePage = EmbattleData.EquipPage.Disposal;
        }

        if (this.m_ToggleJewel.value)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Jewel");
            if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("JewelLevel"))
            {
                return;
            }
            this._AvatarCameraJewel.SetActiveEx(true);
            this.m_SpriteHeroBGGobj.SetActiveEx(false);
            this._AvatarRoot.SetActiveEx(false);
            this._Jewel.SetActiveEx(true);

            // _Jewel is initialised before InitAvatar here, and InitAvatar initialises it again
            // for the same formation when it is active.
            this._Jewel.Init(CsharpSingleton<EmbattleData>.Instance.Formation);
            this.m_RoleGobj.SetActiveEx(false);
            this.InitAvatar();
            this._BtnJewelDetailObj.SetActiveEx(true);
            this._JewelLeftButton.SetActiveEx(true);
            this._JewelRightButton.SetActiveEx(true);
            this._Jewel.SetLabelPowerShow(true);
            this.m_LabelReminder.SetActiveEx(false);
            // Only the jewel page turns on the power label and the inspect control.
            this.m_PlayerScrutinize.SetActiveEx(true);
        }
    }

    /// <summary>
    /// Closes this instance. 每次我们退出我们都会调用这个方法
    /// </summary>
    public void CloseThis()
    {
        // Puts the defaults back for the next opening: role, role camera and hero background on;
        // arrows, jewel objects and the inspect control off.
        this.m_RoleCameraGobj.SetActiveEx(true);
        this.m_RoleGobj.SetActiveEx(true);
        this.m_RightButton.SetActiveEx(false);
        this.m_LeftButton.SetActiveEx(false);
        this.m_SpriteHeroBGGobj.SetActiveEx(true); //默认SpriteHeroBG是打开
        this._AvatarCameraJewel.SetActiveEx(false);
        this._Jewel.SetActiveEx(false);
        this._JewelLeftButton.SetActiveEx(false);
        this._BtnJewelDetailObj.SetActiveEx(false);
        this._JewelRightButton.SetActiveEx(false);
        this._Jewel.SetLabelPowerShow(false);
        this.m_PlayerScrutinize.SetActiveEx(false);
    }

    /// <summary>
    /// The raise left event.
    /// </summary>
    public void OnBtnLeft()
    {
        // The item description and compose panels close on every press, even when the hero does
        // not change.
        this._ItemDes.SetActiveEx(false);
        this._Compose.SetActiveEx(false);

        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }

        if (ListHelper.IsNullOrEmpty(CsharpSingleton<EmbattleData>.Instance.SortArrayList()))
        {
            return;
        }

        var lst = new List<CFormation>(CsharpSingleton<EmbattleData>.Instance.SortArrayList());
        if (ListHelper.IsNullOrEmpty(lst))
        {
            return;
        }

        // With a single formation there is no other hero to move to.
        if (lst.Count == 1)
        {
            return;
        }

        // Finds where the current hero sits in the sorted list. If it is not found, the loop ends
        // with index equal to Count.
        var index = 0;
        for (; index < lst.Count; index++)
        {
            if (lst[index].HeroIndex == CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex)
            {
                break;
            }
        }

        // Moves back one place and wraps from the first hero to the last. Example: with three
        // heroes and the current one at index 0, ArrayPos becomes that of index 2. A hero not
        // found also lands on the last entry.
        if (index == 0)
        {
            CsharpSingleton<EmbattleData>.Instance.ArrayPos = lst[lst.Count - 1].ArrayPos;
        }
        else {
            CsharpSingleton<EmbattleData>.Instance.ArrayPos = lst[index - 1].ArrayPos;
        }

        // By this point ArrayPos has changed, so subscribers reading EmbattleData.Formation see
        // the new hero.
        if (this.RefreshRoleInfo != null)
        {
            this.RefreshRoleInfo();
        }

        if (this.RefreshRecommendEquip != null)
        {
            this.RefreshRecommendEquip();
        }

        // The avatar is rebuilt only while the jewel camera is visible.
        if (this._AvatarCameraJewel.activeInHierarchy)
        {
            this.InitAvatar();
        }
    }

    /// <summary>
    /// The raise right event.
    /// </summary>
    public void OnBtnRight()
    {
        this._ItemDes.SetActiveEx(false);
        this._Compose.SetActiveEx(false);

        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        if (ListHelper.IsNullOrEmpty(CsharpSingleton<EmbattleData>.Instance.SortArrayList()))
        {
            return;
        }
        var lst = new List<CFormation>(CsharpSingleton<EmbattleData>.Instance.SortArrayList());
        if (ListHelper.IsNullOrEmpty(lst))
        {
            return;
        }

        if (lst.Count == 1)
        {
            return;
        }

        var index = 0;
        for (; index < lst.Count; index++)
        {
            if (lst[index].HeroIndex == CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex)
            {
                break;
            }
        }

        // Moves forward one place and wraps from the last hero to the first. Example: with three
        // heroes and the current one at index 2, ArrayPos becomes that of index 0.
        if (lst.Count - 1 == index)
        {
            CsharpSingleton<EmbattleData>.Instance.ArrayPos = lst[0].ArrayPos;
        }
        else
        {
            CsharpSingleton<EmbattleData>.Instance.ArrayPos = lst[index + 1].ArrayPos;
        }

        if (this.RefreshRoleInfo != null)
        {
            this.RefreshRoleInfo();
        }

        if (this.RefreshRecommendEquip != null)
        {
            this.RefreshRecommendEquip();
        }

        if (this._AvatarCameraJewel.activeInHierarchy)
        {
            this.InitAvatar();
        }
    }

    /// <summary>
    /// Passes the enchant container's event on to whatever panel subscribed to RefreshEquipInfo.
    /// </summary>
    private void OnMsgEnchat()
    {
        if (this.RefreshEquipInfo != null)
        {
            this.RefreshEquipInfo();
        }
    }

    /// <summary>
    /// The raise equip event.
    /// </summary>
    public void BtnEquip()
    {
        // The page is recorded before the null check, so ETogglePage is Equip even when no hero is
        // selected.
        CsharpSingleton<EmbattleData>.Instance.ETogglePage = EmbattleData.EquipPage.Equip;

        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }

        this._ItemDes.SetActiveEx(false);
        // The equip button and its text are shown in normal colour and the compose button and its
        // text grayed; BtnComposeEquip does the reverse.
        this.m_SpriteBtnEquip.ToGray(false);
        this.m_SpriteBtnCompose.ToGray();
        this.m_BtnComposeFont.ToGray();
        this.m_BtnEquipFont.ToGray(false);
        this._Compose.SetActiveEx(false);
        var hero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if(hero == null)
        {
            return;
        }
        var curJob = CsharpSingleton<DataLoad>.Instance.GetJob((int)hero.Profession);
        if(curJob == null)
        {
            return;
        }
        this.m_ContainerEquipe.Init(
             PlayerData.Instance.GetEquipExcludeArrayAndAmulet(CsharpSingleton<EmbattleData>.Instance.FormationIndex, curJob.ProIndex)
            , new List<int>()
            , CsharpSingleton<EmbattleData>.Instance.Formation
            , CsharpSingleton<EmbattleData>.Instance.FormationIndex
            , CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex)
            , SortType.BagSort, false, 0);
    }

    /// <summary>
    /// The raise compose event.
    /// </summary>
    public void BtnComposeEquip()
    {
        CsharpSingleton<EmbattleData>.Instance.ETogglePage = EmbattleData.EquipPage.Fragment;

        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        this._ItemDes.SetActiveEx(false);
        this._Compose.SetActiveEx(false);
        this.m_SpriteBtnEquip.ToGray();
        this.m_SpriteBtnCompose.ToGray(false);
        this.m_BtnComposeFont.ToGray(false);
        this.m_BtnEquipFont.ToGray();
        // Lists fragment pieces instead of equipment. The true flag marks the list as fragments,
        // and equipType is fixed at 0.
        this.m_ContainerEquipe.Init(PlayerData.Instance.GetItemPieceFromType(ItemType.Fragment)
            , new List<int>()
            , CsharpSingleton<EmbattleData>.Instance.Formation
            , CsharpSingleton<EmbattleData>.Instance.FormationIndex
            , CsharpSingleton<EmbattleData>.Instance.GetCurHerLevel(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex)
            , SortType.BagSort, true, 0);
    }

    /// <summary>
    /// Raises the update bag event.
    /// </summary>
    /// <param name="item"> The item. </param>
    private void OnUpdateBag(CItem item)
    {
        // The fragment list updates first, then the compose panel gets the same item.
        this.m_ContainerEquipe.UpdateFragment(item);

        if (this.RefreshCompose != null)
        {
            this.RefreshCompose(item);
        }
    }

    private void OnMsgItemOperate(clientmsg.msgUserOperateItemRes msg)
    {
        // Each item-operation reply rechecks whether any fragment can now be combined.
        this.m_ComposeTip.SetActiveEx(CsharpSingleton<EmbattleData>.Instance.ShowComposeTip());
    }

    /// <summary>
    /// Public entry point for refreshing the compose tip; it does the same check as the message
    /// handler above.
    /// </summary>
    public void SetComposeTip()
    {
        this.m_ComposeTip.SetActiveEx(CsharpSingleton<EmbattleData>.Instance.ShowComposeTip());
    }

    /// <summary>
    /// 宝石界面初始化英雄信息.
    /// </summary>
    private void InitAvatar()
    {
        // The previous model is destroyed first, so repeated hero switches do not stack models
        // under the jewel camera.
        if (null != this._Avatar)
        {
            Destroy(this._Avatar);
        }

        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }

        var npc = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if(npc == null)
        {
            return;
        }

        // Instantiates the hero's model. A null result returns before the effect restart and the
        // inspect control are set up.
        var part = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(npc.Model);
        if (null == part)
        {
            return;
        }

        this._Avatar = part;

        //翅膀和光环的逻辑判断
        part.transform.InitParentAndTransform(this._AvatarCameraJewel.transform);
        part.transform.SetLocalScale(1f);
        // Turns the model 125 degrees about Y for the camera's view.
        part.transform.Rotate(new Vector3(0f, -125f, 0f));
        //翅膀
        if ((int)npc.Index < 0)
        {
            // A wing is attached only when the role Index is negative, the player's WingID has
            // equip data, and ShowWing is set; it is parented to the model's "Bip01 Spine1" bone.
            var equip = CsharpSingleton<DataLoad>.Instance.GetEquipData(PlayerData.Instance.WingID);
            if (null != equip && PlayerData.Instance.ShowWing)
            {
                var spine1 = part.transform.GetBestAllChild("Bip01 Spine1");
                // A model without the "Bip01 Spine1" bone returns early without a wing. The
                // created model is already tracked in _Avatar.
                if (null == spine1)
                    return;
                var wing = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(equip.Model);
                if (null == wing)
                    return;
                wing.transform.InitParentAndTransform(spine1);
            }
        }
        //神器光环
        if (npc.m_lstAmuletInfo.Count != 0)
        {
            // Any amulet info adds a shared effect, named "AmuletEffect" and turned 90 degrees
            // about Z, on the same spine bone. A missing bone or effect returns before the steps
            // that follow.
            var spine1 = part.transform.GetBestAllChild("Bip01 Spine1");
            if (null == spine1)
                return;
            var aab = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
            if (null == aab)
                return;
            aab.name = "AmuletEffect";
            aab.transform.InitParentAndTransform(spine1);
            aab.transform.localEulerAngles = new Vector3(0, 0, 90);
            aab.SetActiveEx(true);
        }

        // Switching the effect object off and then on runs its enable again, so whatever starts on
        // enable plays for the new model.
        this._Effect.SetActiveEx(false);
        this._Effect.SetActiveEx(true);

        this._Avatar = part;
        // The inspect control is pointed at the new model's transform.
        this.m_PlayerScrutinize.InitScrutinize(this._Avatar.transform);

        // After a hero switch the jewel panel is initialised again with the new formation, but
        // only while it is active.
        if (this._Jewel.isActiveAndEnabled)
        {
            if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
            {
                return;
            }

            this._Jewel.Init(CsharpSingleton<EmbattleData>.Instance.Formation);
        }
    }
}
