/*
 * Feeds an experience item to a hero while the player presses and holds the hero's icon. Init
 * records which bag item is used, how many are held, the exp each gives, and a feed interval
 * chosen by item id. The toggles fill either a master grid or a filtered, sorted retinue grid,
 * whose icons report presses to OnPressIcon. While the icon is held, Update eats one unit per
 * interval and animates the exp bar toward the total, and LevelUp rolls over levels without
 * passing the player's level. On release, OnPressIcon sends one use request for the units eaten,
 * and closing hands control back to UI_Bag.
 */
using UnityEngine;

/// <summary>
/// 享用经验
/// </summary>
public class UI_BagEatExpWater : MonoBehaviour
{
    #region UNITY EDITOR VARS

    [SerializeField]
    private UI_HeroGrid m_GridRetinue = null;
    [SerializeField]
    private UI_HeroGrid m_GridMaster = null;
    [SerializeField]
    private GameObject _MasterGo = null;
    [SerializeField]
    private GameObject _RetinueGo = null;
    [SerializeField]
    private UI_Bag _Bag = null;
    [SerializeField]
    private UITexture m_TextureChangeJob = null;

    #endregion

    #region VARS

    /// <summary>
    /// Tracks which grid is shown so power updates look in the right grid; it stays None until a
    /// hero-type tab is picked.
    /// </summary>
    private enum HeroType
    {
        None = 0,
        Master,
        Retinue
    }

    /// <summary>
    /// Seconds between eaten units while the icon is held. It starts at 0.2 and is replaced in Init
    /// only for item ids 15 to 18, so other items keep the last value set.
    /// </summary>
    private float _EatSpeed = 0.2f;
    private const float _SmallExpSpeed = 0.01f;
    private const float _MiddleExpSpeed = 0.1f;
    private const float _BigExpSpeed = 0.15f;
    private const float _SacredExpSpeed = 0.2f;

    /// <summary>
    /// 正在吃的药的index
    /// </summary>
    private int _PressItemIndex = -1;

    /// <summary>
    /// 当前主角还是佣兵
    /// </summary>
    private HeroType _heroType;

    /// <summary>
    /// 佣兵列表过滤类型（同背包）
    /// 0：全部；1：守护者；2：治疗者；3：魔法师；4：物攻
    /// </summary>
    private int m_retunueFilterType;

    /// <summary>
    /// 是否按住的是英雄图标
    /// </summary>
    private HeroHeadIcon _PressedIcon = null;

    private bool _IsPress = false; //按下状态中
    private bool _LevelMax = false;
    /// <summary>
    /// _CurrentExp is the animated bar value and _FinalExp the target after all units eaten so far.
    /// Both count within _CurrentLevel and drop by _LevelUpExp at each level rolled over.
    /// </summary>
    private float _CurrentExp = 0; //英雄当前经验
    private float _FinalExp = 0; //吸收完药水后的经验
    private int _LevelUpExp = 0;
    private int _CurrentLevel = 0;
    private int _EatNum = 0; //压得药水的数量
    private int _ItemNum = 0; //药水数量
    private int _ItemExp = 0; //药水经验值
    private float _SumTime = 0; //连续记时时间
    private int _ItemId;

    #endregion

    #region FUNCTION

    #region SYSTEM

    void OnEnable()
    {
        PlayerData.DelegateUpdatePower += OnHeroPower;
    }

    void OnDisable()
    {
        PlayerData.DelegateUpdatePower -= OnHeroPower;
    }

    /// <summary>
    /// Each frame has two phases. While the icon is pressed, _SumTime accumulates and one more unit
    /// is eaten every _EatSpeed seconds. Then, pressed or not, _CurrentExp moves toward _FinalExp,
    /// so the bar finishes after release.
    /// </summary>
    void Update()
    {
        if (_LevelMax)
        {
            return;
        }
        // Feeding stops once the hero's level would exceed the player's level.
        if (_CurrentLevel > PlayerData.Instance.Level)
        {
            return;
        }
        if (_IsPress)
        {
            // No more units can be eaten in one press than the stack held.
            if (_EatNum >= _ItemNum)
            {
                return;
            }
            // When the bar has filled the current level, eating waits if there is no next level
            // row or the hero is already at the player's level, since more exp could not be used.
            if (_CurrentExp >= _LevelUpExp)
            {
                LevelupExp levelExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(_CurrentLevel + 1);
                if (levelExp == null)
                {
                    return;
                }
                if (_CurrentLevel + 1 == PlayerData.Instance.Level + 1)
                {
                    return;
                }
            }
            _SumTime += Time.deltaTime;
            if (_SumTime >= _EatSpeed)
            {
                // Subtracting keeps the leftover time. For example, with a 0.1 s interval a 0.25 s
                // hold eats two units and carries 0.05 s into the next frame.
                _SumTime -= _EatSpeed;
                _FinalExp += _ItemExp;
                _EatNum += 1;
                _PressedIcon.SetExpEffectEx(true);
                _PressedIcon.SetExpNumEx(_EatNum);
                // A tip with the item's name is shown once the last unit of the stack is eaten.
                if (_EatNum == _ItemNum)
                {
                    CItem item = PlayerData.Instance.GetItemFromIndex(_PressItemIndex);
                    if (item == null)
                    {
                        return;
                    }
                    SceneCommon.Instance.ShowTips(item.Name + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BagEatExpWater1"), true);
                }
            }
        }
        if (_CurrentExp < _FinalExp)
        {
            // The bar rises by _ItemExp every _EatSpeed seconds, matching the eating rate. For
            // example, 100 exp per 0.1 s climbs 1000 exp per second, and the value is clamped at
            // _FinalExp.
            _CurrentExp += _ItemExp * Time.deltaTime / _EatSpeed;
            if (_CurrentExp >= _FinalExp)
            {
                _CurrentExp = _FinalExp;
                _PressedIcon.SetExpEffectEx(false);
            }
            LevelUp();
            if (null != _PressedIcon)
            {
                // The fill is the fraction of the current level's requirement, computed after
                // LevelUp so it restarts from the carried-over exp.
                _PressedIcon.EXPFillAmount = _CurrentExp / _LevelUpExp;
            }
        }
    }

    /// <summary>
    /// Each pass moves up one level: the requirement is subtracted from both the shown and the
    /// target exp, and the next level's requirement is loaded. For example, 1200 exp against 1000
    /// needed becomes the next level with 200 exp. The loop stops with a tip when no next level row
    /// exists or the hero would pass the player's level.
    /// </summary>
    private void LevelUp()
    {
        while (_CurrentExp >= _LevelUpExp)
        {
            LevelupExp levelExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(_CurrentLevel + 1);
            if (levelExp == null || _CurrentLevel + 1 == PlayerData.Instance.Level + 1)
            {
                _PressedIcon.SetExpEffectEx(false);
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BagEatExpWater2"), true);
                break;
            }
            _CurrentLevel += 1;
            _CurrentExp -= this._LevelUpExp;
            _FinalExp -= this._LevelUpExp;
            // Icons with a non-negative index use the retinue requirement and negative ones the
            // master requirement, the same rule used in OnItemInit and OnPressIcon.
            _LevelUpExp = _PressedIcon.Index >= 0 ? levelExp.RetinueExp : levelExp.MasterExp;
            _PressedIcon.SetlevleUp();
            _PressedIcon.SetLevelValue(_CurrentLevel.ToString());
        }
    }

    /// <summary>
    /// 神药道具的index
    /// </summary>
    /// <param name="ItemIndex"></param>
    public void Init(int ItemIndex)
    {
        CItem item = PlayerData.Instance.GetItemFromIndex(ItemIndex);
        if (item == null)
        {
            return;
        }
        // These values are read when an icon is pressed. An index with no item returns early and
        // leaves the previous values in place.
        _PressItemIndex = ItemIndex;
        _ItemId = (int)item.ItemID;
        _ItemNum = (int)item.ItemNum;
        _ItemExp = item.SpecialValue;
        // Only these four ids change the interval, from 0.01 s for id 15 up to 0.2 s for id 18.
        if (this._ItemId == 15)
        {
            _EatSpeed = _SmallExpSpeed;
        }
        if (this._ItemId == 16)
        {
            _EatSpeed = _MiddleExpSpeed;
        }
        if (this._ItemId == 17)
        {
            _EatSpeed = _BigExpSpeed;
        }
        if (this._ItemId == 18)
        {
            _EatSpeed = _SacredExpSpeed;
        }
        m_TextureChangeJob.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("bjt"));
    }

    public void OnHeroTypeToggleChange(bool value, int index)
    {
        if (!value)
        {
            return;
        }

        // Index 1 shows the master grid, and index 2 shows the retinue grid with no job filter;
        // other indexes change nothing.
        if (index == 1)
        {
            _MasterGo.SetActiveEx(true);
            _RetinueGo.SetActiveEx(false);
            _heroType = HeroType.Master;
            InitMaster();
        }
        else if (index == 2)
        {
            _MasterGo.SetActiveEx(false);
            _RetinueGo.SetActiveEx(true);
            _heroType = HeroType.Retinue;
            InitRetinue();
        }
    }

    public void OnRetinueTypeToggleChange(UIToggle toggle, int index = 0)
    {
        if (null == toggle)
        {
            return;
        }
        if (!toggle.value)
        {
            return;
        }

        InitRetinue(index);
    }

    private void InitMaster()
    {
        var heroList = new System.Collections.Generic.List<int>();
        // Only masters flagged IsBaseJob are listed, by their MasterList key.
        foreach (var kp in PlayerData.Instance.MasterList)
        {
            if (kp.Value.IsBaseJob)
            {
                heroList.Add(kp.Key);
            }
        }

        m_GridMaster.Init(heroList, OnItemInit);
    }

    private void InitRetinue(int index = 0)
    {
        m_retunueFilterType = index;
        RefeshRetinueFilterIcons();
    }

    /// <summary>
    /// Builds the retinue grid: heroes are filtered by the job location matching
    /// m_retunueFilterType, sorted, and their indexes passed to the grid.
    /// </summary>
    private void RefeshRetinueFilterIcons()
    {
        System.Collections.Generic.List<CHero> heroList = new System.Collections.Generic.List<CHero>();
        foreach (var kp in PlayerData.Instance.RetinueList)
        {
            heroList.Add(kp.Value);
        }

        System.Collections.Generic.List<CHero> dataList = new System.Collections.Generic.List<CHero>();
        foreach (CHero item in heroList)
        {
            if (item == null)
            {
            }
            else
            {
                // A hero whose profession has no Job row ends the method before the grid is
                // filled, so the previous grid contents stay.
                Job hj = CsharpSingleton<DataLoad>.Instance.GetJob((int)item.Profession);
                if (hj == null)
                {
                    return;
                }

                if (m_retunueFilterType == 0)
                {
                    dataList.Add(item);
                }
                else if (m_retunueFilterType == 1 && hj.JobLoaction == JobLocationType.Defend)
                {
                    dataList.Add(item);
                }
                else if (m_retunueFilterType == 2 && hj.JobLoaction == JobLocationType.Cure)
                {
                    dataList.Add(item);
                }
                else if (m_retunueFilterType == 3 && hj.JobLoaction == JobLocationType.Magic)
                {
                    dataList.Add(item);
                }
                else if (m_retunueFilterType == 4 && hj.JobLoaction == JobLocationType.Physical)
                {
                    dataList.Add(item);
                }
            }
        }

        // Sorts descending by a score: power, plus 1,000,000 when the hero is on an array, then
        // times ten when its index is negative. For example, power 5000 on an array scores
        // 1,005,000 and sorts ahead of power 8000 off any array.
        dataList.Sort((a, b) =>
        {
            int pa = (int)a.Power;

            if (PlayerData.Instance.IsOnArray((int)a.Index))
            {
                pa += 1000000;
            }

            if ((int)a.Index < 0)
            {
                pa *= 10;
            }

            int pb = (int)b.Power;

            if (PlayerData.Instance.IsOnArray((int)b.Index))
            {
                pb += 1000000;
            }

            if ((int)b.Index < 0)
            {
                pb *= 10;
            }

            return pb - pa;
        });

        System.Collections.Generic.List<int> indexes = new System.Collections.Generic.List<int>();
        foreach (CHero item in dataList)
        {
            indexes.Add((int)item.Index);
        }

        m_GridRetinue.Init(indexes, OnItemInit);
    }

    private void OnItemInit(HeroHeadIcon icon, int data)
    {
        // data is the hero index held by the grid. The exp fraction uses the retinue or master
        // requirement for the hero's current level, so 300 of 1200 gives 0.25.
        CHero pHero = PlayerData.Instance.GetRoleAttribute(data, 0);
        if (pHero == null)
        {
            return;
        }

        LevelupExp levelExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp((int)pHero.Level);
        if (levelExp == null)
        {
            return;
        }

        float exp = (int)pHero.Index >= 0 ? (float)pHero.Exp / levelExp.RetinueExp : (float)pHero.Exp / levelExp.MasterExp;
        icon.Init(pHero.Star, (int)pHero.Level, (int)pHero.Power, pHero.Head, pHero.JobLoaction, (int)pHero.Index, exp);
        // Only positive indexes get the alternate exp and level position.
        if (data > 0)
        {
            icon.SetExpLevelPos();
        }
        icon.SetActiveEx(true);
        icon.OnDelegatePress = OnPressIcon;
        icon.ActiveEXPBarEx(true);
    }

    private void OnPressIcon(bool Press, HeroHeadIcon Icon)
    {
        // A press starts a session: the level requirement is loaded, the hero is checked for a
        // cap, a tip warns if no items are left, and the counters are reset from the hero's stored
        // exp and level.
        if (Press)
        {
            CHero pHero = PlayerData.Instance.GetRoleAttribute(Icon.Index, 0);
            if (pHero == null)
            {
                return;
            }
            LevelupExp levelExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp((int)pHero.Level);
            if (levelExp == null)
            {
                return;
            }
            this._LevelUpExp = (int)pHero.Index >= 0 ? levelExp.RetinueExp : levelExp.MasterExp;
            // A hero is capped when at or above the player's level with a full level of exp
            // already. Update then does nothing and release sends nothing, and the tip differs
            // when the player is at the last configured level.
            this._LevelMax = (int)pHero.Level >= PlayerData.Instance.Level && (int)pHero.Exp >= _LevelUpExp;
            if (_LevelMax)
            {
                if (PlayerData.Instance.Level == CsharpSingleton<DataLoad>.Instance.GetLevelCount())
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BagEatExpWater3"), true);
                }
                else
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BagEatExpWater4"), true);
                }
            }
            // With no units left the press still starts, but Update eats nothing, since _EatNum
            // cannot pass _ItemNum.
            if (_ItemNum <= 0)
            {
                ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(_ItemId);
                if (itemData == null)
                {
                    return;
                }
                SceneCommon.Instance.ShowTips(itemData.Name + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BagEatExpWater1"), true);
            }
            //把按下这个人、_isPress传给个人游戏物件或单元
            this._PressedIcon = Icon;
            this._IsPress = true;
            _CurrentExp = (int)pHero.Exp;
            _FinalExp = (int)pHero.Exp;
            _CurrentLevel = (int)pHero.Level;
            _EatNum = 0;
            _SumTime = 0;
        }
        else
        {
            //未达到等级限制且道具大于0 且 喂食数量大于0
            if (!_LevelMax && null != _PressedIcon && _ItemNum >= _EatNum)
            {
                // A tap released before the first interval still eats one unit, provided one is
                // held.
                if (_EatNum == 0 && _ItemNum > 0)
                {
                    _EatNum = 1;
                    _FinalExp += _ItemExp;
                    _PressedIcon.SetExpEffectEx(true);
                }
                // The local stack count is reduced by what was sent, so the next press is limited
                // to what remains. One request carries the whole press and is flagged when the
                // icon index is negative.
                _ItemNum -= _EatNum;
                if(_EatNum > 0)
                {
                    NetMsg.Instance.SendItemUse(_PressItemIndex, _EatNum, HeroServerIndex(), _PressedIcon.Index < 0);
                }
            }
            _EatNum = 0;
            _IsPress = false;
        }
    }

    private int HeroServerIndex()
    {
        // Masters, with negative icon indexes, are sent by their ServerIndex, or 0 when the hero
        // is missing; retinues use the icon index directly.
        if (_PressedIcon.Index < 0)
        {
            CHero pHero = PlayerData.Instance.GetRoleAttribute(_PressedIcon.Index, 0);
            if (pHero == null)
            {
                return 0;
            }
            return pHero.ServerIndex;
        }
        else
        {
            return _PressedIcon.Index;
        }
    }

    /// <summary>
    /// 根据英雄属性刷新战斗力
    /// </summary>
    /// <param name="heroIndex"></param>
    private void OnHeroPower(int heroIndex)
    {
        CHero h = PlayerData.Instance.GetRoleAttribute(heroIndex, 0);
        if (h == null)
        {
            return;
        }

        HeroHeadIcon item = null;
        // Power updates refresh the icon in the grid matching _heroType, and HeroType.None looks
        // in the master grid. Heroes absent from that grid are skipped.
        if (_heroType == HeroType.Retinue)
        {
            item = m_GridRetinue.GetItem(heroIndex);
        }
        else
        {
            item = m_GridMaster.GetItem(heroIndex);
        }

        if (null == item)
        {
            return;
        }

        item.SetPowerValue((int)h.Power);
    }

    #endregion

    #region EVENT HANDLER

    public void OnBtnClose()
    {
        // Hiding this panel and notifying the bag restores the bag content and reloads its
        // description.
        this.SetActiveEx(false);
        _Bag.OnEatExpWaterBack();
    }

    #endregion

    #endregion
}
