/*
 * Drives the super-VIP panel. Init reads the VIP table row for a level and for the level after it,
 * then fills the progress bar, the cost and the level sprites. It then calls InitPrivilege, which
 * fills the privilege grid and the award cell and calls InitAvatar to show that level's hero
 * package. InitAvatar leaves _Des and Canbuy set, and these later gate OnPressButton and BtnBuy.
 * BtnBuy records the requested award id in AwardID, and OnAckGetVipAward, subscribed only while
 * the component is enabled, reacts only to an acknowledgement carrying that id. The
 * enumValue("SuperVipShow") threshold decides throughout whether the next level or the showcase
 * level is presented.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_VIPSuper : MonoBehaviour
{
    #region Top
    [SerializeField]
    UISprite _CurLv;
    [SerializeField]
    UISprite _TopNextLv;
    [SerializeField]
    UILabel _LabelTopNextLvCost;
    [SerializeField]
    UILabel _LabelCenterLv3;
    [SerializeField]
    UISprite _SpriteExpBar;
    [SerializeField]
    UISprite m_SpriteTittle;
    [SerializeField]
    UI_VIPGrid _VipGrid;

    [SerializeField]
    GameObject _PayGo;
    #endregion
    #region 右边
    [SerializeField]
    UILabel _LabelExp;
    [SerializeField]
    UILabel _LabelMax;
    [SerializeField]
    GameObject _VipMax;

    [SerializeField]
    GameObject _ShowDetial;
    [SerializeField]
    GameObject _NotShowDetial;

    [SerializeField]
    UILabel m_LabelName;
    [SerializeField]
    UILabel m_LabelStar;
    [SerializeField]
    List<SkillIcon> m_lstSkillIcon;
    [SerializeField]
    UI_VipAwardCell _CurVipAwards;
    [SerializeField]
    GameObject m_Avatar;
    [SerializeField]
    PlayerScrutinizeControl m_PlayerControl;
    [SerializeField]
    UISprite m_SpriteJob;
    [SerializeField]
    UILabel m_LabelCost;
    [SerializeField]
    GameObject m_ButtonBuy;
    [SerializeField]
    UILabel _LabelDes;
    [SerializeField]
    GameObject _PressBtn;
    [SerializeField]
    private GameObject _Mark1;
    [SerializeField]
    private GameObject _Mark2;
    #endregion
    /// <summary>
    /// Hero model currently spawned under m_Avatar; kept so InitAvatar can destroy it before
    /// spawning another.
    /// </summary>
    GameObject _Avatar;
    /// <summary>
    /// Level whose privileges are on screen; set by InitPrivilege and read by BtnBuy and
    /// OnAckGetVipAward to look the VIP row up again.
    /// </summary>
    int _VipLv;
    /// <summary>
    /// Reused buffer of privilege lines; OnIconInit searches it, so it must hold the same lines
    /// that were handed to the grid.
    /// </summary>
    List<string> _listContent = new List<string>();
    /// <summary>
    /// Five entries, so at most five stars can be drawn; InitAvatar joins the first Star entries.
    /// </summary>
    string[] StarString = new string[] { "/xin", "/xin", "/xin", "/xin", "/xin" };
    /// <summary>
    /// Reset to true by each InitAvatar and cleared when the package is hidden or locked; BtnBuy
    /// does nothing while it is false.
    /// </summary>
    bool Canbuy = true;
    /// <summary>
    /// Hero description shown while the press button is held; empty means pressing shows nothing.
    /// </summary>
    string _Des = string.Empty;

    /// <summary>
    /// Returns early, leaving the panel untouched, when either this level or the SuperVipShow level
    /// has no VIP row. The level counts as the last one when no row exists at level + 1.
    /// </summary>
    public void Init(int level)
    {
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(level);
        if (null == vip)
        {
            return;
        }

        VIP nextVip =  CsharpSingleton<DataLoad>.Instance.GetVIP(level + 1);
        bool isCurVipMax = (null == nextVip);
        VIP vip2 = CsharpSingleton<DataLoad>.Instance.GetVIP( CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"));
        if (vip2 == null) return;
        _LabelMax.SetActiveEx(isCurVipMax);
        _LabelExp.SetActiveEx(!isCurVipMax);
        _VipMax.SetActiveEx(!isCurVipMax);

        // At the top level the bar is full and MAX replaces the experience text.
        if (isCurVipMax)
        {
            _SpriteExpBar.fillAmount = 1;
            _LabelMax.SetTextEx("[ffff00]MAX[-]");

            _TopNextLv.SetSpriteEx("max", true);
        }
        else
        {

            int ownedCost = PlayerData.Instance.VipExp;
            int maxCost = 0;

            // Below the show threshold, the bar measures progress toward the SuperVipShow level's
            // cumulative payment rather than the next level's. Example: VipExp 300 against an
            // AddupPaid of 1200 shows 900 remaining and a fill of 0.25.
            if (PlayerData.Instance.Vip < CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"))
            {
                VIP vip1 = CsharpSingleton<DataLoad>.Instance.GetVIP(CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"));
                if (vip1 == null) return;
                maxCost = vip1.AddupPaid;
            }
            else
            {
                maxCost = nextVip.AddupPaid;
            }

            _LabelTopNextLvCost.SetTextEx((maxCost - ownedCost).ToString());
            _SpriteExpBar.fillAmount = (float)ownedCost / (float)maxCost;
            // The text shows progress against the next level's total, which differs from the bar's
            // denominator while the player is below the threshold.
            _LabelExp.SetTextEx(ownedCost.ToString() + "/" + nextVip.AddupPaid);
            _TopNextLv.SetSpriteEx(nextVip.m_SuperVipName, true);
        }
        m_SpriteTittle.SetSpriteEx(vip.m_SuperVipTittlename, true);
        // Below the threshold, the current-level sprite is hidden and the next-level sprite is
        // replaced by the showcase level's sprite, overriding what was set above.
        if (PlayerData.Instance.Vip < CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow"))
        {
            _CurLv.SetActiveEx(false);
            _TopNextLv.SetSpriteEx(vip2.m_SuperVipName, true);
        }
        else
        {
            _CurLv.SetActiveEx(true);
            _CurLv.SetSpriteEx(vip.m_SuperVipName, false);
        }
        
        InitPrivilege(level);
    }
    /// <summary>
    /// Paired with OnDisable so a hidden panel receives neither award acknowledgements nor global
    /// presses.
    /// </summary>
    private void OnEnable()
    {
        PlayerData.DelegateGetVIPlvAward += OnAckGetVipAward;
        UICamera.onPress += OnPressButton;
    }
    private void OnDisable()
    {
        PlayerData.DelegateGetVIPlvAward -= OnAckGetVipAward;
        UICamera.onPress -= OnPressButton;
        m_Avatar.SetActiveEx(false);
    }

    /// <summary>
    /// Level 0 is redirected to level 1. When the level has no VIP row, the method retries one
    /// level lower, stepping down until it finds a configured level. SetSign and InitAvatar run
    /// with the requested level before that row check.
    /// </summary>
    public void InitPrivilege(int level)
    {
        _VipLv = level;

        if (_VipLv == 0)
        {
            InitPrivilege(_VipLv + 1);
            return;
        }

        SetSign(_LabelCenterLv3, null, _VipLv);
        InitAvatar(_VipLv);
 
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(_VipLv);
        if (vip == null)
        {
            if (_VipLv < 0)
                return;
            InitPrivilege(_VipLv - 1);
            return;
        }

        ParseContent(_listContent, vip.PrivilegeText);
        _VipGrid.Init(_listContent, OnIconInit);

        // The award cell is shown as enabled only when the player's VIP level has reached this
        // level.
        if (vip.FreeDrop != null)
        {
            _CurVipAwards.SetColor();
            _CurVipAwards.Init(vip.FreeDrop.AwardID, _VipLv <= PlayerData.Instance.Vip);
        }
        else
            _CurVipAwards.Empty();

        VIP b = CsharpSingleton<DataLoad>.Instance.GetVIP(_VipLv);
        if (b == null)
            return;
        m_SpriteTittle.SetSpriteEx(b.m_SuperVipTittlename, true);

    }

    /// <summary>
    /// The icon index is the line's 1-based position in _listContent. IndexOf returns the first
    /// match, so duplicate lines share one index.
    /// </summary>
    void OnIconInit(UI_VIPPrivilegeIcon Icon, string str)
    {
        int a = _listContent.IndexOf(str) + 1;

        Icon.Init(a, str);
    }

    /// <summary>
    /// Table text stores line breaks as a backslash followed by n; these become real newlines and
    /// are then split, giving one entry per privilege line.
    /// </summary>
    void ParseContent(List<string> list, string strContent)
    {
        string Content = strContent.Replace("\\n", "\n");
        string[] content = Content.Split('\n');
        list.Clear();
        list.AddRange(content);
    }
    /// <summary>
    /// Hides signgo when the level has no row or its VipLevel is 0; otherwise shows it and labels
    /// it "VIP" plus the level, e.g. "VIP5".
    /// </summary>
    void SetSign(UILabel label, GameObject signgo, int level)
    {
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(level);

        if (null == vip || 0 == vip.VipLevel)
        {
            signgo.SetActiveEx(false);
            return;
        }

        signgo.SetActiveEx(true);

        if (null != label)
        {
            label.SetTextEx("VIP" + level.ToString());
        }
    }

    #region 右边按钮响应
    public void OnBtnVipPackage()
    {
    }
    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }
    /// <summary>
    /// Hides this panel before showing the payment panel.
    /// </summary>
    public void OnBtnPayClick()
    {
        this.SetActiveEx(false);
       _PayGo.SetActiveEx(true);
    }
    #endregion

    /// <summary>
    /// Chooses among three states. The first is a locked teaser for the level two above the
    /// player's, once the player is at or past the threshold. The second is a hidden package when
    /// the row's ISShow is 0. Otherwise it builds a full hero showcase from the package's first
    /// award item.
    /// </summary>
    public void InitAvatar(int level)
    {
        Canbuy = true;
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(level);
        if (vip == null)
        {
            return;
        }

        VipPackageAward HeroAward = CsharpSingleton<DataLoad>.Instance.GetVIPAward(vip.m_HeroAwardID);
        if (HeroAward == null) return;
        _Mark1.SetActiveEx(true);
        _Mark2.SetActiveEx(false);
        // The buy button shows only while the package has purchases left.
        m_ButtonBuy.SetActiveEx(PlayerData.Instance.GetVipPurchaseLeftTimes(HeroAward.AwardID) > 0);
        if (PlayerData.Instance.Vip >= CsharpSingleton<DataLoad>.Instance.enumValue("SuperVipShow") && level == PlayerData.Instance.Vip +2)
        {
            m_Avatar.SetActiveEx(false);
            _CurVipAwards.DestroyItem();
            _NotShowDetial.SetActiveEx(true);
            _Des = string.Empty;
            _ShowDetial.SetActiveEx(false);
            m_LabelCost.SetTextEx("?????");
            _Mark1.SetActiveEx(false);
            _Mark2.SetActiveEx(true);
            Canbuy = false;
        }
        else
        {
            if (vip.ISShow == 0)
            {
                m_Avatar.SetActiveEx(false);
                _CurVipAwards.DestroyItem();
                _NotShowDetial.SetActiveEx(true);
                _ShowDetial.SetActiveEx(false);
                m_LabelCost.SetTextEx("?????");
                Canbuy = false;
                _Des = string.Empty;
            }
            else
            {
                m_Avatar.SetActiveEx(true);
                _NotShowDetial.SetActiveEx(false);
                _ShowDetial.SetActiveEx(true);
                if (ListHelper.IsNullOrEmpty(HeroAward.listAwardItems))
                {
                    return;
                }

                ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(HeroAward.listAwardItems[0].VipIndex);
                if (data == null) return;
                Job HeroData = CsharpSingleton<DataLoad>.Instance.GetJob(data.ComposeTarget);
                if (HeroData == null) return;
                // The previous model is destroyed before the new one spawns, so only one hero sits
                // under m_Avatar.
                if (null != _Avatar)
                {
                    Destroy(_Avatar);
                }

                _Des = HeroData.Description.Replace("\\n", "\n");
                _LabelDes.SetActiveEx(false);



                GameObject avatarGo = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(HeroData.Model);
                if (null == avatarGo)
                {
                    return;
                }

                // Parented under m_Avatar, turned 125 degrees about the Y axis, and finally shown
                // at 0.9 scale.
                avatarGo.transform.InitParentAndTransform(m_Avatar.transform);
                avatarGo.transform.SetLocalScale(1);
                avatarGo.transform.Rotate(new Vector3(0, -125, 0));
                avatarGo.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                _Avatar = avatarGo;
                m_LabelName.SetTextEx(HeroData.Name);
                // Entries 0 to 3 of m_lstSkillIcon must be assigned: one for the ultimate skill
                // and three for talents.
                m_lstSkillIcon[0].Init(HeroData.UltraSkill, 0);
                m_lstSkillIcon[1].Init(HeroData.TalentID1, 0);
                m_lstSkillIcon[2].Init(HeroData.TalentID2, 0);
                m_lstSkillIcon[3].Init(HeroData.TalentID3, 0);
                m_SpriteJob.SetSpriteEx(Job.JobLogo(HeroData.JobLoaction), true);
                // Example: Star 3 joins the first three entries. A Star above five leaves the
                // label as it was.
                if (HeroData.Star <= StarString.Length)
                    m_LabelStar.SetTextEx(string.Join(string.Empty, StarString, 0, HeroData.Star));
                m_LabelCost.SetTextEx(HeroAward.CurrentPrice.ToString());
            }
        }
    }

    /// <summary>
    /// Matched by GameObject name rather than by reference, so any pressed object with the same
    /// name triggers it. The description label follows the press state: shown while held, hidden on
    /// release.
    /// </summary>
    public void OnPressButton(GameObject go, bool value)
    {
        if (go.name == _PressBtn.name)
        {
            if (_Des.IsNullOrBlank()) return;
            _LabelDes.SetActiveEx(value);
            _LabelDes.SetTextEx(_Des);
        }
    }

    /// <summary>
    /// Checks run in this order: VIP row, Canbuy, package row, diamonds, then VIP level. The first
    /// failure either shows a tip or simply returns, and the request is sent only when all checks
    /// pass.
    /// </summary>
    public void BtnBuy()
    {
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(_VipLv);
        if (vip == null)
        {
            return;
        }
        if (!Canbuy) return;

        VipPackageAward HeroAward = CsharpSingleton<DataLoad>.Instance.GetVIPAward(vip.m_HeroAwardID);
        if (HeroAward == null) return;
        if (PlayerData.Instance.Diamond < HeroAward.CurrentPrice)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_VIPSuper1"), true, TipsType.None);
            return;
        }

        if (PlayerData.Instance.Vip < _VipLv)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_VIPSuper2"), true, TipsType.None);
            return;
        }
            // Stored so the acknowledgement handler can ignore awards claimed through award cells,
            // which listen on the same delegate.
            AwardID = vip.m_HeroAwardID;
            NetMsg.Instance.SendReqVipLvAward(vip.m_HeroAwardID);

    }

    int AwardID;
    /// <summary>
    /// Hero items open the hero show instead of entering the reward list. Every other item goes
    /// into the list with its count, the five resource totals are taken from it, and then the
    /// reward popup is shown. Finally the buy button is re-evaluated against the remaining purchase
    /// count.
    /// </summary>
    void OnAckGetVipAward(int AwardId)
    {
        if (AwardId == AwardID)
        {
            VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(_VipLv);
            if (vip == null)
            {
                return;
            }

            VipPackageAward award = CsharpSingleton<DataLoad>.Instance.GetVIPAward(vip.m_HeroAwardID);
            if (award == null)
            {
                return;
            }
            List<KeyValuePair<int, int>> listresult = new List<KeyValuePair<int, int>>();
            for (int i = 0; i < award.listAwardItems.Count; i++)
            {
                ItemData myitem = CsharpSingleton<DataLoad>.Instance.GetItemData(award.listAwardItems[i].VipIndex);
                if (myitem == null) continue;
                if (myitem.Kind == ItemType.Hero)
                {
                    Job HeroData = CsharpSingleton<DataLoad>.Instance.GetJob(myitem.ComposeTarget);
                    if (HeroData == null)
                    {
                        continue;
                    }
                    ShowHero hero = SceneCommon.Instance.OpenHeroShow(HeroData.Profession);
                    if (null == hero)
                    {
                        continue;
                    }
                    continue;
                }
                listresult.Add(new KeyValuePair<int, int>(award.listAwardItems[i].VipIndex, award.listAwardItems[i].VipNum));
            }
            int Gold = ItemHelper.GetActivityResource(EitemType.GOLD, ref listresult);
            int StarStone = ItemHelper.GetActivityResource(EitemType.STARSTONE, ref listresult);
            int Exp = ItemHelper.GetActivityResource(EitemType.HERO_EXPERIENCE, ref listresult);
            int goldgem = ItemHelper.GetActivityResource(EitemType.GOLD_GEM, ref listresult);
            int reputation = ItemHelper.GetActivityResource(EitemType.REPUTATION, ref listresult);
            SceneCommon.Instance.ShowReward(listresult, Gold, StarStone, Exp, goldgem, reputation);

            m_ButtonBuy.SetActiveEx(PlayerData.Instance.GetVipPurchaseLeftTimes(AwardId) > 0);
        }
    }
}
