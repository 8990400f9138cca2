/*
 * Fills a looping grid with GM command cells from the loaded id list on Start; OnClose only hides
 * the panel.
 */
using UnityEngine;
using LitJson;

public class UI_GMCmd : UI_LoopGrid<Cell_GMCmd, int>
{
    private void Start()
    {
        Init(CsharpSingleton<DataLoad>.Instance.GetGMCmdIdList(), InitCell);
    }

    private void InitCell(Cell_GMCmd cell, int gmCmdId)
    {
        cell.Init(gmCmdId);
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }
}
