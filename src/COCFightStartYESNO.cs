/*
 * A Unity confirmation panel: SetText shows the message, shows either both buttons or only Yes,
 * and stores a callback and a parameter, then fills hero head icons and the power label from the
 * player's formation. Each button hides the panel and passes true or false with the stored
 * parameter to the callback.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

public class COCFightStartYESNO : MonoBehaviour
{
    public delegate void DelegateObject(bool yes, object param);
    [SerializeField]
    private UILabel m_Label;
    [SerializeField]
    private UIButton m_ButtonYes;
    [SerializeField]
    private UIButton m_ButtonNo;

    [SerializeField]
    private UILabel m_LabelPower;

    public DelegateObject CallbackObject;
    private object m_Param;
    public void SetText(string text, bool yesStyle, DelegateObject callback, object param)
    {
        m_Label.SetTextEx(text);
        // With yesStyle false only Yes is shown, so the buttons can only answer true.
        if (yesStyle)
        {
            m_ButtonYes.SetActiveEx(true);
            m_ButtonNo.SetActiveEx(true);
        }
        else
        {
            m_ButtonYes.SetActiveEx(true);
            m_ButtonNo.SetActiveEx(false);
        }

        CallbackObject = callback;
        m_Param = param;
        InitBattles();
    }

    [SerializeField]
    private List<HeroHeadIcon> HeadList = new List<HeroHeadIcon>();
    private void InitBattles()
    {
        int i = 0;
        // All heads are hidden first so icons from an earlier call do not remain.
        for (i = 0; i < HeadList.Count; i++)
            HeadList[i].SetActiveEx(false);

        Dictionary<int, CFormation> EctypeArray = PlayerData.Instance.EctypeArray;
        List<int> ctypekeys = new List<int>(PlayerData.Instance.EctypeArray.Keys);
        // The comparator returns 1 when a has a hero and b does not, so slots with HeroIndex of 0
        // or more sort after the others.
        ctypekeys.Sort((a, b) =>
            {
                int aa = (EctypeArray[a].HeroIndex >= 0)?0:1;
                int bb = (EctypeArray[b].HeroIndex >= 0) ? 0 : 1;
                return bb - aa; 
            });
        int index2 = 0;
        for (int index = 0; index < ctypekeys.Count; index++)
        {
            CHero hinfo = PlayerData.Instance.GetRoleAttribute(EctypeArray[ctypekeys[index]].HeroIndex, PlayerData.Instance.PvEArray);
            if (hinfo == null)
                continue;
            // Extra heroes beyond the number of heads are skipped, not drawn.
            if (index2 >= HeadList.Count)
                continue;
            HeadList[index2].SetActiveEx(true);
            HeadList[index2].SetHeadImageValue(hinfo.Head);
            HeadList[index2].SetStarsValue(hinfo.Star);
            HeadList[index2].SetLevelValue(hinfo.Level.ToString());
            HeadList[index2].SetPowerValue((int)hinfo.Power);
            HeadList[index2].ShowTag(true, true, true);
            index2++;
        }
        m_LabelPower.SetTextEx(PlayerData.Instance.GetEctypeArrayPower().ToString());
    }
    public void OnButtonYes()
    {
        // The panel is hidden before the callback runs, so a callback may show it again.
        this.SetActiveEx(false);
        if (CallbackObject != null)
        {
            CallbackObject(true, m_Param);
        }
    }

    public void OnButtonNo()
    {
        this.SetActiveEx(false);
        if (CallbackObject != null)
        {
            CallbackObject(false, m_Param);
        }
    }
}
