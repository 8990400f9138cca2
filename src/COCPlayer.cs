/*
 * Holds one player's clash state: HP, power, state, current dot, action points and counters for
 * per-turn use and purchases. Action points regenerate lazily, since reading Action adds
 * ActionSupply once for each configured supply time passed since the last check and then moves the
 * check time forward. DailyReset sets the base to StartAction and the check time to 05:00 today.
 * Move and buy responses change the stored points directly. Marching is tested by separate
 * predicates for adjacency, enemy base camp, per-turn limit and enough action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class COCPlayer
{
    float _CurHp;

    public float CurHp
    {
        get { return _CurHp; }
        set { _CurHp = value; }
    }

    int _Power;

    public int Power
    {
        get { return _Power; }
        set { _Power = value; }
    }

    enumClashPlayerState _state;

    public enumClashPlayerState State
    {
        get { return _state; }
        set { _state = value; }
    }

    public DateTime NextSeverRefreshTime;

    /// <summary>
    /// -2 marks a player who has not joined the battle, and IsJoinedBattle compares against exactly
    /// this value.
    /// </summary>
    int _CurDotIndex = -2;

    public int CurDotIndex
    {
        get { return _CurDotIndex; }
        set { _CurDotIndex = value; }
    }

    DateTime _ResurgenceTime;

    public DateTime ResurgenceTime
    {
        get { return _ResurgenceTime; }
        set { _ResurgenceTime = value; }
    }

    DateTime _lastActionCheckTime;

    public DateTime LastActionCheckTime
    {
        get { return _lastActionCheckTime; }
        set { _lastActionCheckTime = value; }
    }

    DateTime _PerSettleCheckTime;

    public DateTime PerSettleCheckTime
    {
        get { return _PerSettleCheckTime; }
        set { _PerSettleCheckTime = value; }
    }

    public int Conquer;

    /// <summary>
    /// A player counts as dead only while in the Resurgence state.
    /// </summary>
    public bool IsDie
    {
        get { return _state == enumClashPlayerState.Resurgence; }
    }

    int _Action;

    public int Action
    {
        // The getter has side effects: it may grant supply and advance _lastActionCheckTime, so
        // each read can raise _Action.
        get
        {
            // A check time from an earlier day is moved to 05:00 today, so supply times before
            // 05:00 are never granted on the new day.
            if (!DateTimeHelper.SameDate(_lastActionCheckTime, DateTimeHelper.Now, 0))
            {
                Debug.Log("_lastActionCheckTime is not today");
                _lastActionCheckTime = new DateTime(
                    DateTimeHelper.Now.Year,
                    DateTimeHelper.Now.Month,
                    DateTimeHelper.Now.Day,
                    5, 0, 0);
            }

            int nLastChechTimeSecond = (int)_lastActionCheckTime.TimeOfDay.TotalSeconds;

            int nCurCheckTimeSecond = (int)DateTimeHelper.Now.TimeOfDay.TotalSeconds;

            List<int> listSupplyTime = ClashRule.GetListIntFromTag("ActionSupplyTime");

            int nCount = 0;

            for (int i = 0; i < listSupplyTime.Count; i++)
            {
                // A supply time counts when it is after the last check and at or before now. For
                // example, a last check at 05:00 (18000 s), now 13:00 (46800 s) and supply times
                // [43200, 64800] grant one supply, and the check time becomes 12:00.
                if (listSupplyTime[i] > nLastChechTimeSecond && listSupplyTime[i] <= nCurCheckTimeSecond)
                {
                    // A TimeSpan tick is 100 ns, so seconds times 10,000,000 gives ticks. The cast
                    // to long comes before the multiply to avoid int overflow.
                    TimeSpan tsTemp = new TimeSpan((long)listSupplyTime[i] * 10000000);
                    // Moving the check time to the granted supply time stops the same time from
                    // being counted on a later read. It ends at the last match in list order.
                    _lastActionCheckTime = new DateTime(
                        DateTimeHelper.Now.Year,
                        DateTimeHelper.Now.Month,
                        DateTimeHelper.Now.Day,
                        tsTemp.Hours, tsTemp.Minutes, tsTemp.Seconds);
                    nCount++;
                }
            }

            int nSupplyValue = ClashRule.GetIntFromTag("ActionSupply");

            _Action += nCount * nSupplyValue;

            return _Action;
        }
        set
        {
            _Action = value;
        }
    }

    int _CurUsedAction;

    public int CurUsedAction
    {
        get { return _CurUsedAction; }
        set { _CurUsedAction = value; }
    }

    public bool IsJoinedBattle
    {
        get { return _CurDotIndex != -2; }
    }

    /// <summary>
    /// Shows the smaller of the turn's remaining allowance and the global COCData action. For
    /// example, TurnAction 5 with 3 used leaves 2; if COCData.Instance.Action is 1, the method
    /// shows 1.
    /// </summary>
    public int GetShowAction()
    {
        int nTurnActionAmount = ClashRule.GetIntFromTag("TurnAction");

        int nLeaveActionAmount = COCData.Instance.Action;

        // The clamp keeps the remainder in 0..TurnAction even if CurUsedAction goes over the
        // limit.
        int nCurLeftAction = Mathf.Clamp(nTurnActionAmount - _CurUsedAction, 0, nTurnActionAmount);

        int nRealShowCount = nLeaveActionAmount >= nCurLeftAction ? nCurLeftAction : nLeaveActionAmount;

        return nRealShowCount;
    }

    public int BuyActionNum;

    //---------------------------------------回应--------------------------------------//

    public static IntHandler DelegatePlayerMoveRes;

    public static IntHandler DelegatePlayerMoveBefore;

    /// <summary>
    /// Takes the server's position and charges one action. It writes _Action directly, so no supply
    /// accrual runs here, and it counts one use against the turn limit.
    /// </summary>
    public void OnMsgMoveRes( msgCampMoveRes msg )
    {
        _CurDotIndex = (int)msg.pos;
        _Action--;
        CurUsedAction++;
    }

    public int BuyResurgenceNum;

    /// <summary>
    /// Each purchase adds ActionBuyValue to the stored points and counts toward BuyActionNum.
    /// </summary>
    public void OnBuyActionRes(msgReqCampActionRes msg)
    {
        BuyActionNum++;

        int nBuyValue = ClashRule.GetIntFromTag("ActionBuyValue");

        _Action += nBuyValue;
    }

    public bool IsCanMarch_Linked(int Index)
    {
        // Adjacency is judged from the dot at the current position. An unknown dot means the
        // player cannot march.
        var PointDot = CsharpSingleton<DataLoad>.Instance.GetClashDot(_CurDotIndex);

        if ( PointDot == null )
        {
            return false;
        }

        return PointDot.IsCanMarch(Index);
    }

    /// <summary>
    /// True only when the target is the opposing camp's base camp. Any other camp or dot type gives
    /// false.
    /// </summary>
    public bool IsCanMarch_IsEnermyBaseCamp(int Index)
    {
        var targetDot = CsharpSingleton<DataLoad>.Instance.GetClashDot(Index);

        if (targetDot == null)
        {
            return false;
        }

        if( PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL && 
            targetDot.Type == enumClashDotType.PointLMBC )
        {
            return true;
        }
        else if( PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM && 
            targetDot.Type == enumClashDotType.PointBLBC )
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool IsCanMarch_ActionLimit()
    {
        int nTurnActionAmount = ClashRule.GetIntFromTag("TurnAction");

        // Marching stops once the turn's used actions reach TurnAction.
        if( CurUsedAction >= nTurnActionAmount )
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public bool IsCanMarch_ActionEnough(int needAction)
    {
        // Goes through the Action getter, so pending supply is granted before the comparison.
        return Action >= needAction;
    }

    /// <summary>
    /// Replaces the stored points with StartAction rather than adding to them, and restarts supply
    /// counting from 05:00 today.
    /// </summary>
    public void DailyReset()
    {
        _Action = ClashRule.GetIntFromTag("StartAction");

        _lastActionCheckTime = new DateTime(
            DateTimeHelper.Now.Year, 
            DateTimeHelper.Now.Month, 
            DateTimeHelper.Now.Day, 
            5, 0, 0);
    }

    public delegate void IntHandler(int value);

    public delegate void VoidHandler();


    public void ChangeState(enumClashPlayerState state)
    {
        State = state;
    }
}
