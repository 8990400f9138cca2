/*
 * While the control is held, each frame shows either a full-action tip or a countdown to the next
 * action revert time. Releasing hides the pressed display and stops the updates.
 */
using UnityEngine;

public class PressAction : MonoBehaviour
{
    [SerializeField]
    private GameObject _PressGo;
    [SerializeField]
    private UILabel _LabelNextReverTime;
    [SerializeField]
    private UILabel _LabelFullTip;

    private bool _IsPress;

    void Update()
    {
        if (false == _IsPress)
        {
            return;
        }

        if (UI_Bread.IsFullAction())
        {
            _LabelFullTip.SetActiveEx(true);
            _LabelNextReverTime.SetActiveEx(false);
        }
        else
        {
            _LabelNextReverTime.SetActiveEx(true);
			_LabelFullTip.SetActiveEx(false);
            System.TimeSpan ts = UI_Bread.GetNextActionRevertTime();

            // Formats the remaining time as two-digit hours, minutes and seconds; for example 1 h
            // 5 min 9 s becomes 01:05:09.
            _LabelNextReverTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds));
        }
    }

    public void OnPress(bool press)
    {
        _IsPress = press;
        _PressGo.SetActiveEx(press);
    }
}
