/*
 * Lets the player pick one jewel from a looping grid and sends a fuse request after a yes/no
 * confirmation. Init fills the grid and binds each cell's press to BtnClick, which keeps a single
 * selected cell in TheLastSelectIcon. BtnSureClick compares that cell's strength level with the
 * level given to Init to choose the confirmation text. On "yes", BtnYesNo builds the request from
 * the selection and the current formation. Close clears the selection, so a reopened panel starts
 * with none.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_JewelFuse : MonoBehaviour
{
    [SerializeField]
    private UI_JewelFuseGrid _Grid;
    [SerializeField]
    private JewelIcon _Icon;
    private int _StrengthLv = 0;
    private UI_HadJewelIcon TheLastSelectIcon = null;
    public void Init(List<CItem> jewel, int jewelID, int StrengthLv)
    {
        // On a null or empty list, Init returns early and the grid, icon and _StrengthLv keep
        // whatever an earlier call set.
        if (ListHelper.IsNullOrEmpty(jewel)) 
        {

            return;
        }

        _Grid.Init(jewel, InitItem);
        _Icon.Init(jewelID, 0, false);
        _StrengthLv = StrengthLv;
        
    }
    private void InitItem(UI_HadJewelIcon icon, CItem data)
    {
        icon.Init(data);
        icon.BtnJewelIconDown = BtnClick;
    }
    /// <summary>
    /// Keeps one selection. The previous cell is deselected only when a different cell is pressed;
    /// pressing the same cell again leaves it selected.
    /// </summary>
    private void BtnClick(UI_HadJewelIcon icon)
    {
        if (null == TheLastSelectIcon)
        {
            TheLastSelectIcon = icon;
            TheLastSelectIcon.SetSelect(true);
        }
        else
        {
            if(TheLastSelectIcon!=icon)
            {
                TheLastSelectIcon.SetSelect(false);
                TheLastSelectIcon = icon;
            }
            TheLastSelectIcon.SetSelect(true);
        }
    }
    public void BtnSureClick()
    {
        if (null != TheLastSelectIcon)
        {
            if (null == CsharpSingleton<EmbattleData>.Instance.Formation)
            {
                //没有阵容数据
                return;
            }

            //检查使用此宝物是否会有提示
            if (TheLastSelectIcon.StrengthLv < _StrengthLv)
            {
                SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_JewelStrengthAndlevelUp21"), BtnYesNo, null);
            }
            else
            {
                SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_JewelStrengthAndlevelUp22"), BtnYesNo, null);
            }
        }
        else
        {
            //未选择宝物
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_JewelStrengthAndlevelUp24"), true, TipsType.None);
        }
    }
    private void BtnYesNo(bool value,object parm)
    {
        if (value)
        {
            CHero role = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
            if (null == role)
            {
                return;
            }
            Job data_job = CsharpSingleton<DataLoad>.Instance.GetJob((int)role.Profession);
            if (null == data_job)
            {
                return;
            }
            // A negative HeroIndex sends the profession from the Job table with the flag true;
            // otherwise HeroIndex is sent with the flag false. The role and job checks above run
            // in both cases, so a missing role or job cancels either request.
            if (CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex < 0)
            {
                NetMsg.Instance.SendmsgReqFuseJewel((uint)data_job.Profession, (uint)TheLastSelectIcon.JewelID, true, (uint)TheLastSelectIcon.ItemIndex);
            }
            else
            {
                NetMsg.Instance.SendmsgReqFuseJewel((uint)CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, (uint)TheLastSelectIcon.JewelID, false, (uint)TheLastSelectIcon.ItemIndex);
            }
        }
    }
    public void Close()
    {
        TheLastSelectIcon = null;
        gameObject.SetActiveEx(false);
    }
}
