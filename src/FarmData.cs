/*
 * Keeps the client's copy of the mine, produce and compose state sent by the server, and answers
 * questions about the mine grid. Each Process overload replaces or patches m_MineInfo,
 * m_ProduceInfo or m_ComposeInfo as its reply arrives, and DailyReset requests all three again.
 * The grid has cells numbered 1 to 25 in rows of five, and the queries read each cell's exploit
 * flag in lstMineGrid, so a mine info reply must be processed before they run. The static
 * delegates let views redraw after a dig, a level-up or an energy purchase.
 */
using UnityEngine;
using clientmsg;
using System.Collections.Generic;
using System;

public class FarmData : CsharpSingleton<FarmData>
{
    public static DelegateRefreshBg RefreshFieldIcon;

    public delegate void DelegateRefreshBg();

    /// <summary>
    /// Called with the dug cell's grid number after that cell is marked exploited, so handlers that
    /// query the grid already see it as open.
    /// </summary>
    public static RefreshMineInfo DelegateRefreshMine;

    public clientmsg.MineInfo m_MineInfo;

    public clientmsg.ProduceInfo m_ProduceInfo;

    public clientmsg.ComposeInfo m_ComposeInfo;

    public static RefreshAction DelegateRefreshAction;

    /// <summary>
    /// Receives the old and new level, and fires only when the level rises.
    /// </summary>
    public static MineLevelUp DelegateMineLevelUp;

    public delegate void RefreshAction();

    public delegate void RefreshMineInfo(int index);

    public delegate void MineLevelUp(int oldlevel, int nowLevel);

    public bool m_Navigation;

    /// <summary>
    /// FarmFieldBoxIcon clears this when a dig starts and sets it again when that cell's reply
    /// arrives, which blocks a second click in the meantime.
    /// </summary>
    public bool CanBtn = true;


    /// <summary>
    /// Returns true as soon as any cell is exploited, so it is false only before the first dig.
    /// </summary>
    public bool IsFirstOpen()
    {
        foreach (clientmsg.MineGrid child in m_MineInfo.lstMineGrid)
        {
            if (child.exploit == true)
            {
                return true;
            }
        }
        return false;
    }

    public bool isPointOpen(int _index)
    {
        List<int> list = new List<int>();

        foreach (var child in m_MineInfo.lstMineGrid)
        {
            if (child.exploit == true)
            {
                list.Add((int)child.gridNum);
            }
        }
        return list.Contains(_index);
    }

    /// <summary>
    /// Returns direction codes for unexploited neighbours: 1 left, 2 right, 3 up, 4 down, matching
    /// the arrows in ShowArr. The excluded indexes stop a step from wrapping past a row edge or
    /// leaving the top or bottom row. Example: cell 5 with all neighbours unexploited gives code 1
    /// for cell 4, skips 6 because 5 ends a row, skips up because 5 is in the top row, and gives
    /// code 4 for cell 10, so the result is [1, 4].
    /// </summary>
    public List<int> WhichWayCanPass(int index)
    {
        List<int> wayPoint = new List<int>();

        List<int> list = new List<int>();

        foreach (var child in m_MineInfo.lstMineGrid)
        {
            if (child.exploit == false)
            {
                list.Add((int)child.gridNum);
            }
        }

        if (list.Contains(index - 1)
            && index != 1 && index != 6 && index != 11 && index != 16 && index != 21) 
        {
            wayPoint.Add(1);
        }
        if (list.Contains(index + 1)
            && index != 5 && index != 10 && index != 15 && index != 20 && index != 25) 
        {
            wayPoint.Add(2);
        }
        if (list.Contains(index - 5)
            && index != 1 && index != 2 && index != 3 && index != 4 && index != 5)
        {
            wayPoint.Add(3);
        }
        if (list.Contains(index + 5)
            && index != 21 && index != 22 && index != 23 && index != 24 && index != 25) 
        {
            wayPoint.Add(4);
        }

        return wayPoint;
    }
   
    public void Process(clientmsg.msgAckProduceInfo msg)
    {
        m_ProduceInfo = new clientmsg.ProduceInfo();
        m_ProduceInfo = msg.produceInfo;
    }


    public void Process(clientmsg.msgAckMineInfo msg)
    {
        m_MineInfo = new clientmsg.MineInfo();
        m_MineInfo = msg.mineInfo;
    }

    public void Process(clientmsg.msgAckMine msg)
    {
        // Compared before the level is overwritten, so the callback receives the old level.
        if (m_MineInfo.level < msg.level
            && DelegateMineLevelUp != null)
        {
            DelegateMineLevelUp((int)m_MineInfo.level, (int)msg.level);
        }

        m_MineInfo.level = msg.level;
        m_MineInfo.exp = msg.exp;
        m_ProduceInfo = msg.cur_produce_info;
        m_MineInfo.exploitCount = msg.exploitCount;
        m_MineInfo.lastExploitGridNum = msg.lastExploitGridNum;

        // Only the dug cell's exploit flag is patched; its other list fields stay as they were.
        for (int i = 0; i < m_MineInfo.lstMineGrid.Count; i++)
        {
            if (m_MineInfo.lstMineGrid[i].gridNum == msg.mineGrid.gridNum)
            {
                m_MineInfo.lstMineGrid[i].exploit = true;
            }
        }

        if(DelegateRefreshMine != null)
        {
            DelegateRefreshMine(((int)msg.mineGrid.gridNum));
        }

        List<int> _ID = new List<int>() { 35 };
        AchievementData.Instance.RefreshAchievemenmt(_ID);
    }


    public void Process(clientmsg.msgAckBuyProduceEnergy msg)
    {
        m_ProduceInfo = new clientmsg.ProduceInfo();
        m_ProduceInfo = msg.cur_produce_info;

        SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("FarmData1"));

        if (DelegateRefreshAction != null)
        {
            DelegateRefreshAction();
        }
    }

    public void Process(clientmsg.msgAckComposeInfo msg)
    {
        m_ComposeInfo = new clientmsg.ComposeInfo();
        m_ComposeInfo = msg.compose_info;
    }


    /// <summary>
    /// Only sends requests; the fields change when each reply reaches its Process overload.
    /// </summary>
    public void DailyReset()
    {
        NetMsg.Instance.SendmsgReqProduceInfo();
        NetMsg.Instance.SendmsgReqMineInfo();
        NetMsg.Instance.SendmsgReqComposeInfo();
    }

    /// <summary>
    /// EnergyBuyCost holds one price per purchase, indexed by buyCount. Example: with prices [10,
    /// 20, 50], buyCount 1 shows 20 in the dialog, and buyCount 3 shows the limit tip and opens no
    /// dialog.
    /// </summary>
    public void IsBuyAction()
    {
        List<int> conditionNum = new List<int>(DataLoad.Instance.GetProduceConditionNum("EnergyBuyCost"));
        if (ListHelper.IsNullOrEmpty(conditionNum))
        {
            return;
        }

        int num = 0;

        if (m_ProduceInfo.buyCount >= conditionNum.Count)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("FarmData2"));
            return;
        }

        num = conditionNum[(int)m_ProduceInfo.buyCount];
        int wealth = DataLoad.Instance.GetProduceNum("EnergyBuy");

        SceneCommon.Instance.OpenMessageBoxYesNo(string.Format(DataLoad.Instance.GetClientTips("FarmData3"), num
            , wealth), BuyAction, null);
    }

    /// <summary>
    /// Reads the price again at the current buyCount. When the player has fewer diamonds than that
    /// price, it opens the diamond purchase box and sends nothing.
    /// </summary>
    private void BuyAction(bool y, object parm)
    {
        if (y == true)
        {
            List<int> conditionNum = new List<int>(DataLoad.Instance.GetProduceConditionNum("EnergyBuyCost"));
            if (ListHelper.IsNullOrEmpty(conditionNum))
            {
                return;
            }

            int num = 0;

            num = conditionNum[(int)m_ProduceInfo.buyCount];


            //元宝校验 
            if (num > PlayerData.Instance.Diamond)
            {
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
                return;
            }

            // buyCount and energy stay unchanged here and update when the reply reaches
            // Process(msgAckBuyProduceEnergy).
            NetMsg.Instance.SendmsgReqBuyProduceEnergy();
        }
    }

    /// <summary>
    /// Adds up this item's drop counts over exploited cells and skips cells with no drop; returns 0
    /// when nothing matches.
    /// </summary>
    public int GetMineAwardItemByID(int id)
    {
        int num = 0;
        foreach (var child in m_MineInfo.lstMineGrid)
        {
            if (child.exploit == true)
            {
                if (child.dropItem == null)
                {
                    continue;
                }

                if (child.dropItem.id == id)
                {
                    num += (int)child.dropItem.num;
                }
            }
        }
        return num;
    }

}
