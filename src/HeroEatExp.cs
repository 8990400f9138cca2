/*
 * Feeds experience potions to a hero, or to the master character when the hero index is negative,
 * and animates the exp bar and level labels frame by frame. InitExpItem fills the grid with every
 * Exp-type item definition sorted by quality, and OnInitExp hooks each icon's click to PressItem
 * and each icon's press to PressIcon. While the focused icon is held, Update eats one item every
 * _EatSpeed seconds by raising _FinalExp, while _CurrentExp climbs toward it and LevelUp rolls it
 * over into new levels. Releasing the icon or dragging the list calls stopEat, which sends one
 * SendItemUse request for the whole hold. OnBtnLevelUp instead works out in one step how many
 * items reach the next level and previews the result through OneKeyLevelUpRefesh.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroEatExp : UI_LoopGrid<ItemIcon, int>
{
    public delegate void DelegateCloseEatExp();

    /// <summary>
    /// Seconds between items eaten while an icon is held; Update also uses it as the time over
    /// which one item's exp is animated, so the bar keeps pace with the eating.
    /// </summary>
    private const float _EatSpeed = 0.1f;

    [SerializeField]
    private UISprite m_SpriteLv;

    [SerializeField]
    private UILabel m_LabelExpNum;

    [SerializeField]
    private UILabel m_LabelLvValue;


    [SerializeField]
    private UISprite m_SpriteLvHeroPage;

    [SerializeField]
    private UILabel m_LabelExpNumHeroPage;

    [SerializeField]
    private UILabel m_LabelLvValueHeroPage;

    [SerializeField]
    private GameObject HeroLvUpEffect;

    [SerializeField]
    private GameObject HeroLvUpEffectHeroPage;

    [SerializeField]
    private GameObject m_ExpSlider;

    /// <summary>
    /// Inventory index of the focused potion, -1 when none; stopEat sends it with the use request
    /// and Update uses it to look up the item name.
    /// </summary>
    private int _PressItemIndex = -1;

    private ItemIcon _PressExpItem;

    private List<int> m_lstExpItem;

    private bool _IsPress;

    private bool _LevelMax;

    /// <summary>
    /// Exp shown on the bar; Update moves it toward _FinalExp, the target that grows by _ItemExp
    /// for each item eaten.
    /// </summary>
    private float _CurrentExp;

    private float _FinalExp;

    /// <summary>
    /// Exp the displayed level needs: RetinueExp for a hero index &gt;= 0, MasterExp otherwise.
    /// </summary>
    private int _LevelUpExp;

    private int _CurrentLevel;

    /// <summary>
    /// Items eaten during the current hold; _ItemNum is the count owned when the hold started, and
    /// the two are compared to stop eating.
    /// </summary>
    private int _EatNum;

    private int _ItemNum;

    private int _ItemExp;

    private float _SumTime;

    public DelegateCloseEatExp DelegateCloseHeroEatExp;

    private List<int> datalist = new List<int>();

    private UIScrollView _scrowView;

    /// <summary>
    /// A negative value means the master character; HeroServerIndex and the last SendItemUse
    /// argument both branch on its sign.
    /// </summary>
    private int _HeroIndex;

    /// <summary>
    /// Inventory index of the potion OnBtnLevelUp uses; InitExpItem sets it to the lowest-quality
    /// exp item the player owns.
    /// </summary>
    private int ItemIndex;

    public HeroEatExp()
    {
    }

    private void Awake()
    {
        _scrowView = gameObject.GetComponentInChildren<UIScrollView>();
    }

    private void Start()
    {
    }

    private void OnEnable()
    {
        // Every subscription made here is removed in OnDisable, and the grid is rebuilt each time
        // the panel opens, so the counts match the current inventory.
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Potion");

        PlayerData.DelegateUpdatePower += OnHeroPower;
        PlayerData.DelegateItemLost += OnItemLost;

        if (null != _scrowView)
        {
            _scrowView.onDragStarted += OnDragScrow;
        }

        _PressExpItem = null;
        InitExpItem();
    }

    private void PressClose(GameObject go, bool state)
    {
    }

    private void OnDisable()
    {
        // Clears all eating state so a reopened panel starts with no hold in progress, and Update
        // animates nothing because current and final exp are both zero.
        _CurrentExp = 0;
        _FinalExp = default(int);
        _LevelUpExp = default(int);
        _CurrentLevel = default(int);
        _EatNum = default(int);
        _ItemNum = default(int);
        _ItemExp = default(int);
        _SumTime = default(int);

        _PressExpItem = null;
        _PressItemIndex = -1;
        _IsPress = false;

        CsharpSingleton<GuideAgent>.Instance.ExitModule("Potion");

        PlayerData.DelegateUpdatePower -= OnHeroPower;
        PlayerData.DelegateItemLost -= OnItemLost;

        if (null != _scrowView)
        {
            _scrowView.onDragStarted -= OnDragScrow;
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (_LevelMax)
        {
            return;
        }
        // Stops animating once the displayed level has passed the player's own level.
        if (_CurrentLevel > PlayerData.Instance.Level)
        {
            return;
        }

        if (_CurrentExp < _FinalExp)
        {
            // Adds _ItemExp every _EatSpeed seconds; for example, with _ItemExp 50 and a 0.02 s
            // frame it adds 50*0.02/0.1 = 10, so one item's exp animates in 0.1 s.
            _CurrentExp += _ItemExp * Time.deltaTime / _EatSpeed;
            if (_CurrentExp > _FinalExp)
            {
                _CurrentExp = _FinalExp;
            }
            // Rolls any overflow into later levels before the labels are drawn, so the text shows
            // exp within the new level.
            LevelUp();

            if (_ItemNum >= 0)
            {
                SetExpBar((float)_CurrentExp / _LevelUpExp);
                m_LabelExpNum.SetTextEx(((int)_CurrentExp).ToString() + "/" + _LevelUpExp);
                m_LabelLvValue.SetTextEx(_CurrentLevel.ToString());

                m_LabelExpNumHeroPage.SetTextEx(((int)_CurrentExp).ToString() + "/" + _LevelUpExp);
                m_LabelLvValueHeroPage.SetTextEx(_CurrentLevel.ToString());
            }
        }

        if (_IsPress)
        {
            // Once every owned item is eaten the hold stays active but eats nothing more.
            if (_EatNum >= _ItemNum)
            {
                return;
            }

            // With the bar full, no more items are eaten if there is no next-level row or if the
            // next level would pass the player's level.
            if (_CurrentExp >= _LevelUpExp)
            {
                LevelupExp levelUpData = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(_CurrentLevel + 1);
                if (levelUpData == null || _CurrentLevel + 1 == PlayerData.Instance.Level + 1)
                {
                    return;
                }
            }

            _SumTime += Time.deltaTime;

            if (_SumTime >= _EatSpeed)
            {
                // Subtracting rather than zeroing keeps the leftover time, so a long frame still
                // eats at a steady average rate.
                _SumTime -= _EatSpeed;
                _FinalExp += _ItemExp;
                _EatNum++;
                _PressExpItem.SetNum(_ItemNum - _EatNum);
                // On the last item, shows a tip with the item's name, sets the grid icon's count
                // to zero and removes its focus.
                if (_EatNum == _ItemNum)
                {
                    CItem citem = PlayerData.Instance.GetItemFromIndex(_PressItemIndex);
                    if (citem == null)
                    {
                        return;
                    }
                    string strText = citem.Name + CsharpSingleton<DataLoad>.Instance.GetClientTips("HeroEatExp2");
                    SceneCommon.Instance.ShowTips(strText);

                    ItemIcon item = GetItem(_PressItemIndex);
                    if (null != item)
                    {
                        item.SetNum(0);
                    }

                    _PressExpItem.SetForcus(false);
                }
            }
        }
    }

    // 升级
    private bool LevelUp()
    {
        // Loops so that one large gain can cross several levels. Each pass moves up one level and
        // subtracts the old requirement from both current and final exp, which keeps the gap still
        // to animate. It then loads the next requirement. It shows the HeroEatExp1 tip and returns
        // false when there is no next-level row or the next level would pass the player's level;
        // Update ignores the return value.
        while (_CurrentExp >= _LevelUpExp)
        {
            LevelupExp levelUpData = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(_CurrentLevel + 1);
            if (levelUpData == null || _CurrentLevel + 1 == PlayerData.Instance.Level + 1)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("HeroEatExp1"));
                return false;
            }
            _CurrentLevel++;
            _CurrentExp = _CurrentExp - _LevelUpExp;
            _FinalExp -= _LevelUpExp;

            // Switching each effect off before on restarts it on every level gained.
            HeroLvUpEffect.SetActiveEx(false);
            HeroLvUpEffect.SetActiveEx(true);

            HeroLvUpEffectHeroPage.SetActiveEx(false);
            HeroLvUpEffectHeroPage.SetActiveEx(true);

            _LevelUpExp = (_HeroIndex >= 0) ? levelUpData.RetinueExp : levelUpData.MasterExp;
        }

        return true;
    }

    public void Init(int heroIdex)
    {
        // Shows the hero's stored level and exp as the starting state and keeps the index for
        // later calls; the animation fields are only seeded when a press begins.
        CHero hero = PlayerData.Instance.GetRoleAttribute(heroIdex);
        if (hero == null)
        {
            return;
        }
        _HeroIndex = heroIdex;

        LevelupExp levelUpData = CsharpSingleton<DataLoad>.Instance.GetLevelupExp((int)hero.Level);
        // The sign of hero.Index picks the retinue or the master column of the level table.
        int expTotal = ((int)hero.Index >= 0) ? levelUpData.RetinueExp : levelUpData.MasterExp;

        SetExpBar((float)hero.Exp / expTotal);
        m_LabelExpNum.SetTextEx(((int)hero.Exp).ToString() + "/" + expTotal);
        m_LabelLvValue.SetTextEx(hero.Level.ToString());

        m_LabelExpNumHeroPage.SetTextEx(((int)hero.Exp).ToString() + "/" + expTotal);
        m_LabelLvValueHeroPage.SetTextEx(hero.Level.ToString());

        m_ExpSlider.SetActiveEx(true);
    }

    // 初始化经验
    private void InitExpItem()
    {
        // Copies the list so that the sort below does not reorder the list DataLoad returned; the
        // sort is ascending by quality.
        List<CItem> expItem = new List<CItem>(CsharpSingleton<DataLoad>.Instance.GetItemAllListFromType(ItemType.Exp));
        if (expItem.Count == 0)
        {
            return;
        }
        expItem.Sort(delegate(CItem x, CItem y)
        {
            return x.ItemData.Quality - y.ItemData.Quality;
        });
        
        datalist = new List<int>();
        m_lstExpItem = new List<int>();
        if (expItem.Count == 0)
        {
            return;
        }
        foreach (var item in expItem)
        {
            datalist.Add(item.ItemID);
            m_lstExpItem.Add(item.ItemID);
        }
        // The first owned item in quality order becomes the default ItemIndex, and OnInitExp
        // focuses its icon.
        for (int i = 0; i < m_lstExpItem.Count; i++)
        {
            if (PlayerData.Instance.GetItemFromID(m_lstExpItem[i]) != null)
            {
                ItemIndex = PlayerData.Instance.GetItemFromID(m_lstExpItem[i]).Index;
                break;
            }
        }
        // OnInitExp is passed as the setup callback for each icon.
        Init(datalist, OnInitExp);
        return;
    }

    private void OnInitExp(ItemIcon icon, int data)
    {
        // An item the player does not own still shows its tip and takes clicks (PressItem then
        // shows HeroEatExp5), but only owned items get the press handler, so only they can be held
        // to eat.
        CItem citem = PlayerData.Instance.GetItemFromID(data);
        if (citem == null)
        {
            icon.Init(data, 0, 0);
            icon.SetNum(0);
            icon.SetCanShowTip(true);
            icon.DelegateClick = SelectItem;
            icon.SetForcus(false);
        }
        if (citem != null)
        {
            icon.Init(citem, false);
            icon.SetCanShowTip(true);
            icon.DelegateClick = SelectItem;
            icon.SetForcus(false);
            if(citem.Index == ItemIndex)
            {
                PressItem(icon);
            }
            icon.OnDelegatePress = PressIcon;
        }
    }

    private void PressIcon(bool Press, ItemIcon icon)
    {
        if (null == icon)
        {
            return;
        }

        // Only the focused icon reacts, so a potion must be clicked before it can be held.
        if (icon != _PressExpItem)
        {
            return;
        }

        CItem vip = PlayerData.Instance.GetItemFromID(icon.ItemId);
        if (vip == null)
        {
            _ItemNum = 0;
            icon.SetNum(0);
            return;
        }
        // Refreshes the owned count from the inventory on both press and release.
        _ItemNum = vip.ItemNum;
        if (Press)
        {
            if (_ItemNum <= 0)
            {
                return;
            }

            CHero hero = PlayerData.Instance.GetRoleAttribute(_HeroIndex);
            if (hero == null)
            {
                return;
            }

            LevelupExp levelUpData = CsharpSingleton<DataLoad>.Instance.GetLevelupExp((int)hero.Level);
            if (levelUpData == null)
            {
                return;
            }

            _LevelUpExp = (hero.Index >= 0) ? levelUpData.RetinueExp : levelUpData.MasterExp;

            // At the cap, meaning the hero is at the player's level with a full bar, no effect is
            // shown and Update returns at once, yet _IsPress is still set below.
            _LevelMax = (hero.Level >= PlayerData.Instance.Level && hero.Exp >= _LevelUpExp);

            if (!_LevelMax)
            {
                icon.SetExpEffectShow(true, 100);
            }

            if (_LevelMax)
            {
                // A different tip is shown when the player is at the last level of the table than
                // when the player's own level is the limit.
                if (PlayerData.Instance.Level == CsharpSingleton<DataLoad>.Instance.GetLevelCount())
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("HeroEatExp4"));
                }
                else
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("HeroEatExp3"));
                }
            }

            _IsPress = true;
            // Current and final exp both start from the hero's stored exp, so the animation begins
            // at the server's state.
            _CurrentExp = (int)hero.Exp;
            _FinalExp = (int)hero.Exp;

            _CurrentLevel = hero.Level;
            _EatNum = 0;
            _SumTime = 0f;

            
        }
        else
        {
            stopEat();
        }
    }

    private void stopEat()
    {
        if (!_IsPress)
        {
            return;
        }

        // Hides the exp effect on every icon in the grid, not only the focused one.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].Value.SetExpEffectShow(false, 0);
        }

        // 未升级 则发送使用经验道具
        if (!_LevelMax)
        {
            // A tap shorter than _EatSpeed still counts as one item: its exp is added to the
            // target and the icon's count drops by one before the request is sent.
            if (_EatNum == 0)
            {
                _EatNum = 1;
                _FinalExp += _ItemExp;
                _PressExpItem.SetNum(_ItemNum - 1);
            }
            _ItemNum -= _EatNum;
            // One request covers the whole hold; nothing is sent at the cap, and the _IsPress
            // guard makes a second call, such as a release after a drag, do nothing.
            NetMsg.Instance.SendItemUse(_PressItemIndex, _EatNum, HeroServerIndex(), _HeroIndex < 0);
        }
        
        

        _IsPress = false;
        _EatNum = 0;
    }

    private void OnDragScrow()
    {
        if (null == _scrowView)
        {
            return;
        }
        // Dragging the list ends the hold, so scrolling does not keep eating potions.
        stopEat();
    }

    private void SelectItem(ItemIcon icon)
    {
        // 前三个小灵药第一次按下时判定为完成引导..
        if (icon.ItemId == 15)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Potion", "Small");
        }
        else if (icon.ItemId == 16)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Potion", "Middle");
        }
        else if (icon.ItemId == 17)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Potion", "Big");
        }

        // After the guide check, these ids behave like any other click.
        PressItem(icon);
    }

    private void PressItem(ItemIcon icon)
    {
        // Focuses the icon and caches its inventory index, its count and its per-item exp
        // (SpecialValue). An item the player does not own shows a tip and zeroes the count, and
        // the earlier focus stays as it was.
        CItem vip = PlayerData.Instance.GetItemFromID(icon.ItemId);
        if (vip == null)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("HeroEatExp5"));
            _ItemNum = 0;
            icon.SetNum(0);
            return;
        }

        ItemIndex = icon.Index;
        // Walks the exp list and focuses only the owned entry whose inventory index matches,
        // removing focus from the other owned entries.
        for (int i = 0; i < m_lstExpItem.Count; i++)
        {
            if (PlayerData.Instance.GetItemFromID(m_lstExpItem[i]) != null)
            {
                if (icon.Index == PlayerData.Instance.GetItemFromID(m_lstExpItem[i]).Index)
                {
                    _PressExpItem = icon;
                    icon.SetForcus(true);
                }
                else
                {
                    ItemIcon item = GetItem(m_lstExpItem[i]);
                    if (null != item)
                    {
                        item.SetForcus(false);
                    }
                }
            }
        }

        _PressItemIndex = icon.Index;
        _ItemNum = vip.ItemNum;
        _ItemExp = vip.SpecialValue;

    }

    private void OnPressIcon(bool Press, HeroHeadIcon icon)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Potion", "Master");
    }

    // 仆从年索引 和 主角 服务器主键
    private int HeroServerIndex()
    {
        // For the master, the server key comes from the hero record, or 0 if the record is
        // missing; retinue indices are sent unchanged.
        if (_HeroIndex < 0)
        {
            CHero hero = PlayerData.Instance.GetRoleAttribute(_HeroIndex);
            if (hero == null)
            {
                return 0;
            }

            return hero.ServerIndex;
        }

        return _HeroIndex;
    }

    private void OnHeroPower(int heroIndex)
    {
        CHero hero = PlayerData.Instance.GetRoleAttribute(heroIndex);
        if (hero == null)
        {
            return;
        }
    }

    private void OnItemLost(int value)
    {
        // Rebuilds the grid when items are lost, so counts and the default selection follow the
        // inventory.
        InitExpItem();
    }

    public void OnBtnClose()
    {
        // Ignored during a hold, so a hold ends only through release or drag, the two paths that
        // send the use request.
        if (_IsPress)
        {
            return;
        }
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Potion", "Close");
        this.SetActiveEx(false);
        if (DelegateCloseHeroEatExp != null)
        {
            DelegateCloseHeroEatExp();
        }

    }
    

    private void SetExpBar(float value)
    {
        // Clamping keeps a ratio above 1 or below 0 inside the bar's fill range; the hero-page
        // sprite is optional.
        m_SpriteLv.fillAmount = Mathf.Clamp01(value);
        if (null != m_SpriteLvHeroPage)
        {
            m_SpriteLvHeroPage.fillAmount = Mathf.Clamp01(value);
        }
        
    }

    public void OnBtnLevelUp()
    {
        CItem citem = PlayerData.Instance.GetItemFromIndex(ItemIndex);
        if (citem == null)
        {
            return;
        }

        // 物品信息
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(citem.ItemID);
        if (null == itemData)
        {
            return;
        }

        // 物品数量
        int iItemNum = citem.ItemNum;
        if (iItemNum <= 0)
        {
            return;
        }


        // 英雄信息
        CHero hero = PlayerData.Instance.GetRoleAttribute(_HeroIndex);
        if (hero == null)
        {
            return;
        }

        LevelupExp levelUpData = CsharpSingleton<DataLoad>.Instance.GetLevelupExp((int)hero.Level);
        if (levelUpData == null)
        {
            return;
        }
        LevelupExp levelUpData2 = CsharpSingleton<DataLoad>.Instance.GetLevelupExp((int)hero.Level + 1);
        // Shows the HeroEatExp4 tip and stops when there is no next-level row or the next level
        // would pass the player's level.
        if (levelUpData2 == null || (int)hero.Level + 1 == PlayerData.Instance.Level + 1)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("HeroEatExp4"));
            return;
        }
        int nExpTotal = (hero.Index >= 0) ? levelUpData.RetinueExp : levelUpData.MasterExp;
        int nNeedExp = nExpTotal - (int)hero.Exp;
        int nItemNumUse = 0;
        // Works out the item count: with need 250 and 100 exp per item, owning 5 gives 500 > 250,
        // so it uses 250/100 rounded up, which is 3; owning 2 gives 200 <= 250, so it uses both;
        // if exp already exceeds the requirement, it uses 1.
        if (nNeedExp < 0)
        {
            nItemNumUse = 1;
        }
        else if (itemData.SpecialValue * iItemNum <= nNeedExp)
        {
            nItemNumUse = iItemNum;
        }
        else
        {
            nItemNumUse = nNeedExp / itemData.SpecialValue + ((nNeedExp % itemData.SpecialValue == 0) ? 0 : 1);
        }
        // The local preview runs before the request is sent.
        OneKeyLevelUpRefesh(nItemNumUse);
        NetMsg.Instance.SendItemUse(ItemIndex, nItemNumUse, HeroServerIndex(), _HeroIndex < 0);
    }

    private void OneKeyLevelUpRefesh(int eatItemNum)
    {
        // Predicts the level and exp after eating eatItemNum items and draws them, and also lowers
        // the focused icon's count.
        CItem citem = PlayerData.Instance.GetItemFromIndex(ItemIndex);
        if (citem == null)
        {
            return;
        }

        // 物品信息
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(citem.ItemID);
        if (null == itemData)
        {
            return;
        }

        // 英雄信息
        CHero hero = PlayerData.Instance.GetRoleAttribute(_HeroIndex);
        if (hero == null)
        {
            return;
        }

        LevelupExp levelUpData = CsharpSingleton<DataLoad>.Instance.GetLevelupExp((int)hero.Level);
        if (levelUpData == null)
        {
            return;
        }

        int nLevelExpTotal = (hero.Index >= 0) ? levelUpData.RetinueExp : levelUpData.MasterExp;

        int nLevelCurExp = (int)hero.Exp;
        int nLevelExpUp = nLevelExpTotal;

        int nLevel = (int)hero.Level;
        // 满足一次和多次提升等级的情况
        if (hero.Exp + itemData.SpecialValue * eatItemNum >= nLevelExpTotal)
        {
            int nEatExp = itemData.SpecialValue * eatItemNum + (int)hero.Exp;

            while (true)
            {
                // The level-up effects restart on every pass through the loop.
                HeroLvUpEffect.SetActiveEx(false);
                HeroLvUpEffect.SetActiveEx(true);

                HeroLvUpEffectHeroPage.SetActiveEx(false);
                HeroLvUpEffectHeroPage.SetActiveEx(true);

                LevelupExp levelUpData2 = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(nLevel);
                if (levelUpData == null)
                {
                    return;
                }
                int nExpUpNeed = (hero.Index >= 0) ? levelUpData2.RetinueExp : levelUpData2.MasterExp;
                nLevelCurExp = nEatExp - nExpUpNeed;
                nEatExp = nEatExp - nExpUpNeed;

                LevelupExp levelUpData3 = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(nLevel + 1);

                // Stops climbing at the player's level or at the end of the level table.
                if (levelUpData3 == null || (nLevel + 1) == (PlayerData.Instance.Level + 1))
                {
                    break;
                }
                nLevelExpUp = (hero.Index >= 0) ? levelUpData3.RetinueExp : levelUpData3.MasterExp;
                nLevel = nLevel + 1;

                // The comparison is strict, so exp exactly equal to the next requirement stays at
                // that level.
                if (!(nLevelCurExp > nLevelExpUp))
                {
                    break;
                }
            }
        }
        // 不满足等级提升的情况
        else
        {
            // With no level gained, the level stays the same and the items' exp is simply added.
            nLevelExpUp = nLevelExpTotal;
            nLevelCurExp = (int)hero.Exp + itemData.SpecialValue * eatItemNum;
            nLevel = (int)hero.Level;
        }

        SetExpBar((float)nLevelCurExp / nLevelExpUp);
        m_LabelExpNum.SetTextEx(nLevelCurExp + "/" + nLevelExpUp);
        m_LabelLvValue.SetTextEx(nLevel.ToString());

        m_LabelExpNumHeroPage.SetTextEx(nLevelCurExp + "/" + nLevelExpUp);
        m_LabelLvValueHeroPage.SetTextEx(nLevel.ToString());

        if (null != _PressExpItem)
        {
            // The focused icon is re-initialised with the owned count minus the items eaten.
            _PressExpItem.Init(_PressExpItem.ItemId, (int)citem.ItemNum - eatItemNum);
        }
    }
}
