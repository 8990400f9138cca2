/*
 * Drives the shop window: it builds the list of shops the player has unlocked, shows one at a time
 * with its goods, refresh cost, currency and NPC, and lets the arrow buttons step through that
 * list. OnEnable fills ShopList and subscribes to server messages, and OnShowForm picks the
 * starting shop. Init redraws everything from the CShop held by PlayerData whenever the shop, a
 * purchase or the player's resources change. Update counts down to the next automatic refresh and
 * asks the server for a new list when it reaches zero. A manual refresh goes through a confirm
 * dialog and a funds check before the request is sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_Shop : UIForm
{
    [SerializeField]
    private UILabel m_LabelTime;

    [SerializeField]
    private UILabel m_LabelCost;

    [SerializeField]
    private UILabel m_LabelNum;

    [SerializeField]
    private UILabel m_LabelRes;
    [SerializeField]
    private UITweener m_TweenRes;

    [SerializeField]
    private UILabel m_LabelGold;
    [SerializeField]
    private UITweener m_TweenGold;

    [SerializeField]
    private UILabel m_LabelDiamond;
    [SerializeField]
    private UITweener m_TweenDiamond;

    [SerializeField]
    private UISprite m_ResCoin;
    [SerializeField]
    private UISprite m_CostCoin;

    [SerializeField]
    private UIButton m_ButtonLeft;
    [SerializeField]
    private UIButton m_ButtonRight;

    [SerializeField]
    private UIWidget _NpcSpeck;

    [SerializeField]
    private UILabel _LabelNpcSpeack;

    [SerializeField]
    private Npc _Npc;

    [SerializeField]
    private GameObject m_ResRoot;

    [SerializeField]
    private GameObject _NpcShop;
    /// <summary>
    /// Model shown for the shop NPC. InitNPC destroys it before creating the next one, so only one
    /// avatar sits under _NpcShop at a time.
    /// </summary>
    private GameObject m_NpcAvatar;
    /// <summary>
    /// Position in ShopList of the shop on screen. It is read through ShopType and moved by the
    /// arrow buttons.
    /// </summary>
    private int m_ShopIndex;
    /// <summary>
    /// Shops unlocked for this player, in arrow-button order. The list is rebuilt on each OnEnable.
    /// </summary>
    private List<enumShopType> ShopList = new List<enumShopType>();

    /// <summary>
    /// Eight fixed goods slots. Init fills the first ones from the shop and hides the rest.
    /// </summary>
    [SerializeField]
    private UI_Goods[] m_GoodsList = new UI_Goods[8];

    [SerializeField]
    private UI_AutoSell m_AutoSell;
    [SerializeField]
    private TweenPosition m_ShopGoodsTween;

    /// <summary>
    /// Falls back to the common shop when the index is outside ShopList, for example when the list
    /// is empty or OnShowForm found no match. This way callers always get a type to look up.
    /// </summary>
    private enumShopType ShopType
    {
        get 
        {
            if (m_ShopIndex < 0 || m_ShopIndex >= ShopList.Count)
            {
                return enumShopType.enumShopType_Comm;
            }

            return ShopList[m_ShopIndex];
        }
    }
    [SerializeField]
    private UILabel _LebelSecretShopTime;
    [SerializeField]
    private UISprite m_SpriteShopTypeName;
    [SerializeField]
    private Animation m_AnimationShopTypeName;
    [SerializeField]
    private TweenPosition m_TweenposSprite;


    void Start()
    {
        // Lets the auto-sell panel replay the goods slide-in animation.
        m_AutoSell.ShopGoodsTween = ShowGoodsTween;
    }


    void OnDestroy()
    {
        // The NPC stage object is destroyed together with the window, while OnDisable only hides
        // it.
        if (null != _NpcShop)
        {
            Destroy(_NpcShop);
        }
    }

    void OnEnable()
    {
        // Each subscription below is removed one for one in OnDisable, so the handlers run only
        // while the window is active.
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Shop");
        //注册资源刷新消息
        MessageDispatcher.msgRefreshResource += OnResUpdate;

        //注册商店刷新消息
        MessageDispatcher.msgCommShopRes += OnShopUpdate;

        //购买商品消息
        MessageDispatcher.msgCommShopBuyRes += OnGoodsUpdate;

        //注册出售道具消息
        MessageDispatcher.msgAutoSellingItemRes += OnMsgItemSell;

        // Rebuilt on every enable because level, guild membership and secret-shop timing can
        // change while the window is hidden. The add order is common, arena, guild, camp, secret,
        // and it sets the left-to-right order of the arrows.
        ShopList.Clear();

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ShopUnlock"))
        {
            ShopList.Add(enumShopType.enumShopType_Comm);
        }

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ArenaUnlock"))
        {
            ShopList.Add(enumShopType.enumShopType_PVP);
        }

        // The guild shop also needs a GuildID above zero, so a player who meets the level but has
        // no guild does not get it.
        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("GuildUnlock")
            && CsharpSingleton<GuildData>.Instance.GuildID > 0)
        {
            ShopList.Add(enumShopType.enumShopType_Guild);
        }

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ClashUnlock"))
        {
            ShopList.Add(enumShopType.enumShopType_Camp);
        }

        if (IsSecretShopAppear)
        {
            ShopList.Add(enumShopType.enumShopType_Secret);
        }

        _NpcShop.SetActiveEx(true);

        // Auto-sell items are handed to the panel only when there is at least one.
        List<CItem> tempItems = new List<CItem>(PlayerData.Instance.GetItemListFromType(ItemType.AutoSell).Values);
        if (tempItems != null && tempItems.Count > 0)
        {
            m_AutoSell.Init(tempItems);
        }
    }

    void OnDisable()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Shop");

        //去掉资源刷新消息监听
        MessageDispatcher.msgRefreshResource -= OnResUpdate;

        //去掉商店刷新消息监听
        MessageDispatcher.msgCommShopRes -= OnShopUpdate;

        //去掉购买商品消息监听
        MessageDispatcher.msgCommShopBuyRes -= OnGoodsUpdate;

        //去掉出售道具消息监听
        MessageDispatcher.msgAutoSellingItemRes -= OnMsgItemSell;

        _NpcShop.SetActiveEx(false);

        if (null != _NpcSpeck)
        {
            // Hides the speech bubble so that a reopened window does not show a half-faded line.
            _NpcSpeck.alpha = 0;
        }
    }

    public override void OnShowForm(object exData)
    {
        // Without a requested shop type, the form keeps whatever it showed last.
        if (exData == null)
        {
            return;
        }

        // exData is unboxed as an int and looked up in ShopList. A type the player has not
        // unlocked gives -1, and nothing is drawn.
        m_ShopIndex = ShopList.IndexOf((enumShopType)(int)exData);
        if (m_ShopIndex == -1)
        {
            return;
        }

        CShop shop = PlayerData.Instance.GetShop(ShopType);
        if (shop == null)
        {
            return;
        }

        Init(shop);
        
        InitNPC();
        
        PrepareNpcSpeak(false);
    }

    void Update()
    {
        // The countdown only runs on every fifth frame.
        if (Time.frameCount % 5 != 0)
        {
            return;
        }


        CShop shop = PlayerData.Instance.GetShop(ShopType);
        if (shop == null)
        {
            return;
        }

        // The next automatic refresh comes six hours after the last one for the common shop and 24
        // hours after it for the others. Example: a common shop refreshed at 10:00 with the time
        // now 14:30 has 1:30:00 left.
        DateTime preRefreshTime = shop.RefreshTime;
        if (ShopType == enumShopType.enumShopType_Comm)
        {
            preRefreshTime = preRefreshTime.Add(new TimeSpan(6, 0, 0));
        }
        else
        {
            preRefreshTime = preRefreshTime.Add(new TimeSpan(24, 0, 0));
        }

        TimeSpan timeLeft = preRefreshTime - DateTimeHelper.Now;
        // Clamped so that a passed deadline shows 0:00:00 rather than a negative time.
        if (timeLeft.TotalSeconds < 0)
        {
            timeLeft = new TimeSpan(0);
        }

        if (timeLeft.TotalSeconds == 0)
        {
            NetMsg.Instance.SendShopRequest(ShopType);
            // Moving RefreshTime to now restarts the local countdown. The request is then sent
            // once, not on every fifth frame until the server answers.
            shop.RefreshTime = DateTimeHelper.Now;
        }

        // Hours come from TotalHours, so a full 24-hour wait shows as 24:00:00 instead of wrapping
        // to 0.
        string timeStr = StringHelper.FormatEx("{0}:{1:D2}:{2:D2}", (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);

        m_LabelTime.SetTextEx(timeStr);

        if (ShopType == enumShopType.enumShopType_Secret)
        {
            UpdateSecretAppearTime();
        }
    }

    public void ShowGoodsTween()
    {
        // Resetting to the beginning lets the slide-in play again even if it already finished.
        m_ShopGoodsTween.ResetToBeginning();
        m_ShopGoodsTween.enabled = true;
    }

    private void Init(CShop shop)
    {
        //初始化商品
        int i;
        // At most eight goods slots are filled. Slots past shop.Goods.Count are hidden.
        int count = Mathf.Min(shop.Goods.Count, 8);
        CGoods tempGoods;
        for (i = 0; i < count; i++)
        {
            tempGoods = shop.Goods[i];
            m_GoodsList[i].gameObject.SetActive(true);
            m_GoodsList[i].Init(tempGoods, shop.ShopType);
        }
        for (; i < m_GoodsList.Length; i++)
        {
            m_GoodsList[i].gameObject.SetActive(false);
        }

        //初始化刷新信息
        ShopRefresh refreshData = CsharpSingleton<DataLoad>.Instance.GetShopRefreshCost(shop.RefreshNum + 1);
        //出现此种情况就是刷新花费已经到达刷新上限
        if (refreshData == null)
        {
            // RefreshNum + 1 gives the price of the next refresh. When the table has no row past
            // the current count, the current row is used so that a cost still shows.
            refreshData = CsharpSingleton<DataLoad>.Instance.GetShopRefreshCost(shop.RefreshNum);
        }
        // If neither row exists, the method stops here, and the currency labels, arrows and
        // refresh count keep their old text.
        if (refreshData == null)
        {
            return;
        }

        //显示钻石和游戏币
        m_LabelGold.SetTextEx(PlayerData.Instance.Money.ToString());
        m_LabelDiamond.SetTextEx(PlayerData.Instance.Diamond.ToString());

        // The arrows hide at the ends of ShopList. With a single shop, both are hidden.
        m_ButtonLeft.SetActiveEx(0 != m_ShopIndex);
        m_ButtonRight.SetActiveEx(ShopList.Count - 1 != m_ShopIndex);

        // Each branch sets the title sprite, whether the side resource (Contribute, Honor or
        // Conquer) is shown, and which price column and coin icon apply to this shop type.
        if (ShopType == enumShopType.enumShopType_Comm)
        {
            m_SpriteShopTypeName.SetSpriteEx("sd-zhd", true);
            m_ResRoot.SetActive(false);
            // The common shop shows the diamond price when one is set and otherwise shows the gold
            // price.
            if (refreshData.NormalDiamond > 0)
            {
                m_CostCoin.SetSpriteEx("zuanshi", false);
                m_LabelCost.SetTextEx(refreshData.NormalDiamond.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop1"));            
            }
            else
            {
                m_CostCoin.SetSpriteEx("jinbi", false);
                m_LabelCost.SetTextEx(refreshData.NormalGold.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop1"));            
            }
            _LebelSecretShopTime.SetActiveEx(false);
        }
        else if (ShopType == enumShopType.enumShopType_Guild)
        {
            m_SpriteShopTypeName.SetSpriteEx("sd-ghsd", true);
            m_ResRoot.SetActive(true);
            m_ResCoin.SetSpriteEx("ghbk4", false);
            m_LabelRes.SetTextEx(CsharpSingleton<GuildData>.Instance.Contribute.ToString());
            m_CostCoin.SetSpriteEx("zuanshi", false);
            m_LabelCost.SetTextEx(refreshData.GuildDiamond.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop1"));       
            _LebelSecretShopTime.SetActiveEx(false);
        }
        else if (ShopType == enumShopType.enumShopType_PVP)
        {
            m_SpriteShopTypeName.SetSpriteEx("sd-jjcsd", true);
            m_ResRoot.SetActive(true);
            m_ResCoin.SetSpriteEx("ICONjijingchangrongyu", false);
            m_LabelRes.SetTextEx(PlayerData.Instance.Honor.ToString());
            m_CostCoin.SetSpriteEx("zuanshi", false);
            m_LabelCost.SetTextEx(refreshData.DiamondCost.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop1"));
            _LebelSecretShopTime.SetActiveEx(false);
        }
        else if (ShopType == enumShopType.enumShopType_Secret)
        {
            m_SpriteShopTypeName.SetSpriteEx("sd-smsd", true);
            m_ResRoot.SetActive(false);
            if (refreshData.NormalDiamond > 0)
            {
                m_CostCoin.SetSpriteEx("zuanshi", false);
                m_LabelCost.SetTextEx(refreshData.SecretDiamond.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop1")); 
            }
            else
            {
                m_CostCoin.SetSpriteEx("jinbi", false);
                m_LabelCost.SetTextEx(refreshData.SecretDiamond.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop1")); 
            }
            _LebelSecretShopTime.SetActiveEx(false);
        }
        else if (ShopType == enumShopType.enumShopType_Camp)
        {
            m_SpriteShopTypeName.SetSpriteEx("sd-zfsd", true);
            m_ResRoot.SetActive(true);
            m_ResCoin.SetSpriteEx("zhengfudianshu2", false);
            m_LabelRes.SetTextEx(COCData.Instance.Conquer.ToString());
            m_CostCoin.SetSpriteEx("zuanshi", false);
            m_LabelCost.SetTextEx(refreshData.ClashDiamond.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop1"));        
            _LebelSecretShopTime.SetActiveEx(false);
        }

        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (vip == null)
        {
            return;
        }

        // Shows the refreshes left against the VIP limit, with NGUI colour tags. For example,
        // ShopRefresh 10 and RefreshNum 3 give 7 of 10.
        m_LabelNum.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop2"), 
            "[ff9c00]" +
            (vip.ShopRefresh - shop.RefreshNum).ToString() + "[-]", "[ff5400]" + vip.ShopRefresh + "[-]"));
    }

    private void ShowShopTypeNameAnimation()
    {
        // Stopping first makes a quick second arrow press restart the title animation from its
        // start.
        if (m_AnimationShopTypeName.isPlaying)
        {
            m_AnimationShopTypeName.Stop();
        }

        m_AnimationShopTypeName.Play("guanggaopai");

        m_TweenposSprite.ResetToBeginning();
        m_TweenposSprite.enabled = true;
    }

    private void UpdateSecretAppearTime()
    {
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (vip == null)
        {
            return;
        }

        // A VIP row with IsHideShop set has no countdown, and IsSecretShopAppear treats the secret
        // shop as always open for it.
        if (vip.IsHideShop)
        {
            return;
        }
        TimeSpan timeLeft = GetSecretAppearTime();
        if (timeLeft.TotalSeconds < 0)
        {
            // Once the secret shop's time has run out, the form closes itself.
            CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
            return;
        }

        string timeStr = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop3"), (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);
        _LebelSecretShopTime.SetTextEx(timeStr);
        _LebelSecretShopTime.SetActiveEx(true);
    }

    private void InitNPC()
    {
        if (null != m_NpcAvatar)
        {
            // The previous shop's model is dropped before the model for the new type is loaded.
            GameObject.Destroy(m_NpcAvatar);
        }

        GameObject avatar = null;
        if (ShopType == enumShopType.enumShopType_Comm)
        {
            avatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel("TYmeinv");
        }
        else if (ShopType == enumShopType.enumShopType_Guild)
        {
            avatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel("TYmeinv3");
        }
        else if (ShopType == enumShopType.enumShopType_Secret)
        {
            avatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel("TYshirenmo");
        }
        else if (ShopType == enumShopType.enumShopType_Camp)
        {
            avatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel("TYtianshi");
        }
        else
        {
            // The arena shop, and any type without its own branch, uses this model.
            avatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel("TYmeinv2");
        }

        if (null == avatar)
        {
            return;
        }

        avatar.transform.InitParentAndTransform(_NpcShop.transform);
        // Each model has its own offset and scale under _NpcShop. Types without a branch sit at
        // the origin at unit scale.
        if (ShopType == enumShopType.enumShopType_Secret)
        {
            avatar.transform.localPosition = new Vector3(-0.25f, 0.71f, 0);
            avatar.transform.localScale = new Vector3(0.5f, 0.6f, 0.6f);
        }
        else if (ShopType == enumShopType.enumShopType_Camp)
        {
            avatar.transform.localPosition = new Vector3(-0.21f, 0.5f, 0);
            avatar.transform.localScale = new Vector3(0.5f, 0.6f, 0.6f);
        }
        else if (ShopType == enumShopType.enumShopType_Comm)
        {
            avatar.transform.localPosition = new Vector3(-0.12f, 0, 0);
            avatar.transform.localScale = Vector3.one;
        }
        else
        {
            avatar.transform.localPosition = Vector3.zero;
            avatar.transform.localScale = Vector3.one;
        }
        m_NpcAvatar = avatar;

        // Passes the new model's Animation component to the Npc, which then drives it.
        _Npc.AutoAnimation(m_NpcAvatar.animation);
    }

    public void OnBtnNpc()
    {
        PrepareNpcSpeak(false);
    }

    private void PrepareNpcSpeak(bool IsRefesh)
    {
        _Npc.Touch();
        // Stops every coroutine on this component, including any running StartSpeak or TweenAlpha.
        // A new line therefore starts the bubble at full opacity instead of being faded by an
        // older fade.
        StopAllCoroutines();

        StartCoroutine(StartSpeak(IsRefesh));
    }

    private IEnumerator StartSpeak(bool IsRefesh)
    {
        if (null == _NpcSpeck)
        {
            // Without a bubble widget there is nothing to show.
            yield break;
        }

        _NpcSpeck.alpha = 1;

        // Resource updates pass true and get a refresh line. Taps and shop changes pass false and
        // get a click line.
        if (!IsRefesh)
        {
            _LabelNpcSpeack.SetTextEx(_Npc.ClickSpeek(ShopType)); 
        }
        else
        {
            _LabelNpcSpeack.SetTextEx(_Npc.RefreshSpeak(ShopType)); 
        }

        // The line stays fully visible for one second and then fades over two.
        yield return new WaitForSeconds(1);

        StartCoroutine(TweenAlpha(2f));
    }

    private IEnumerator TweenAlpha(float time)
    {
        float curTime = 0;
        while (curTime <= time)
        {
            curTime += Time.deltaTime;
            // Each frame lerps from the current alpha toward zero by a growing fraction, so the
            // fade eases out. On the last pass curTime / time is above 1, Lerp clamps it, and
            // alpha ends at exactly 0.
            _NpcSpeck.alpha = Mathf.Lerp(_NpcSpeck.alpha, 0, curTime / time);
            yield return null;
        }
    }

    public void OnBtnClose()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Shop", "Close");
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }
    public void OnBtnRefresh()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Shop", "Refresh");
        CShop shop = PlayerData.Instance.GetShop(ShopType);
        if (shop == null)
        {
            return;
        }

        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (vip == null)
        {
            return;
        }

        ShopRefresh curRefreshPrice = CsharpSingleton<DataLoad>.Instance.GetShopRefreshCost(shop.RefreshNum + 1);
        // A notice is shown instead of a prompt when the VIP refresh count is used up or the price
        // table has no further row.
        if (shop.RefreshNum >= vip.ShopRefresh || curRefreshPrice == null)
        {
            SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop4"), null, null);
        }
        else
        {
            string currency = string.Empty;
            int cost = 0;
            // The price picked here matches the one RefreshVerify checks. The common shop uses
            // gold when NormalGold is positive and diamonds otherwise, and the other shop types
            // each use their own diamond column.
            if (ShopType == enumShopType.enumShopType_Comm)
            {
                currency = curRefreshPrice.NormalGold <= 0 ?  CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop6"): CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop5");
                cost = curRefreshPrice.NormalGold <= 0 ? curRefreshPrice.NormalDiamond : curRefreshPrice.NormalGold; 
            }
            else if (ShopType == enumShopType.enumShopType_Guild)
            {
                currency = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop6");
                cost = curRefreshPrice.GuildDiamond;
            }
            else if (ShopType == enumShopType.enumShopType_PVP)
            {
                currency = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop6");
                cost = curRefreshPrice.DiamondCost;
            }
            else if (ShopType == enumShopType.enumShopType_Secret)
            {
                currency = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop6");
                cost = curRefreshPrice.SecretDiamond;
            }
            else if (ShopType == enumShopType.enumShopType_Camp)
            {
                currency = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop6");
                cost = curRefreshPrice.ClashDiamond;
            }

            string message = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop7"), cost, currency);
            // The refresh request is sent only from OnMessageBox, after the player confirms.
            SceneCommon.Instance.OpenMessageBoxYesNo(message,
                OnMessageBox,
                null);
        }
    }

    private void OnMessageBox(bool yes, object param)
    {
        if (yes)
        {
            //刷新需要的钻石
            int diamond;
            // Funds are checked again at confirm time, since resources may have changed while the
            // dialog was open.
            if (!RefreshVerify(ShopType, out diamond))
            {
                return;
            }

            NetMsg.Instance.SendShopRefresh(ShopType);
        }
    }

    /// <summary>
    /// 刷新验证
    /// </summary>
    private bool RefreshVerify(enumShopType shopType, out int diamond)
    {
        // diamond is set from the shop's diamond column even when the common shop is charged in
        // gold.
        diamond = 0;
        CShop shopData = PlayerData.Instance.GetShop(shopType);
        if (shopData == null)
        {
            return false;
        }

        ShopRefresh refreshData = CsharpSingleton<DataLoad>.Instance.GetShopRefreshCost(shopData.RefreshNum + 1);
        //出现此种情况就是刷新花费已经到达刷新上限
        if (refreshData == null)
        {
            // With no price row for the next refresh, the player gets a tip and the method returns
            // the ShowTips result.
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Shop8"), false, TipsType.None);
        }

        if (shopData.ShopType == enumShopType.enumShopType_Comm)
        {
            diamond = refreshData.NormalDiamond;
            // A positive gold price decides the currency, matching the prompt from OnBtnRefresh.
            // On a shortfall the matching purchase box opens, and its result is returned.
            if (refreshData.NormalGold > 0)
            {
                if (PlayerData.Instance.Money < refreshData.NormalGold)
                {
                    return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, true);
                }
            }
            else
            {
                if (PlayerData.Instance.Diamond < refreshData.NormalDiamond)
                {
                    return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
                }
            }
        }
        else if (shopData.ShopType == enumShopType.enumShopType_Guild)
        {
            diamond = refreshData.GuildDiamond;
            if (PlayerData.Instance.Diamond < refreshData.GuildDiamond)
            {
                return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
            }
        }
        else if (shopData.ShopType == enumShopType.enumShopType_PVP)
        {
            diamond = refreshData.DiamondCost;
            if (PlayerData.Instance.Diamond < refreshData.DiamondCost)
            {
                return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
            }
        }
        else if (shopData.ShopType == enumShopType.enumShopType_Secret)
        {
            diamond = refreshData.SecretDiamond;
            if (PlayerData.Instance.Diamond < diamond)
            {
                return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
            }
        }
        else if (shopData.ShopType == enumShopType.enumShopType_Camp)
        {
            diamond = refreshData.ClashDiamond;
            if (PlayerData.Instance.Diamond < diamond)
            {
                return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
            }
        }

        // Shop types without a branch above pass with no funds check.
        return true;
    }

    public void OnBtnGold()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_GoldTouch);
    }

    public void OnBtnDiamond()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Pay);
    }

    public void OnBtnLeft()
    {
        // At the first shop nothing reloads, but the NPC still speaks.
        if (m_ShopIndex > 0)
        {
            m_ShopIndex--;
            CShop shop = PlayerData.Instance.GetShop(ShopType);
            if (shop == null)
            {
                return;
            }

            // Redraw order: shop data, title animation, NPC model, goods slide-in. OnBtnRight uses
            // the same order.
            Init(shop);
            ShowShopTypeNameAnimation();
            InitNPC();
            ShowGoodsTween();
        }

        PrepareNpcSpeak(false);
    }

    public void OnBtnRight()
    {
        if (m_ShopIndex < ShopList.Count - 1)
        {
            m_ShopIndex++;
            CShop shop = PlayerData.Instance.GetShop(ShopType);
            if (shop == null)
            {
                return;
            }

            Init(shop);
            ShowShopTypeNameAnimation();
            InitNPC();
            ShowGoodsTween();
        }

        PrepareNpcSpeak(false);


    }

    //以下是回调部分//////////////////////////////
    //有的商店被刷新，又没有刷新钻石和游戏币
    private void OnShopUpdate(msgCommShopRes msg)
    {
        // Messages for other shops are ignored, so a background refresh does not redraw the shop
        // on screen.
        if (ShopType == msg.shop_type)
        {
            CShop shop = PlayerData.Instance.GetShop(ShopType);
            if (shop == null)
            {
                return;
            }

            Init(shop);
            ShowGoodsTween();
        }
    }

    //购买商品
    private void OnGoodsUpdate(msgCommShopBuyRes msg)
    {
        if (ShopType != msg.shop_type)
        {
            return;
        }

        CShop shop = PlayerData.Instance.GetShop(ShopType);
        if (shop == null)
        {
            return;
        }

        CGoods tempGoods = shop.GetGoods((int)msg.item_index);
        if (tempGoods == null)
        {
            return;
        }

        for (int i = 0; i < m_GoodsList.Length; i++)
        {
            // Only slots whose Index matches the bought goods are redrawn; the rest keep their
            // state.
            if (m_GoodsList[i].Index == tempGoods.Index)
            {
                m_GoodsList[i].Init(tempGoods, ShopType);
            }
        }
    }

    //游戏币、钻石会刷新
    private void OnResUpdate(msgRefreshResource msg)
    {
        CShop shop = PlayerData.Instance.GetShop(ShopType);
        if (shop == null)
        {
            return;
        }

        // These checks compare the new values with the label text before Init rewrites it, so a
        // tween plays only for a value that changed. Calling Init first would make every
        // comparison equal.
        if (PlayerData.Instance.Money.ToString() != m_LabelGold.text)
        {
            m_TweenGold.PlayForward();
        }

        if (PlayerData.Instance.Diamond.ToString() != m_LabelDiamond.text)
        {
            m_TweenDiamond.PlayForward();
        }

        // Only one side resource is on screen, so only the one that matches the shop type is
        // compared.
        if (ShopType == enumShopType.enumShopType_Guild
            && CsharpSingleton<GuildData>.Instance.Contribute.ToString() != m_LabelRes.text)
        {
            m_TweenRes.PlayForward();
        }

        if (ShopType == enumShopType.enumShopType_PVP
            && PlayerData.Instance.Honor.ToString() != m_LabelRes.text)
        {
            m_TweenRes.PlayForward();
        }

        if (ShopType == enumShopType.enumShopType_Camp
            && COCData.Instance.Conquer.ToString() != m_LabelRes.text)
        {
            m_TweenRes.PlayForward();
        }

        Init(shop);
        
        // Every resource update ends with a refresh line from the NPC.
        PrepareNpcSpeak(true);
    }

    //回调道具出售消息
    private void OnMsgItemSell(msgAutoSellingItemRes msg)
    {
        int goldGain = 0;
        foreach (AutoSellingItemData item in msg.autoitem)
        {
            // Adds Price times count for each sold item, so a price of 50 sold three times adds
            // 150. Item ids with no data are skipped.
            ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData((int)item.item_id);
            if (itemData == null)
            {
                continue;
            }

            goldGain += itemData.Price * (int)item.item_num;
        }

        // The summed gold is shown as a reward, with every other amount passed as zero.
        SceneCommon.Instance.ShowReward(null, goldGain, 0, 0, 0, 0);
    }
    ///检查秘密商店是否出现
    public static bool IsSecretShopAppear
    {
        get
        {
            // Needs the same level as the common shop.
            if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ShopUnlock"))
            {
                return false;
            }
            VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
            if (vip == null)
            {
                return false;
            }

            if (vip.IsHideShop)
            {
                return true;
            }

            TimeSpan timeLeft = GetSecretAppearTime();
            // The shop is open while time remains. Zero or a negative value means the window has
            // closed.
            return timeLeft.TotalSeconds > 0;
        }
    }

    /// <summary>
    /// 取的自动黑市商店的剩余时间
    /// </summary>
    public static TimeSpan GetSecretAppearTime()
    {
        int hideShopMinute = CsharpSingleton<DataLoad>.Instance.enumValue("HideShopTime");
        try
        {
            // The window ends HideShopTime after SecretShopTime, and the config value is added as
            // seconds. If this exception is thrown the result is zero, which IsSecretShopAppear
            // reads as closed.
            return PlayerData.Instance.SecretShopTime - DateTimeHelper.Now + new TimeSpan(0, 0, hideShopMinute);
        }
        catch (System.ArgumentOutOfRangeException)
        {
        }

        return TimeSpan.Zero;
    }
}
