/*
 * Runs the gacha screen, where the player picks a money or diamond draw, confirms one or ten
 * pulls, and watches the rewards revealed. OnMoneyClick and OnDiamondClick set m_MoneyKind and
 * open the draw content. InitKindTip and InitGacha fill the price, free-count and cooldown labels
 * from the table data, GachaDate and the LuckyGirl event multiplier. A draw click passes
 * GachaVerify, may ask for confirmation, then SendGachaMessge clears old results, locks the
 * buttons and sends the request while a pendent animation plays. The server reply arrives through
 * msgUserGachaRes and starts ShowGachaRes, which waits for the pendent's show-over callback, fills
 * the reward icons, then unlocks the buttons and resets the pendents. Update counts down the
 * free-draw cooldowns each frame and refreshes both views when one runs out.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// m_Scene, _NPCGacha, _PendentGo, the pendent controls and every element of m_RewardIcon are used
/// without null checks in OnEnable, OnDisable or the reveal path, so the prefab must assign them.
/// </summary>
public class UI_GachaControl : UIForm
{
    #region 界面子物体控制

    [SerializeField]
    private GameObject m_KindSelect;

    [SerializeField]
    private GameObject m_Gacha;

    [SerializeField]
    private RewardIcon[] m_RewardIcon = new RewardIcon[10];

    [SerializeField]
    private GameObject m_Scene;

    [SerializeField]
    private GameObject _NPCKindSelect;

    [SerializeField]
    private GameObject _NpcKind;

    [SerializeField]
    private GameObject _NPCGacha;

    [SerializeField]
    private Npc _NPCMoney;

    [SerializeField]
    private Npc _NPCDiamond;

    [SerializeField]
    private UILabel _LabelMomeyPriceTip;

    [SerializeField]
    private UILabel _LabelDiamondPriceTip;

    [SerializeField]
    private UILabel _LabelMoneyTip;

    [SerializeField]
    private UILabel _LabelDiamondTip;

    [SerializeField]
    private UISprite m_GachaBack;

    [SerializeField]
    private UILabel _LabelGachaAward;

    [SerializeField]
    private GameObject _tx_meinvaixin;

    [SerializeField]
    private GameObject _CloseBtnGo;

    [SerializeField]
    private GameObject _MoneyGachaGo;

    [SerializeField]
    private GameObject _PendentGo;

    [SerializeField]
    private GameObject _DiamondGachaGo;

    [SerializeField]
    private GameObject _ItemEffectCheng;

    [SerializeField]
    private GameObject _ItemEffectzi;

    [SerializeField]
    private GameObject _ItemEffectLan;

    //Money Btn
    [SerializeField]
    private UILabel _LabelMomey10Price;

    [SerializeField]
    private UILabel _LabelMomeyPrice;

    [SerializeField]
    private UILabel _LabelMoneyLeftFreeNums;

    [SerializeField]
    private UILabel _LabelMoneyFreetime;

    //Diamond Btn
    [SerializeField]
    private UILabel _LabelDiamond10Price;

    [SerializeField]
    private UILabel _LabelDiamondPrice;

    [SerializeField]
    private UILabel _LabelDiamondFreeSign;

    [SerializeField]
    private UILabel _LabelDiamondFreetime;

    [SerializeField]
    private UISprite _SpriteDiamondNotice2;

    [SerializeField]
    private UILabel _LabelDiamondNotice1;

    //场景摄像机
    [SerializeField]
    private GameObject _CametaLM;

    [SerializeField]
    private GameObject _cameraBL;

    [SerializeField]
    private AudioClip _ItemClip;

    [SerializeField]
    private AudioClip _HeroClip;


    [SerializeField]
    private List<GameObject> _LeftGachaTrriger = new List<GameObject>();

    [SerializeField]
    private List<GameObject> _RightGachaTrriger = new List<GameObject>();

    [SerializeField]
    private GachaPendentControl _LeftGachaPendent;

    [SerializeField]
    private GachaPendentControl _RightGachaPendent;

    [SerializeField]
    private GachaPreview _GachaPreview;

    [SerializeField]
    private UISprite m_SpriteMark;

    #endregion

    /// <summary>
    /// Set only by OnMoneyClick and OnDiamondClick. InitGacha, SetGachaMsgState, GachaVerify,
    /// GetGachaCost, SetLabelAwardTip and the hero-show test in ShowGachaRes all branch on it.
    /// </summary>
    private bool m_MoneyKind = false; //true-money false-diamond

    /// <summary>
    /// True while a free draw of that kind is still cooling down. InitKindTip and InitGacha
    /// recompute it, and Update runs the countdown labels only while it is set.
    /// </summary>
    private bool m_EnterMoneyFreeCDTime = false;
    private bool m_EnterDiamondFreeCDTime = false;
    /// <summary>
    /// Cleared when a draw click passes verification and set again when ShowGachaRes ends, so
    /// OnBtnHideItem ignores taps while a reveal is in progress.
    /// </summary>
    private bool isDone = false;

    /// <summary>
    /// Raised by either pendent's DelegateOnShowOver. ShowGachaRes polls it and clears it, so each
    /// reveal waits for a fresh animation end.
    /// </summary>
    private bool IsShowover = false;
    /// <summary>
    /// Stays null until a kind is picked. SendGachaMessge calls PlayIdle2 on it, so a draw can only
    /// be sent after OnMoneyClick or OnDiamondClick.
    /// </summary>
    private Npc _NPC;
    /// <summary>
    /// Each enable resets the form to the kind-select state with results, effects and draw content
    /// hidden. Subscriptions made here are removed in OnDisable.
    /// </summary>
    void OnEnable()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Gacha");
        string score = PlayerData.Instance.GetExtraData(1);
        // Guide 22004 starts only when the player's extra-data string 1 does not yet contain its
        // "{22004}" marker.
        if (!score.Contains("{22004}"))
        {
            CsharpSingleton<GuideAgent>.Instance.StartGuide(22004, false);
        }
        MessageDispatcher.msgClearDayDataNotify += OnMsgDailyReset;
        MessageDispatcher.msgNotifyLeftGachaHero += OnMsgNotifyLeftGachaHero;
        MessageDispatcher.msgUserGachaRes += OnGachaRes;

        OpenKindSelect();
        CloseGachaContent();
        CloseGachaBack();
        HideLastGachaRes();
        HideNpcEffect();

        // Exactly one of the two scene cameras is shown, chosen by the player's camp. A camp other
        // than BL or LM shows neither.
        _cameraBL.SetActiveEx(PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_BL);
        _CametaLM.SetActiveEx(PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM);


        // onPress is assigned with = rather than +=, so enabling the form again replaces the
        // handlers instead of stacking them.
        SetButtonPendent();
        // The += here pairs with -= in OnDisable, which keeps one subscription per enable. Without
        // it OnPendentShowOver would run more than once per animation.
        _LeftGachaPendent.DelegateOnShowOver += OnPendentShowOver;
        _RightGachaPendent.DelegateOnShowOver += OnPendentShowOver;
    }


    /// <summary>
    /// Undoes OnEnable's subscriptions and hides the 3D draw scene.
    /// </summary>
    void OnDisable()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Gacha");
        MessageDispatcher.msgClearDayDataNotify -= OnMsgDailyReset;
        MessageDispatcher.msgUserGachaRes -= OnGachaRes;
        MessageDispatcher.msgNotifyLeftGachaHero -= OnMsgNotifyLeftGachaHero;

        m_Scene.SetActiveEx(false);
        _LeftGachaPendent.DelegateOnShowOver -= OnPendentShowOver;
        _RightGachaPendent.DelegateOnShowOver -= OnPendentShowOver;
    }

    /// <summary>
    /// These objects are destroyed explicitly along with the form. The checks use Unity's
    /// overloaded null test, so a missing or already destroyed object is skipped.
    /// </summary>
    private void OnDestroy()
    {
        if (null != m_Scene)
        {
            GameObject.Destroy(m_Scene);
        }

        if (null != _NPCGacha)
        {
            GameObject.Destroy(_NPCGacha);
        }

        if (null != _NPCKindSelect)
        {
            GameObject.Destroy(_NPCKindSelect);
        }
        if (null != _PendentGo)
        {
            GameObject.Destroy(_PendentGo);
        }
    }
    /// <summary>
    /// Both countdowns use remaining = last free time + CDSeconds - now. Example: MoneyFreeTime
    /// 10:00:00, CDSeconds 600, now 10:04:30 gives 00:05:30, passed to the UI_GachaControl1 format
    /// as 0, 5, 30. A missing Money table row returns before the diamond block runs.
    /// </summary>
    void Update()
    {
        if (m_EnterMoneyFreeCDTime)
        {
            Gacha gachaData = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Money);
            if (gachaData == null)
            {
                return;
            }

            TimeSpan time = CsharpSingleton<GachaDate>.Instance.MoneyFreeTime - DateTimeHelper.Now + new TimeSpan(0, 0, gachaData.CDSeconds);
            _LabelMoneyFreetime.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl1"), time.Hours, time.Minutes, time.Seconds));
            _LabelMoneyTip.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl1"), time.Hours, time.Minutes, time.Seconds));
            // The (int) cast truncates toward zero, so 0.7 s left already counts as 0. The refresh
            // can therefore run on several frames until the strict comparison in InitKindTip and
            // InitGacha also sees the cooldown as over and clears the flag.
            if ((int)time.TotalSeconds <= 0)
            {
                InitKindTip();
                InitGacha();
            }
        }
        if (m_EnterDiamondFreeCDTime)
        {
            Gacha gachaData = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Diamond);
            if (gachaData == null)
            {
                return;
            }
            // TimeSpan.Hours only covers 0 to 23, so whole days are folded into the hour figure
            // below. Example: 1 day 2 h 5 min left shows as 26, 5, 0.
            TimeSpan time = CsharpSingleton<GachaDate>.Instance.DiamondFreeTime - DateTimeHelper.Now + new TimeSpan(0, 0, 0, gachaData.CDSeconds);
            int add = 0;
            if (time.Days > 0)
            {
                add = time.Days * 24;
            }
            _LabelDiamondFreetime.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl1"), time.Hours + add, time.Minutes, time.Seconds));
            _LabelDiamondTip.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl1"), time.Hours + add, time.Minutes, time.Seconds));
            if ((int)time.TotalSeconds <= 0)
            {
                InitKindTip();
                InitGacha();
            }
        }
    }
    #region PendentGacha

    /// <summary>
    /// Null entries in either list are skipped. Pressing a trigger plays the tap animation on its
    /// side's pendent, and releasing it returns that pendent to idle.
    /// </summary>
    private void SetButtonPendent()
    {
        for (int i = 0; i < _LeftGachaTrriger.Count; i++)
        {
            if (null == _LeftGachaTrriger[i])
            {
                continue;
            }
            UIEventListener.Get(_LeftGachaTrriger[i]).onPress = OnPressLeftGachaTrriger;
        }
        for (int i = 0; i < _RightGachaTrriger.Count; i++)
        {
            if (null == _RightGachaTrriger[i])
            {
                continue;
            }
            UIEventListener.Get(_RightGachaTrriger[i]).onPress = OnPressRightGachaTrriger;
        }
    }

    /// <summary>
    /// Runs on every path that ends ShowGachaRes, after OnLeftPendent or OnRightPendent played one
    /// pendent and hid the other.
    /// </summary>
    private void ResetButtonPendent()
    {
        _LeftGachaPendent.Reset();
        _RightGachaPendent.Reset();
    }

    private void OnPressLeftGachaTrriger(GameObject go, bool press)
    {
        if (press)
        {
            _LeftGachaPendent.PlayPendentTap();
        }
        else
        {
            _LeftGachaPendent.PlayPendentIdle();
        }
    }

    private void OnPressRightGachaTrriger(GameObject go, bool press)
    {
        if (press)
        {
            _RightGachaPendent.PlayPendentTap();
        }
        else
        {
            _RightGachaPendent.PlayPendentIdle();
        }
    }

    #endregion

    /// <summary>
    /// Used for single draws, both money and diamond (through SendDiamond1). OnRightPendent is used
    /// for both ten-draw kinds.
    /// </summary>
    private void OnLeftPendent()
    {
        CsharpSingleton<PSSoundManager>.Instance.PlaySound(transform, "danchou");
        _LeftGachaPendent.PlayGacha();
        _RightGachaPendent.Hide();
    }

    private void OnRightPendent()
    {
        CsharpSingleton<PSSoundManager>.Instance.PlaySound(transform, "shilianchou");
        _RightGachaPendent.PlayGacha();
        _LeftGachaPendent.Hide();
    }

    /// <summary>
    /// The only writer that sets IsShowover true, so ShowGachaRes cannot pass its wait without a
    /// pendent finishing.
    /// </summary>
    private void OnPendentShowOver()
    {
        IsShowover = true;
    }

    /// <summary>
    /// m_MoneyKind must be set before OpenGachaContent, because InitGacha and SetGachaMsgState
    /// inside it read the flag to choose labels and buttons.
    /// </summary>
    public void OnMoneyClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Gacha", "Money");
        _NPC = _NPCMoney;
        _NPCMoney.SetActiveEx(true);
        _NPCDiamond.SetActiveEx(false);
        m_MoneyKind = true;
        CloseKindSelect();
        OpenGachaContent();
    }

    public void OnDiamondClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Gacha", "Diamond");
        _NPC = _NPCDiamond;
        _NPCDiamond.SetActiveEx(true);
        _NPCMoney.SetActiveEx(false);
        m_MoneyKind = false;
        CloseKindSelect();
        OpenGachaContent();
        // Picks the mark sprite by whether any diamond ten-draw is recorded. OnGachaRes repeats
        // the same test so the sprite updates after a draw.
        if ((int)PlayerData.Instance.DiamondGacha10Num == 0)
        {
            m_SpriteMark.SetSpriteEx("zm-slbdsxyx");
        }
        else
        {
            m_SpriteMark.SetSpriteEx("gmsc");
        }
    }

    /// <summary>
    /// InitKindTip is called on every return to the selection view, so prices and free tips reflect
    /// the current timers.
    /// </summary>
    private void OpenKindSelect()
    {
        m_KindSelect.SetActiveEx(true);
        _NPCKindSelect.SetActiveEx(true);
        _NpcKind.SetActiveEx(false);
        InitKindTip();
    }

    /// <summary>
    /// SetGachaMsgState(true) shows the close button and only the button group of the chosen kind.
    /// </summary>
    private void OpenGachaContent()
    {
        m_Gacha.SetActiveEx(true);
        _NPCGacha.SetActiveEx(true);
        _PendentGo.SetActiveEx(true);
        InitGacha();
        SetGachaMsgState(true);
    }

    private void OpenGachaBack()
    {
        m_GachaBack.SetActiveEx(true);
        _LabelGachaAward.SetActiveEx(true);
    }

    private void CloseGachaBack()
    {
        m_GachaBack.SetActiveEx(false);
        _LabelGachaAward.SetActiveEx(false);
    }

    private void CloseKindSelect()
    {
        m_KindSelect.SetActiveEx(false);
        _NPCKindSelect.SetActiveEx(false);
    }

    private void CloseGachaContent()
    {
        m_Gacha.SetActiveEx(false);
        _NPCGacha.SetActiveEx(false);
        _PendentGo.SetActiveEx(false);
        HideNpcEffect();
    }

    /// <summary>
    /// Fills the selection-view tips for both kinds. A missing Money row returns early and leaves
    /// the diamond tips untouched. For money, the price tip is shown only while free draws remain
    /// but are cooling down; with no free draws left only the price shows. With a free draw ready,
    /// the tip shows the UI_GachaControl2 text.
    /// </summary>
    void InitKindTip()
    {
        Gacha gachaMoneyData = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Money);
        if (gachaMoneyData == null)
        {
            return;
        }
        _LabelMomeyPriceTip.SetTextEx(gachaMoneyData.LotteryPrice.ToString());
        if (CsharpSingleton<GachaDate>.Instance.MoneyFreeLeftNums > 0)
        {
            // Example: MoneyFreeTime 10:00, CDSeconds 600, now 10:05. Then 10:10 compares later
            // than 10:05, so the flag is true and the countdown runs.
            m_EnterMoneyFreeCDTime = (CsharpSingleton<GachaDate>.Instance.MoneyFreeTime + new TimeSpan(0, 0, gachaMoneyData.CDSeconds)).CompareTo(DateTimeHelper.Now) > 0;
            _LabelMomeyPriceTip.SetActiveEx(m_EnterMoneyFreeCDTime);
            _LabelMoneyTip.SetActiveEx(true);
            if (!m_EnterMoneyFreeCDTime)
            {
                _LabelMoneyTip.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl2"));
            }
        }
        else
        {
            _LabelMomeyPriceTip.SetActiveEx(true);
            _LabelMoneyTip.SetActiveEx(false);
        }

        Gacha gachaDiamondData = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Diamond);
        if (gachaDiamondData == null)
        {
            return;
        }

        int price = gachaDiamondData.LotteryPrice;
        // A multiplier above 0 scales the base price, while 0 or less keeps it. Example: 280 × 0.8
        // gives 224. Mathf.RoundToInt sends exact halves to the even integer.
        float multiple = CsharpSingleton<ActivityData>.Instance.GetMultipleFromType(clientmsg.EventType.EventType_LuckyGirl);
        if (multiple > 0)
        {
            price = Mathf.RoundToInt(price * multiple);
        }

        // This is the money test rearranged: DiamondFreeTime > now - CD is the same as
        // DiamondFreeTime + CD > now. Diamond has no free-count gate; only the cooldown decides.
        m_EnterDiamondFreeCDTime = CsharpSingleton<GachaDate>.Instance.DiamondFreeTime.CompareTo(DateTimeHelper.Now - new TimeSpan(0, 0, gachaDiamondData.CDSeconds)) > 0;
        // The price tip shows only during cooldown. When the free draw is ready, _LabelDiamondTip
        // gets the UI_GachaControl2 text instead. Its visibility is not toggled here.
        _LabelDiamondPriceTip.SetActiveEx(m_EnterDiamondFreeCDTime);
        _LabelDiamondPriceTip.SetTextEx(price.ToString());
        if (!m_EnterDiamondFreeCDTime)
        {
            _LabelDiamondTip.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl2"));
        }
    }

    /// <summary>
    /// Refreshes only the labels of the kind currently open. It is called on opening, when Update
    /// sees a cooldown expire, on the daily reset and on the left-gacha-hero notice.
    /// </summary>
    void InitGacha()
    {
        if (m_MoneyKind)
        {
            Gacha gachaMoneyData = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Money);
            if (gachaMoneyData == null)
            {
                return;
            }
            _LabelMomeyPrice.SetTextEx(gachaMoneyData.LotteryPrice.ToString());
            // With free draws left, the countdown and price show during cooldown. Otherwise the
            // remaining-free label shows, formatted from MoneyFreeLeftNums and EveryDayLimit.
            if (CsharpSingleton<GachaDate>.Instance.MoneyFreeLeftNums > 0)
            {
                m_EnterMoneyFreeCDTime = (CsharpSingleton<GachaDate>.Instance.MoneyFreeTime + new TimeSpan(0, 0, gachaMoneyData.CDSeconds)).CompareTo(DateTimeHelper.Now) > 0;
                _LabelMoneyFreetime.SetActiveEx(m_EnterMoneyFreeCDTime);
                _LabelMomeyPrice.SetActiveEx(m_EnterMoneyFreeCDTime);
                _LabelMoneyLeftFreeNums.SetActiveEx(!m_EnterMoneyFreeCDTime);
                if (!m_EnterMoneyFreeCDTime)
                {
                    _LabelMoneyLeftFreeNums.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl3"), CsharpSingleton<GachaDate>.Instance.MoneyFreeLeftNums, gachaMoneyData.EveryDayLimit));
                }
            }
            else
            {
                _LabelMoneyFreetime.SetActiveEx(false);
                _LabelMoneyLeftFreeNums.SetActiveEx(false);
                _LabelMomeyPrice.SetActiveEx(true);
            }

            // A missing Money10 row returns after the single-draw labels are already set, so the
            // ten-draw price keeps its old text.
            Gacha gachaMoney10Data = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Money10);
            if (gachaMoney10Data == null)
            {
                return;
            }
            _LabelMomey10Price.SetTextEx(gachaMoney10Data.LotteryPrice.ToString());
        }
        else
        {
            Gacha gachaDiamondData = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Diamond);
            if (gachaDiamondData == null)
            {
                return;
            }
            // Same cooldown test as in InitKindTip. The free sign and the countdown label are
            // mutually exclusive.
            m_EnterDiamondFreeCDTime = CsharpSingleton<GachaDate>.Instance.DiamondFreeTime.CompareTo(DateTimeHelper.Now - new TimeSpan(0, 0, gachaDiamondData.CDSeconds)) > 0;

            int price = gachaDiamondData.LotteryPrice;
            float multiple = CsharpSingleton<ActivityData>.Instance.GetMultipleFromType(clientmsg.EventType.EventType_LuckyGirl);
            if (multiple > 0)
            {
                price = Mathf.RoundToInt(price * multiple);
            }
            _LabelDiamondPrice.SetTextEx(price.ToString());
            _LabelDiamondFreetime.SetActiveEx(m_EnterDiamondFreeCDTime);
            _LabelDiamondFreeSign.SetActiveEx(!m_EnterDiamondFreeCDTime);

            Gacha gachaDiamond10Data = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Diamond10);
            if (gachaDiamond10Data == null)
            {
                return;
            }

            // The ten-draw price is scaled by the same LuckyGirl multiplier as the single price.
            int price10 = gachaDiamond10Data.LotteryPrice;
            float multiple10 = CsharpSingleton<ActivityData>.Instance.GetMultipleFromType(clientmsg.EventType.EventType_LuckyGirl);
            if (multiple10 > 0)
            {
                price10 = Mathf.RoundToInt(price10 * multiple10);
            }
            _LabelDiamond10Price.SetTextEx(price10.ToString());

            // When the player's diamond draw count is 1 or DiamondCircle is 1, the sprite notice
            // shows and the number label is hidden. Otherwise the label shows "1" if no diamond
            // draw is recorded, else DiamondCircle - 1; for example, DiamondCircle 4 shows "3".
            bool one = (int)PlayerData.Instance.DiamondGachaNum == 1 || CsharpSingleton<GachaDate>.Instance.DiamondCircle == 1;
            _LabelDiamondNotice1.SetActiveEx(!one);
            _SpriteDiamondNotice2.SetActiveEx(one);
            if (!one)
            {
                if ((int)PlayerData.Instance.DiamondGachaNum == 0)
                {
                    _LabelDiamondNotice1.SetTextEx("1");
                }
                else
                {
                    _LabelDiamondNotice1.SetTextEx((CsharpSingleton<GachaDate>.Instance.DiamondCircle - 1).ToString());
                }
            }                   
        }
    }

    /// <summary>
    /// The guide step ends before verification, so it ends even if the draw is refused. A money
    /// single draw is sent at once without confirmation. A diamond single draw asks first only when
    /// item 9501 is held and no free draw is on; otherwise it is sent directly.
    /// </summary>
    public void OnGachaOneClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Gacha", "One");
        if (!GachaVerify(false))
            return;
        isDone = false;
        if (!m_MoneyKind)
        {
            if (IsHaveDiamondGacha1Ticket() && !CsharpSingleton<GachaDate>.Instance.IsDiamondGachaOnFree())
            {
                ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(9501);
                if (itemData == null)
                {
                    return;
                }
                // The dialog text names the ticket item. OnDiamond1 sends the draw only if the
                // player answers yes.
                SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl4"), itemData.Name), OnDiamond1);
            }
            else
            {
                SendDiamond1();
            }
        }
        else
        {
            SendGachaMessge(clientmsg.enumGachaType.enumGacha_Money);
            OnLeftPendent();
        }
    }

    /// <summary>
    /// A ten-draw always asks for confirmation. Money shows the Money10 cost and answers through
    /// OnGacha10. Diamond names item 9500 and answers through OnDiamond10 when that item is held;
    /// otherwise it shows the Diamond10 cost and answers through OnGacha10.
    /// </summary>
    public void OnGachaTenClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Gacha", "Ten");
        if (!GachaVerify(true))
            return;
        isDone = false;
        if (m_MoneyKind)
        {
            SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl9"), GetGachaCost(GachaType.Money10)), OnGacha10);
        }
        else
        {
            if (IsHaveDiamondGacha10Ticket())
            {
                ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(9500);
                if (itemData == null)
                {
                    return;
                }
                SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl4"), itemData.Name), OnDiamond10);
            }
            else 
            {
                SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl10"), GetGachaCost(GachaType.Diamond10)), OnGacha10);
            }            
        }
    }

    /// <summary>
    /// value is the yes or no answer, and param is not used. The routing relies on m_MoneyKind
    /// still matching the kind that opened the dialog.
    /// </summary>
    void OnGacha10(bool value, object param)
    {
        if (value)
        {
            if (m_MoneyKind)
            {
                SendGachaMessge(clientmsg.enumGachaType.enumGacha_Money10);
                OnRightPendent();
            }
            else
            {
                SendDiamond10();
            }
        }
    }

    void SendDiamond1()
    {
        SendGachaMessge(clientmsg.enumGachaType.enumGacha_DIAMOND);
        OnLeftPendent();
    }

    /// <summary>
    /// DiamondGacha10Num is read right after sending and before this form handles any reply, so 0
    /// here marks a first recorded diamond ten-draw for the analytics call.
    /// </summary>
    void SendDiamond10()
    {
        SendGachaMessge(clientmsg.enumGachaType.enumGacha_DIAMOND10);
        OnRightPendent();
        PlatformFactory.Analytics.DiamondRushShopping();
        if ((int)PlayerData.Instance.DiamondGacha10Num == 0)
        {
            PlatformFactory.Analytics.FirstDiamondTenRaffle();
        }
    }

    void OnDiamond10(bool value, object param)
    {
        if (value)
        {
            SendDiamond10();
        }
    }

    void OnDiamond1(bool value, object param)
    {
        if (value)
        {
            SendDiamond1();
        }
    }

    /// <summary>
    /// The order matters: old icons are cleared and the buttons locked before the request goes out,
    /// so a second draw cannot be sent while a reply is pending. _NPC must already be set.
    /// </summary>
    void SendGachaMessge(clientmsg.enumGachaType enumGachaType)
    {
        HideLastGachaRes();

        SetGachaMsgState(false);
        NetMsg.Instance.SendGacha(enumGachaType);
        _NPC.PlayIdle2();
        PlayNpcEffect();
    }

    /// <summary>
    /// The other kind's button group is always hidden. The close button follows value, so the
    /// player cannot leave the view while a request is pending.
    /// </summary>
    void SetGachaMsgState(bool value)
    {
        _CloseBtnGo.SetActiveEx(value);
        if (m_MoneyKind)
        {
            _DiamondGachaGo.SetActiveEx(false);
            _MoneyGachaGo.SetActiveEx(value);
        }
        else
        {
            _MoneyGachaGo.SetActiveEx(false);
            _DiamondGachaGo.SetActiveEx(value);
        }
        CsharpSingleton<UICommom>.Instance.WaiteGachaMsg(value);
    }

    /// <summary>
    /// Only checks that item 9500 exists in the inventory; the count is not examined.
    /// IsHaveDiamondGacha1Ticket does the same for 9501.
    /// </summary>
    bool IsHaveDiamondGacha10Ticket()
    {
        CItem item = PlayerData.Instance.GetItemFromID(9500);
        if (null == item)
        {
            return false;
        }
        return true;
    }

    bool IsHaveDiamondGacha1Ticket()
    {
        CItem item = PlayerData.Instance.GetItemFromID(9501);
        if (null == item)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns 0 when the row is missing. Money prices are returned as listed, while diamond prices
    /// get the same LuckyGirl scaling as the labels, so the confirmed amount matches what is shown.
    /// </summary>
    int GetGachaCost(GachaType type)
    {
        Gacha gachaData = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(type);
        if (gachaData == null)
        {
            return 0;
        }
        if (m_MoneyKind)
        {
            return gachaData.LotteryPrice;
        }
        int price = gachaData.LotteryPrice;
        float multiple = CsharpSingleton<ActivityData>.Instance.GetMultipleFromType(clientmsg.EventType.EventType_LuckyGirl);
        if (multiple > 0)
        {
            price = Mathf.RoundToInt(price * multiple);
        }
        return price;
    }

    /// <summary>
    /// False blocks the draw. When currency is short, the result of OpenMessageBoxPurchase is
    /// returned. A missing money row returns false. For single draws, a shortage only matters when
    /// no free draw is on. The retinue-full and bag-full checks run last.
    /// </summary>
    bool GachaVerify(bool ten)
    {
        if (m_MoneyKind)
        {
            if (ten)
            {
                Gacha gachaMoneyData = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Money10);
                if (gachaMoneyData == null)
                {
                    return false;
                }

                if ((int)PlayerData.Instance.Money < gachaMoneyData.LotteryPrice)
                {
                    return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
                }
            }
            else
            {
                Gacha gachaMoneyData = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Money);
                if (gachaMoneyData == null)
                {
                    return false;
                }

                if ((int)PlayerData.Instance.Money < gachaMoneyData.LotteryPrice
                && !CsharpSingleton<GachaDate>.Instance.IsMoneyGachaOnFree())
                {
                    return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
                }
            }
        }
        else
        {
            if (ten)
            {
                // Holding a diamond ticket returns true here, before the price check and before
                // the retinue and bag checks.
                if (IsHaveDiamondGacha10Ticket())
                {
                    return true;
                }
                int price = GetGachaCost(GachaType.Diamond10);
                if ((int)PlayerData.Instance.Diamond < price)
                {
                    return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, false);
                }
            }
            else
            {
                if (IsHaveDiamondGacha1Ticket())
                {
                    return true;
                }
                int price = GetGachaCost(GachaType.Diamond);
                if ((int)PlayerData.Instance.Diamond < price
                    && !CsharpSingleton<GachaDate>.Instance.IsDiamondGachaOnFree())
                {
                    return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, false);
                }
            }
        }
        if (CsharpSingleton<UICommom>.Instance.IsRetinuFull())
        {
            return false;
        }
        if (CsharpSingleton<UICommom>.Instance.IsBagFull())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Closing works in two levels. From the selection view it closes the whole UI. From the draw
    /// view it returns to selection and hides the 3D scene, the result background and the reward
    /// icons.
    /// </summary>
    public void OnCloseClick()
    {
        if (m_KindSelect.activeInHierarchy)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Gacha", "SelectReturn");
            CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
            CloseKindSelect();
        }
        else
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Gacha", "Close");
            OpenKindSelect();
            CloseGachaContent();
            m_Scene.SetActiveEx(false);
            CloseGachaBack();
            HideLastGachaRes();
        }
    }

    /// <summary>
    /// A null reply is ignored. The award tip is chosen from the reward count right away, while the
    /// icons appear later once the coroutine passes its wait.
    /// </summary>
    void OnGachaRes(clientmsg.msgUserGachaRes msg)
    {
        if (msg == null)
        {
            return;
        }
        StartCoroutine(ShowGachaRes(msg));
        SetLabelAwardTip(msg.obj_info.Count == 1);

        if ((int)PlayerData.Instance.DiamondGacha10Num == 0)
        {
            m_SpriteMark.SetSpriteEx("zm-slbdsxyx");
        }
        else
        {
            m_SpriteMark.SetSpriteEx("gmsc");
        }
    }

    /// <summary>
    /// Picks one of four client tip keys from the single-or-ten result and m_MoneyKind.
    /// </summary>
    void SetLabelAwardTip(bool IsOneGacha)
    {
        if (IsOneGacha)
        {
            if (m_MoneyKind)
            {
                _LabelGachaAward.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl5"));
            }
            else
            {
                _LabelGachaAward.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl6"));
            }
        }
        else
        {
            if (m_MoneyKind)
            {
                _LabelGachaAward.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl7"));
            }
            else
            {
                _LabelGachaAward.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GachaControl8"));
            }
        }
    }

    /// <summary>
    /// The message content is not read; it only triggers a label refresh for the open kind.
    /// </summary>
    void OnMsgNotifyLeftGachaHero(clientmsg.msgNotifyLeftGachaHero msg)
    {
        InitGacha();
    }

    private void PlayNpcEffect()
    {
        // The effect is turned to face this form's transform. Toggling it off and on re-triggers
        // whatever it starts on enable, so each draw replays it.
        _tx_meinvaixin.transform.LookAt(transform);
        _tx_meinvaixin.SetActiveEx(false);
        _tx_meinvaixin.SetActiveEx(true);
    }

    private void HideNpcEffect()
    {
        _tx_meinvaixin.SetActiveEx(false);
    }

    /// <summary>
    /// Also hides the result background through CloseGachaBack, so icons and backdrop always
    /// disappear together.
    /// </summary>
    public void HideLastGachaRes()
    {
        for (int i = 0; i < m_RewardIcon.Length; i++)
        {
            m_RewardIcon[i].HideIcon();
        }
        CloseGachaBack();
    }

    /// <summary>
    /// Works only after a reveal has finished. It clears isDone so a second tap does nothing until
    /// the next draw completes.
    /// </summary>
    public void OnBtnHideItem()
    {
        if (isDone)
        {
            isDone = false;
            HideLastGachaRes();
        }
    }

    public void OnBtnGachaPreView()
    {
        if (null != _GachaPreview)
        {
            _GachaPreview.SetActiveEx(true);
            _GachaPreview.Init();
        }
    }



    /// <summary>
    /// Blocks until a pendent reports its show-over and clears the flag for the next draw. The
    /// reward list is copied so sorting does not reorder msg.obj_info.
    /// </summary>
    IEnumerator ShowGachaRes(clientmsg.msgUserGachaRes msg)
    {
        while (!IsShowover)
        {
            yield return null;
        }        
        IsShowover = false;
        m_Scene.SetActiveEx(true);
        List<clientmsg.Objects> rewardList = new List<clientmsg.Objects>(msg.obj_info);

        // An empty list only logs and waits one frame. The code then falls into the multi-reward
        // branch, which hides all ten slots and finishes normally.
        if (rewardList.IsNullOrEmpty())
        {
            Debug.LogError("Gacha List is Empty");
            yield return null;
        }
        rewardList.Sort((clientmsg.Objects a, clientmsg.Objects b) =>
        {
            return (a.GetHashCode() - b.GetHashCode());
        });
        OpenGachaBack();
        // A single reward always goes in slot 2. Failed job, model or item lookups end the
        // coroutine early with the buttons restored.
        if (rewardList.Count == 1)
        {
            if (rewardList[0].obj_type == (uint)clientmsg.enumObjType.TYPE_ELITE)
            {
                Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)rewardList[0].obj_id);
                if (job == null)
                {
                    Debug.Log("Job.id:" + rewardList[0].obj_id);
                    // yield break leaves the coroutine early, so isDone and SetGachaMsgState(true)
                    // run here first to bring the buttons back. The multi-reward loop
                    // uses continue instead and still finishes.
                    isDone = true;
                    SetGachaMsgState(true);
                    ResetButtonPendent();
                    yield break;
                }
                GameObject assetHero = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
                if (null == assetHero)
                {
                    Debug.Log("asset:" + job.Model);
                    isDone = true;
                    SetGachaMsgState(true);
                    ResetButtonPendent();
                    yield break;
                }
                m_RewardIcon[2].SetModel(assetHero, job.Star);
                NGUITools.PlaySound(_HeroClip);
                // The full hero show plays for 3 stars or more, or when the current kind's draw
                // counter is 1 and no diamond ten-draw is recorded. The reveal pauses 0.4 s, then
                // polls IsFree every frame before continuing.
                if (job.Star >= 3 || (m_MoneyKind && (int)PlayerData.Instance.MoneyGachaNum == 1 && (int)PlayerData.Instance.DiamondGacha10Num == 0)
                                  || (!m_MoneyKind && (int)PlayerData.Instance.DiamondGachaNum == 1 && (int)PlayerData.Instance.DiamondGacha10Num == 0))
                {
                    yield return new WaitForSeconds(0.4f);
                    ShowHero showHero = SceneCommon.Instance.OpenHeroShow(job.Profession);
                    while (!showHero.IsFree)
                    {
                        yield return null;
                    }
                }
            }
            else
            {
                ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData((int)rewardList[0].obj_id);
                if (item == null)
                {
                    Debug.Log("ItemID:" + rewardList[0].obj_id);
                    isDone = true;
                    SetGachaMsgState(true);
                    ResetButtonPendent();
                    yield break;
                }

                // The quality value picks which effect object is passed with the icon. Qualities
                // 5, 6 and 7 share one effect, and unlisted qualities get none.
                switch (item.Quality)
                {
                    case 3: // 蓝
                        m_RewardIcon[2].SetItemIcon(item, (int)rewardList[0].obj_num, _ItemEffectLan);
                        break;
                    case 4://紫
                        m_RewardIcon[2].SetItemIcon(item, (int)rewardList[0].obj_num, _ItemEffectzi);
                        break;
                    case 5://橙 6金 7红
                    case 6:
                    case 7:
                        m_RewardIcon[2].SetItemIcon(item, (int)rewardList[0].obj_num, _ItemEffectCheng);
                        break;
                    default://白
                        m_RewardIcon[2].SetItemIcon(item, (int)rewardList[0].obj_num);
                        break;
                }
                NGUITools.PlaySound(_ItemClip);
            }
            // A final 0.6 s pause before guides and button unlock, so the single result stays on
            // screen briefly.
            yield return new WaitForSeconds(0.6f);
        }
        else
        {
            // Only the first ten rewards are shown, and slots past the reward count are hidden. A
            // failed lookup skips its slot with continue, which also skips the 0.2 s pause, so the
            // slot stays hidden from HideLastGachaRes.
            for (int i = 0; i < m_RewardIcon.Length; i++)
            {
                if (rewardList.Count > i)
                {
                    if (rewardList[i].obj_type == (uint)clientmsg.enumObjType.TYPE_ELITE)
                    {
                        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)rewardList[i].obj_id);
                        if (job == null)
                        {
                            Debug.Log("Job.id:" + rewardList[i].obj_id);
                            continue;
                        }
                        GameObject assetHero = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
                        if (null == assetHero)
                        {
                            Debug.Log("asset:" + job.Model);
                            continue;
                        }
                        m_RewardIcon[i].SetModel(assetHero, job.Star);
                        NGUITools.PlaySound(_HeroClip);
                        if (job.Star >= 3 || (m_MoneyKind && (int)PlayerData.Instance.MoneyGachaNum == 1 && (int)PlayerData.Instance.DiamondGacha10Num == 0)
                                          || (!m_MoneyKind && (int)PlayerData.Instance.DiamondGachaNum == 1 && (int)PlayerData.Instance.DiamondGacha10Num == 0))
                        {
                            yield return new WaitForSeconds(0.4f);
                            ShowHero showHero = SceneCommon.Instance.OpenHeroShow(job.Profession);
                            while (!showHero.IsFree)
                            {
                                yield return null;
                            }
                        }
                    }
                    else
                    {
                        ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData((int)rewardList[i].obj_id);
                        if (item == null)
                        {
                            Debug.Log("ItemID:" + rewardList[i].obj_id);
                            continue;
                        }

                        switch (item.Quality)
                        {
                            case 3: // 蓝
                                m_RewardIcon[i].SetItemIcon(item, (int)rewardList[i].obj_num, _ItemEffectLan);
                                break;
                            case 4://紫
                                m_RewardIcon[i].SetItemIcon(item, (int)rewardList[i].obj_num, _ItemEffectzi);
                                break;
                            case 5://橙 6金 7红
                            case 6:
                            case 7:
                                m_RewardIcon[i].SetItemIcon(item, (int)rewardList[i].obj_num, _ItemEffectCheng);
                                break;
                            default://白
                                m_RewardIcon[i].SetItemIcon(item, (int)rewardList[i].obj_num);
                                break;
                        }
                        NGUITools.PlaySound(_ItemClip);
                    }
                    // Staggers the reveals. Ten plain items take about 2 s plus the 0.4 s pause
                    // after the loop, and any hero show adds its own time.
                    yield return new WaitForSeconds(0.2f);
                }
                else
                {
                    m_RewardIcon[i].HideIcon();
                }
            }
            yield return new WaitForSeconds(0.4f);
        }
        
        // The follow-up guides start only after a single money or single diamond draw, when that
        // kind's counter reads 1 at the end of the reveal.
        if (msg.type == clientmsg.enumGachaType.enumGacha_Money && (int)PlayerData.Instance.MoneyGachaNum == 1)
        {
            CsharpSingleton<GuideAgent>.Instance.StartGuide(40000, false);
        }
        if (msg.type == clientmsg.enumGachaType.enumGacha_DIAMOND && (int)PlayerData.Instance.DiamondGachaNum == 1)
        {
            CsharpSingleton<GuideAgent>.Instance.StartGuide(41000, false);
        }
        // Reached only after all rewards are shown. It lets OnBtnHideItem clear the results and
        // brings back the close and draw buttons.
        isDone = true;
        SetGachaMsgState(true);
        ResetButtonPendent();
    }

    /// <summary>
    /// The message content is not used; the daily reset only refreshes the open kind's free counts
    /// and prices.
    /// </summary>
    void OnMsgDailyReset(clientmsg.msgClearDayDataNotify msg)
    {
        InitGacha();
    }
} 
