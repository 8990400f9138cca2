/*
 * Shows the player's items in a looping grid, filtered by five category tabs, and carries out
 * actions on the selected item. OnEnable subscribes to item and equipment events and fills the
 * grid from the current filter. Each change event then inserts, refreshes or removes grid entries
 * by item index and recounts. ContainerTypeAll holds the active filter and is replaced by the tab
 * handler. m_ItemIndex holds the selected item: the click handler sets it, and the use, fast-use
 * and fuse handlers read it. Using an experience item hides the bag content and opens
 * UI_BagEatExpWater, which calls OnEatExpWaterBack to restore it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 背包物品列表
/// </summary>
[Serializable]
public class BagGrid : UI_LoopGrid<ItemIcon, int>
{
}

/// <summary>
/// 道具界面
/// </summary>
public class UI_Bag : UIForm
{
    #region UNITY EDITOR VARS

    [SerializeField]
    private BagGrid _Grid = null;
    [SerializeField]
    private UILabel m_LabelNum = null;
    [SerializeField]
    private UI_ItemDesc m_UIDesc = null;
    [SerializeField]
    private UI_Compose m_UICompose = null;
    [SerializeField]
    private UIToggle _ContainerTypeToggle1 = null;
    [SerializeField]
    private UIToggle _ContainerTypeToggle2 = null;
    [SerializeField]
    private UIToggle _ContainerTypeToggle3 = null;
    [SerializeField]
    private UIToggle _ContainerTypeToggle4 = null;
    [SerializeField]
    private UIToggle _ContainerTypeToggle5 = null;
    [SerializeField]
    private UI_BagEatExpWater _EatExpWater = null;
    [SerializeField]
    private GameObject _BagContentGo = null;

    #endregion

    #region VARS

    /// <summary>
    /// Category arrays chosen by tabs 1 to 5 in OnToggleChange. UpdateNum also uses ContainerType1,
    /// so the count covers every item whatever tab is shown.
    /// </summary>
    private ItemType[] ContainerType1 = 
    {
        ItemType.All
    };

    private ItemType[] ContainerType2 = 
    {
        ItemType.Equip
    };

    private ItemType[] ContainerType3 =
    {
        ItemType.Other,
        ItemType.Food,
        ItemType.Exp,
        ItemType.BoxTreasure,
        ItemType.ActionItem,
        ItemType.Diamond10Gacha,
        ItemType.COCActionPackage,
        ItemType.ProduceActionPackage,
        ItemType.Diamond1Gacha,
        ItemType.ChangeName,
        ItemType.JewelWash
    };

    private ItemType[] ContainerType4 =
    {
        ItemType.HeroFragment,
        ItemType.GodHeroFragment
    };

    private ItemType[] ContainerType5 =
    {
        ItemType.Fragment
    };

    /// <summary>
    /// Active filter, starting as All and replaced by reference with one of the arrays above when a
    /// tab is picked. OnGainBag and the grid rebuilds in OnEnable and OnToggleChange read it.
    /// </summary>
    private ItemType[] ContainerTypeAll =
    {
        ItemType.All
    };

    /// <summary>
    /// 当前显示物品的下标
    /// </summary>
    private int m_ItemIndex = 0;

#endregion

    #region FUNCTION

#region SYSTEM

    /// <summary>
    /// The subscriptions made here are removed one for one in OnDisable, so the panel only reacts
    /// to item changes while enabled. The grid is rebuilt from the current filter each time the
    /// panel is enabled.
    /// </summary>
    private void OnEnable()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Bag");

        PlayerData.DelegateItemGain += OnGainBag;
        PlayerData.DelegateItemUpdate += OnUpdateBag;
        PlayerData.DelegateItemLost += OnLostBag;
        PlayerData.DelegateEquipPutOn += OnEquipPutOn;
        PlayerData.DelegateEquipTakeOff += OnEquipTakeOff;

        MessageDispatcher.msgUserOperateItemRes += OnMsgItemOperate;

        Init(new List<int>(PlayerData.Instance.GetItemListFromType(ContainerTypeAll).Keys));

        UpdateNum();
    }

    private void OnDisable()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Bag");

        PlayerData.DelegateItemGain -= OnGainBag;
        PlayerData.DelegateItemUpdate -= OnUpdateBag;
        PlayerData.DelegateItemLost -= OnLostBag;
        PlayerData.DelegateEquipPutOn -= OnEquipPutOn;
        PlayerData.DelegateEquipTakeOff -= OnEquipTakeOff;

        MessageDispatcher.msgUserOperateItemRes -= OnMsgItemOperate;
    }

    /// <summary>
    /// exData is expected to be a boxed int from 1 to 5 naming the tab to select; null or any other
    /// number leaves the tabs as they are.
    /// </summary>
    public override void OnShowForm(object exData)
    {
        if (exData != null)
        {
            int ExData = (int)exData;
            switch (ExData)
            {
                case 1:
                    _ContainerTypeToggle1.Set(true);
                    break;
                case 2:
                    _ContainerTypeToggle2.Set(true);
                    break;
                case 3:
                    _ContainerTypeToggle3.Set(true);
                    break;
                case 4:
                    _ContainerTypeToggle4.Set(true);
                    break;
                case 5:
                    _ContainerTypeToggle5.Set(true);
                    break;
            }
        }
    }

#endregion

#region PLAYDATA

    /// <summary>
    /// 获得物品
    /// </summary>
    /// <param name="item"></param>
    private void OnGainBag(CItem item)
    {
        if (item == null)
        {
            return;
        }

        // The item goes to the front of the grid when its kind is in the active filter or the
        // filter contains All. For example, on the equipment tab a gained fragment is not
        // inserted, but the count is still updated.
        if (Array.Exists(ContainerTypeAll, (type) =>
        {
            return (type == item.Kind);
        })
        || Array.Exists(ContainerTypeAll, (type) =>
        {
            return (type == ItemType.All);
        }))
        {
            _Grid.InsertItem(0, (int)item.Index);
        }

        UpdateNum();
    }

    /// <summary>
    /// 更新物品
    /// </summary>
    /// <param name="item"></param>
    private void OnUpdateBag(CItem item)
    {
        if (item == null)
        {
            return;
        }

        // Only an icon already in the grid for that index is refreshed; items outside the current
        // view are ignored.
        ItemIcon icon = _Grid.GetItem((int)item.Index);
        if (null != icon)
        {
            icon.Init(item);
        }
    }

    private void OnLostBag(int Index)
    {
        _Grid.RemoveItem(Index);

        UpdateNum();
    }

    /// <summary>
    /// 穿装备
    /// </summary>
    private void OnEquipPutOn(int arrayIndex, int arrayPos, clientmsg.enumPartsType part, int itemIndex)
    {
        // An equipped item leaves the grid. If it was the selected item, its description panel is
        // hidden, since the shown item is no longer listed.
        if (_Grid.dataList.Contains(itemIndex))
        {
            _Grid.RemoveItem(itemIndex);

            if (itemIndex == m_ItemIndex)
            {
                m_UIDesc.SetParentActiveEx(false);
            }
        }
    }

    /// <summary>
    /// 卸装备
    /// </summary>
    private void OnEquipTakeOff(int arrayIndex, int arrayPos, clientmsg.enumPartsType part, int itemIndex)
    {
        // 只要没被穿就显示
        if (!PlayerData.Instance.IsPutOnArray(itemIndex))
        {
            // The taken-off item returns at the front of the grid only if it is not still worn in
            // an array.
            _Grid.InsertItem(0, itemIndex);
        }
    }

#endregion

#region EVENT HANDLER

    /// <summary>
    /// Acts on the selected item's kind. Equipment and amulets open the formation screen and close
    /// the bag. Fragments or composable items open the compose panel, and experience items open the
    /// feeding panel. Boxes and packages send a use of one unit, rename items open the rename
    /// dialog, and jewel-wash items need the master to reach a configured level. Kinds that match
    /// no branch do nothing.
    /// </summary>
    public void OnUseClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Bag", "Use");

        CItem item = PlayerData.Instance.GetItemFromIndex(m_ItemIndex);
        if (item == null)
        {
            return;
        }

        if (item.Kind == ItemType.Equip
            || item.Kind == ItemType.Amulet)
        {
            SceneCommon.Instance.OpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, 0));
            CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
        }   
        else if (item.Kind == ItemType.HeroFragment || item.ComposeTarget != 0)
        {
            // Any item with a non-zero ComposeTarget lands here, ahead of the experience and box
            // branches. Composing is refused while the retinue list is full.
            if (CsharpSingleton<UICommom>.Instance.IsRetinuFull())
            {
                return;
            }
        
            m_UIDesc.SetParentActiveEx(false);
            m_UICompose.Open();
            m_UICompose.InitComp(m_ItemIndex);
        }
        else if (item.Kind == ItemType.Exp)
        {
            _BagContentGo.SetActiveEx(false);
            _EatExpWater.Init(m_ItemIndex);
            _EatExpWater.SetActiveEx(true);
        }
        else if (item.Kind == ItemType.BoxTreasure
            || item.Kind == ItemType.ActionItem
            || item.Kind == ItemType.ProduceActionPackage
            || item.Kind == ItemType.COCActionPackage)
        {
            // Opening a box needs free bag space, so a full bag stops the request before it is
            // sent.
            if (CsharpSingleton<UICommom>.Instance.IsBagFull())
            {
                return;
            }
            NetMsg.Instance.SendItemUse(m_ItemIndex, 1);
        }
        else if (item.Kind == ItemType.ChangeName)
        {
            SceneCommon.Instance.OpenChangePlayerName();
        }
        else if (item.Kind == ItemType.JewelWash)
        {
            // Jewel washing compares the master's level with the JewelLevel config value. For
            // example, level 19 against 20 shows a tip and stays in the bag, while level 20 opens
            // the formation screen with 4 as its second argument.
            if ((int)PlayerData.Instance.GetMasterEctype().Level < CsharpSingleton<DataLoad>.Instance.enumValue("JewelLevel"))
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Bag1"), true);
                return;
            }
            SceneCommon.Instance.OpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, 4));
            CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
        }
    }

    /// <summary>
    /// 道具使用2次点击
    /// </summary>
    private void OnUseFast()
    {
        // Second-click use. Experience items open the feeding panel as in OnUseClick. Boxes and
        // packages send the whole stack count in one request, so a stack of 12 sends one use of
        // 12. Other kinds do nothing.
        CItem item = PlayerData.Instance.GetItemFromIndex(m_ItemIndex);
        if (item == null)
        {
            return;
        }
        if (item.Kind == ItemType.Exp)
        {
            _BagContentGo.SetActiveEx(false);
            _EatExpWater.Init(m_ItemIndex);
            _EatExpWater.SetActiveEx(true);
        }
        else if (item.Kind == ItemType.BoxTreasure
            || item.Kind == ItemType.ActionItem
            || item.Kind == ItemType.ProduceActionPackage
            || item.Kind == ItemType.COCActionPackage)
        {
            if (CsharpSingleton<UICommom>.Instance.IsBagFull())
            {
                return;
            }
            NetMsg.Instance.SendItemUse(m_ItemIndex, (int)item.ItemNum);
        }
    }

    /// <summary>
    /// 进入珠宝擦洗界面
    /// </summary>
    private void OnJewelFuse(int itemid)
    {
        // Checks run in order: the master exists, the jewel and the master's job have config rows,
        // the master's level reaches LevelNeed, and the job's star reaches StarNeed. The first
        // failed check returns, and the last two show a tip with the required value. Only when all
        // checks pass does the formation screen open with the jewel id and the bag close.
        CHero masterEctype = PlayerData.Instance.GetMasterEctype();
        if (masterEctype == null)
        {
            return;
        }
        Jewel jewel = CsharpSingleton<DataLoad>.Instance.GetJewelData(itemid);
        if (jewel == null)
        {
            return;
        }
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)masterEctype.Profession);
        if (job == null)
        {
            return;
        }
        if (jewel.LevelNeed > (int)masterEctype.Level)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_JewelStrengthAndlevelUp23").
                FormatEx(jewel.LevelNeed), true);
            return;
        }
        if (jewel.StarNeed > job.Star)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("JewelIcon1").
                FormatEx(jewel.StarNeed), true);
            return;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, 4, itemid));
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    public void OnCloseClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Bag", "Close");

        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    public void OnToggleChange(UIToggle toggle, int index = 0)
    {
        if (null == toggle)
        {
            return;
        }
        // Events for a tab being turned off are ignored, so the grid is rebuilt only for the newly
        // selected tab.
        if (!toggle.value)
        {
            return;
        }

        // An index outside 1 to 5 keeps the current filter, but the grid is still rebuilt from it.
        if (index == 1)
        {
            ContainerTypeAll = ContainerType1;
        }
        else if (index == 2)
        {
            ContainerTypeAll = ContainerType2;
        }
        else if (index == 3)
        {
            ContainerTypeAll = ContainerType3;
        }
        else if (index == 4)
        {
            ContainerTypeAll = ContainerType4;
        }
        else if (index == 5)
        {
            ContainerTypeAll = ContainerType5;
        }

        Init(new List<int>(PlayerData.Instance.GetItemListFromType(ContainerTypeAll).Keys));
    }

    private void OnMsgItemOperate(clientmsg.msgUserOperateItemRes msg)
    {
        if (msg == null)
        {
            return;
        }

        // After the server reports a use, the description is reloaded for the used item so it
        // reflects the item's state after use.
        if (msg.type == clientmsg.ItemUseType.ItemUseType_USE)
        {
            m_UIDesc.Init((int)msg.item_index);
        }
    }

    /// <summary>
    /// Called by the feeding panel when it closes. It restores the bag content hidden when that
    /// panel opened and reloads the description of the selected item, whose stack may have changed.
    /// </summary>
    public void OnEatExpWaterBack()
    {
        _BagContentGo.SetActiveEx(true);
        m_UIDesc.Init(m_ItemIndex);
    }
#endregion

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init(List<int> itemList)
    {
        if (null == itemList)
        {
            return;
        }

        // The list is sorted in place before it is handed to the grid, which uses
        // OnItemInitCallback to fill its cells.
        ItemHelper.SortItemBag(ref itemList, -1);

        _Grid.Init(itemList, OnItemInitCallback);
    }

    /// <summary>
    /// 刷新背包里物品的UI
    /// </summary>
    private void OnItemInitCallback(ItemIcon item, int data)
    {
        // Cells are filled from live player data by item index; an index no longer held leaves the
        // cell as it was.
        CItem itemTemp = PlayerData.Instance.GetItemFromIndex(data);
        if (itemTemp == null)
        {
            return;
        }

        item.SetActiveEx(true);
        item.Init(itemTemp);
        item.ToolTipSwitch = false;
        item.SetComposed(true);
        item.DelegateClick = OnItemClick;
        // Focus is recomputed on every fill, so a reused cell is highlighted only if its item is
        // the current selection.
        item.SetForcus(m_ItemIndex == data);
    }

    /// <summary>
    /// 物品的button代理
    /// </summary>
    /// <param name="icon"></param>
    private void OnItemClick(ItemIcon icon)
    {
        if (null == icon)
        {
            return;
        }

        // iconIndex is the grid key of the clicked cell, and keys 0 to 3 each end one bag guide
        // step. It stays 0 when the icon is not found in itemList.
        int iconIndex = 0;
        foreach (var kp in _Grid.itemList)
        {
            if(kp.Value == icon)
            {
                iconIndex = kp.Key;
                break;
            }
        }
        if (iconIndex == 0)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Bag", "Item1");
        }
        if (iconIndex == 1)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Bag", "Item2");
        }
        if (iconIndex == 2)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Bag", "Item3");
        }
        if (iconIndex == 3)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Bag", "Item4");
        }

        // Focus is set by comparing item indexes, so every cell showing the clicked item is
        // highlighted and all others are cleared.
        foreach (var kp in _Grid.itemList)
        {
            if(kp.Value.Index == icon.Index)
            {
                kp.Value.SetForcus(true);
            }
            else
            {
                kp.Value.SetForcus(false);
            }
        }

        CItem item = PlayerData.Instance.GetItemFromIndex(icon.Index);
        if (item == null)
        {
            return;
        }

        // The selection changes only when the item still exists in player data, so the use
        // handlers read an index that was held at click time.
        m_ItemIndex = icon.Index;
        // Compose data is prepared when the item has a compose count, but the compose panel stays
        // hidden until the use action opens it.
        if (item.ComposeNum > 0)
        {
            m_UICompose.InitComp(icon.Index);
        }

        m_UICompose.SetActiveEx(false);

        m_UIDesc.Init(icon.Index);
        // The description's buttons are rebound on every click so they act on the newly stored
        // m_ItemIndex.
        m_UIDesc.OnDelegateUse = OnUseClick;
        m_UIDesc.OnDelegateUseFast = OnUseFast;
        m_UIDesc.OnDelegateFuse = OnJewelFuse;
        m_UIDesc.transform.parent.SetActiveEx(true);
    }

    /// <summary>
    /// 更新数量信息
    /// </summary>
    private void UpdateNum()
    {
        // The count covers all items through ContainerType1, not the active tab. A count below the
        // ItemLimit value gets the first colour tag; a count at or above it, for example 100 of
        // 100, is shown in the same colour as the limit.
        int num = PlayerData.Instance.GetItemListFromType(ContainerType1).Count;
        int albumsize = CsharpSingleton<DataLoad>.Instance.enumValue("ItemLimit");
        if (num < albumsize)
        {
            m_LabelNum.SetTextEx("[02fe6b]" + num + "[-][fe0003]/" + albumsize);
        }
        else
        {
            m_LabelNum.SetTextEx("[fe0003]" + num + "[-][fe0003]/" + albumsize);
        }
    }

#endregion
}
