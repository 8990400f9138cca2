/*
 * Shows the first-award total, the all-award total and a countdown for the new-player event. Init
 * sums drop counts of the first award entry and of all entries and sets the countdown length;
 * Update then shows the time left every frame.
 */
using System;
using UnityEngine;
using clientmsg;

public class UI_ActivityNewPeopleAward : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelLeftTime;
    [SerializeField]
    private UILabel m_LabelFirstAward;
    [SerializeField]
    private UILabel m_LabelAllAward;
    int time;

    public void Init(int id)
    {
        int num1 = 0;
        int num2 = 0;

        clientmsg.Event Eve = CsharpSingleton<ActivityData>.Instance.GetActivityInfoFromID(id);
        if(Eve == null)
        {
            return;
        }
        foreach (var item in Eve.bin.eventAward[0].awardItem.drop)
        {
            num1 += (int)item.num;
        }

        foreach (var item in Eve.bin.eventAward)
        {
            foreach (var num in item.awardItem.drop)
            {
                num2 += (int)num.num;
            }
        }
        // 60*60*24*3 = 259200 seconds, added to CreatRoleTime in Update to form the deadline.
        time = 60*60*24*3;
        m_LabelAllAward.SetTextEx(num2.ToString());
        m_LabelFirstAward.SetTextEx(num1.ToString());
    }

    void Update()
    {
        TimeSpan endTime;
        endTime = CsharpSingleton<ActivityData>.Instance.CreatRoleTime + new TimeSpan(0, 0, time) - DateTimeHelper.Now;
        if (endTime.TotalSeconds>0)
        {
            // Hours come from TotalHours, so they are not capped at 24: 50 h 5 min 3 s shows
            // 50:05:03; once past the deadline the text stays at 00:00:00.
            m_LabelLeftTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}[-]", (int)endTime.TotalHours, endTime.Minutes, endTime.Seconds));
        }
        else
        { 
            m_LabelLeftTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}[-]", 0, 0, 0));
        }
    }



    public void BtnPay()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Pay);
    }

}
