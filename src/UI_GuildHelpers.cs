/*
 * Lets the player pick up to five guild helpers from a grid of heroes. Init keeps the caller's
 * list and fills the grid from the keys of GuildData.DicNestHelpers. OnItemInit shows each
 * helper's master hero and routes clicks to OnHeadClick. Clicks toggle ids in the working copy,
 * which confirm writes back into the caller's list; return closes without writing.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_GuildHelpers : MonoBehaviour
{
    [SerializeField]
    UI_HeroGrid playerGrid;
    //最终所选
    List<int> _selcetArray = new List<int>();
    //传入的列表
    List<int> _srcArray;

    //传入之前选定协助的
    public void Init(List<int> array)
    {
        // Copies the caller's list so toggling helpers here changes the list passed in only on confirm.
        _srcArray = array;
        _selcetArray = new List<int>(array);
        InitIcons();

    }
    /// <summary>
    /// 初始化 协助武将头像
    /// </summary>
    void InitIcons()
    {
        List<int> playerIndex = new List<int>(CsharpSingleton<GuildData>.Instance.DicNestHelpers.Keys);
        playerGrid.Init(playerIndex, OnItemInit);
    }


    /// <summary>
    /// 初始化  头像回调
    /// </summary>
    void OnItemInit(HeroHeadIcon icon, int data)
    {
        CPVPPlayer player = CsharpSingleton<GuildData>.Instance.GetHelperFromCharId(data);
        // Cells whose helper or master hero can't be found are left uninitialised and get no click
        // handler.
        if (player == null)
            return;
        CHero master = player.GetMasterEctype();
        if (master == null)
            return;
        icon.Init(master.Star, player.Level, player.Power, master.Head, master.JobLoaction, data);
        icon.DelegateClick = OnHeadClick;
        // Icons already in the working selection are shown selected when the grid is built.
        if (_selcetArray.Contains(icon.Index))
        {
            icon.Select(true);
        }
        else
        {
            icon.Select(false);
        }
    }
    public void OnConfirmBtnClick()
    {
        if (_srcArray != null)
        {
            // Clear then AddRange replaces the contents in place, so any code holding the list
            // passed to Init sees the new selection.
            _srcArray.Clear();
            _srcArray.AddRange(_selcetArray);
        }
        gameObject.SetActive(false);
    }
    //右上角返回按鈕
    public void OnBtnReturn()
    {
        gameObject.SetActive(false);
    }



    //头像点击
    public void OnHeadClick(HeroHeadIcon heroIcon)
    {
        int nHeroID = heroIcon.Index;
        //点击已选武将
        if (_selcetArray.Contains(nHeroID))
        {
            heroIcon.Select(false);
            _selcetArray.Remove(nHeroID);
        }
        else//点击未选
        {
            // Selection is capped at five; clicking a sixth unselected icon does nothing and gives
            // no feedback.
            if (_selcetArray.Count < 5)
            {
                _selcetArray.Add(nHeroID);
                heroIcon.Select(true);
            }
        }
    }
}
