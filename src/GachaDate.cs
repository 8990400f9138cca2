/*
 * Keeps client-side state for free gacha draws: the start of each cooldown, the money draws left
 * today and a count the server reports. OnGachaRes updates per-type draw counters in PlayerData.
 * It also restarts a cooldown when a single draw arrives after that cooldown had run out, treating
 * the draw as the free one. The IsMoneyGachaOnFree and IsDiamondGachaOnFree checks compare those
 * times plus the configured CDSeconds against DateTimeHelper.Now, and DailyReset refills the money
 * allowance.
 */
using System;

public class GachaDate : CsharpSingleton<GachaDate>
{
    public DateTime MoneyFreeTime;
    public DateTime DiamondFreeTime;
    public int MoneyFreeLeftNums;
    /// <summary>
    /// Replaced by the server's left_num in OnMsgNotifyLeftGachaHero; the default of 5 holds only
    /// until that message arrives.
    /// </summary>
    public int DiamondCircle = 5;
    public GachaDate()
    {
    }

    public void DailyReset()
    {
        Gacha gachaFromType = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Money);
        if (gachaFromType == null)
        {
            return;
        }
        this.MoneyFreeLeftNums = gachaFromType.EveryDayLimit;
    }

    public void OnGachaRes(clientmsg.msgUserGachaRes msg)
    {
        if (msg.type == clientmsg.enumGachaType.enumGacha_DIAMOND)
        {
            PlayerData.Instance.DiamondGachaNum++;
        }
        if (msg.type == clientmsg.enumGachaType.enumGacha_DIAMOND10)
        {
            PlayerData.Instance.DiamondGacha10Num++;
        }
        if (msg.type == clientmsg.enumGachaType.enumGacha_Money10)
        {
            PlayerData.Instance.MoneyGacha10Num++;
        }
        if (msg.type == clientmsg.enumGachaType.enumGacha_Money)
        {
            PlayerData.Instance.MoneyGachaNum++;
        }
        if (msg.type == clientmsg.enumGachaType.enumGacha_DIAMOND)
        {
            Gacha gachaFromType = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Diamond);
            if (gachaFromType == null)
            {
                return;
            }
            // Example: with CDSeconds 600 and a draw 700 seconds after DiamondFreeTime, the
            // cooldown had expired, so the draw counts as free and the timer restarts at now. A
            // draw at 300 seconds leaves the timer unchanged.
            DateTime dateTime = this.DiamondFreeTime + new TimeSpan(0, 0, gachaFromType.CDSeconds);
            if (dateTime.CompareTo(DateTimeHelper.Now) <= 0)
            {
                this.DiamondFreeTime = DateTimeHelper.Now;
            }
        }
        else if (msg.type == clientmsg.enumGachaType.enumGacha_Money)
        {
            Gacha gachaFromType2 = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Money);
            if (gachaFromType2 == null)
            {
                return;
            }
            DateTime dateTime2 = this.MoneyFreeTime + new TimeSpan(0, 0, gachaFromType2.CDSeconds);
            if (dateTime2.CompareTo(DateTimeHelper.Now) <= 0)
            {
                this.MoneyFreeTime = DateTimeHelper.Now;
                // Only the money draw has a daily cap, so only it consumes MoneyFreeLeftNums.
                this.MoneyFreeLeftNums--;
            }
        }
    }

    public void OnMsgNotifyLeftGachaHero(clientmsg.msgNotifyLeftGachaHero msg)
    {
        this.DiamondCircle = (int)msg.left_num;
    }

    public bool IsMoneyGachaOnFree()
    {
        // Checked before the table lookup, so a used-up daily allowance returns false even when
        // the cooldown has passed.
        if (this.MoneyFreeLeftNums < 1)
        {
            return false;
        }
        Gacha gachaFromType = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Money);
        return !(gachaFromType == null) && CsharpSingleton<GachaDate>.Instance.MoneyFreeTime + new TimeSpan(0, 0, gachaFromType.CDSeconds) <= DateTimeHelper.Now;
    }

    public bool IsDiamondGachaOnFree()
    {
        Gacha gachaFromType = CsharpSingleton<DataLoad>.Instance.GetGachaFromType(GachaType.Diamond);
        return !(gachaFromType == null) && CsharpSingleton<GachaDate>.Instance.DiamondFreeTime + new TimeSpan(0, 0, gachaFromType.CDSeconds) <= DateTimeHelper.Now;
    }

    public bool IsGachaHasFree()
    {
        // A free draw is reported only once the player's level reaches the configured GachaUnlock
        // value.
        return PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("GachaUnlock") && (this.IsMoneyGachaOnFree() || this.IsDiamondGachaOnFree());
    }
}
