/*
 * Shows where an item can be obtained, for the player's camp: either a row of clickable stage
 * entries built from the item's camp-specific drop-path list, or a plain description label when
 * that list is empty. Init chooses between the two, and InitItemPathIcon fills the pre-assigned
 * icon pool and routes each icon's click to OnObtainPathClick. OnObtainPathClick checks the level
 * and unlock rules before opening the stage UI. OnBtnReturn hides the panel and then notifies
 * OnDelegateExite.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

///获取途径
///
public class ItemObtainPath : MonoBehaviour 
{
    [SerializeField]
    private UILabel _LabelObtainPath;               ///获取途径
    
    [SerializeField]
    private UnityEngine.Transform _IconParent;

    [SerializeField]
    private List<ItemPathIcon> _itemPathIcons = new List<ItemPathIcon>();

    [SerializeField]
    private UIScrollView m_ScrollView;

    [SerializeField]
    private UIButton _buttonReturn = null;

    public delegate void voidHandler();
    /// <summary>
    /// Called by OnBtnReturn after the panel has been hidden; when it is null, nothing is notified.
    /// </summary>
    public voidHandler OnDelegateExite;
    /// <summary>
    /// Returns without changes if the item data is missing. Only the LM and BL camps are handled,
    /// so for any other camp the panel keeps whatever it showed before. In each handled branch,
    /// exactly one of the icon parent and the description label ends up active.
    /// </summary>
    public void Init(int itemID)
    {
        var itemdata = CsharpSingleton<DataLoad>.Instance.GetItemData(itemID);
        if (itemdata == null)
            return;

        if (PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            bool hasReLoLaZhuJue = !ListHelper.IsNullOrEmpty(itemdata.ListLMDropPath);
            if (hasReLoLaZhuJue)
            {
                InitItemPathIcon(itemdata.ListLMDropPath);
            }
            else 
            {
                // Reached only when the camp's drop-path list is null or empty.
                NGUIExtensions.SetTextEx(_LabelObtainPath, itemdata.ObtainDes.Trim());
            }

            MTExtensions.SetActiveEx(_IconParent, hasReLoLaZhuJue);
            MTExtensions.SetActiveEx(_LabelObtainPath, !hasReLoLaZhuJue);
        } 
        else if (PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_BL) 
        {
            bool hasSuDaQiLa =  !ListHelper.IsNullOrEmpty(itemdata.ListBLDropPath);
            if (hasSuDaQiLa)
            {
                InitItemPathIcon(itemdata.ListBLDropPath);
            }
            else 
            {
                NGUIExtensions.SetTextEx(_LabelObtainPath, itemdata.ObtainDes.Trim());
            }

            MTExtensions.SetActiveEx(_IconParent, hasSuDaQiLa);
            MTExtensions.SetActiveEx(_LabelObtainPath, !hasSuDaQiLa);
        }
    }

    private void InitItemPathIcon(List<int> _listData) 
    {
        if (ListHelper.IsNullOrEmpty(_listData))
            return;

        // Every pooled icon is hidden and unsubscribed first, so icons left over from a previous
        // item with a longer list do not stay visible.
        for (int i =0; i < _itemPathIcons.Count; i++) 
        {
            MTExtensions.SetActiveEx(_itemPathIcons[i], false);
            _itemPathIcons[i].DelegateClick -= OnObtainPathClick;
        }

        for (int i = 0; i < _listData.Count; i++)
        {
            // With 3 pooled icons and a 5-entry list, entries 3 and 4 are skipped.
            if (i >= _itemPathIcons.Count) continue;

            _itemPathIcons[i].Init(_listData[i]);
            // Plain assignment replaces any other handler on the icon, not just this one.
            _itemPathIcons[i].DelegateClick = OnObtainPathClick;
            MTExtensions.SetActiveEx(_itemPathIcons[i], true);
        }

        // Resets the scroll position to the start, so a newly shown list does not keep the
        // previous item's offset.
        SetScrow(Vector2.zero, false);
    }

    private void SetScrow(Vector2 pos, bool updateScrowbars) 
    {
        if (null == m_ScrollView) return;
        m_ScrollView.SetDragAmount(pos.x, pos.y, updateScrowbars);
    }

    /// <summary>
    /// 返回
    /// </summary>
    public void OnBtnReturn()
    {
        MTExtensions.SetActiveEx(this, false);

        if (null != OnDelegateExite)
        {
            OnDelegateExite();
        }

    }

    /// <summary>
    /// 点击进入副本
    /// </summary>
    public void OnObtainPathClick(int ectypeId)
    {
        // Ends the "Manual"/"Level1" guide on every click, even when the checks below reject
        // entry.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Manual", "Level1");/// 结束手动引导

        var ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (ectype == null)
            return;

        if (PlayerData.Instance.Level < ectype.LevelLimit)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemObtainPath1"), true, TipsType.None);//"你的等级不满足条件，不能进入"
            return;
        }

        if (ectype.ectypeType == EctypeType.Hard)
        {
            // A hard stage without stars may be entered only if it is the latest elite stage and
            // the stage 10000 ids lower has stars. For example, 20005 requires stars on 10005.
            if (PlayerData.Instance.GetLevelStars(ectype.ectypeId) == 0)
            {
                var preId = ectypeId - 10000;
                if (!(PlayerData.Instance.GetLastEliteLevel(false) == ectypeId && PlayerData.Instance.GetLevelStars(preId) != 0))
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemObtainPath2"), true, TipsType.None);//"不能进入"
                    return;
                }
            }
        }
        else if (ectype.ectypeType == EctypeType.Normal)
        {
            // A normal stage without stars may be entered only if it is the latest normal stage.
            if (PlayerData.Instance.GetLevelStars(ectype.ectypeId) == 0
                && PlayerData.Instance.GetLastNormalLevel(false) != ectypeId)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemObtainPath2"), true, TipsType.None);//"不能进入"
                return;
            }
        }

        // The stage UI receives the stage's current star count and is told it was opened from the
        // item index.
        EctypeParam Param = new EctypeParam
        {
            EctypeID = ectypeId,
            Star = PlayerData.Instance.GetLevelStars(ectypeId),
            _Comefrom = EctypeParam.enumComeFrom.ItemIndex
        };


        SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, Param);
        
    }

    /// <summary>
    /// Lets the caller hide the return button, for example when the panel is embedded elsewhere.
    /// </summary>
    public void SetActiveReturn(bool value) 
    {
        MTExtensions.SetActiveEx(_buttonReturn, value);
    }
}
