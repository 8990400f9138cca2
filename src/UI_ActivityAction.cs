/*
 * Shows an activity panel where the player claims a reward during the activity's action time.
 * Turning the toggle on refreshes the claim button and mark from ActivityData and closes other
 * activity panels through CloseOther. OnBtnAction sends the claim request. The server's reply,
 * received only while the component is enabled, plays a sound, refreshes the panel and shows a
 * tip.
 */
using UnityEngine;
using clientmsg;

public class UI_ActivityAction : MonoBehaviour 
{
    public delegate void CloseOtherActivity();

    [SerializeField]
    UIButton            _buttonGet = null;
    [SerializeField] 
    GameObject          _ActionGo = null;
    [SerializeField]
    GameObject          m_Mark = null;
    [SerializeField]
    UIToggle            _Toggle = null;

    public CloseOtherActivity CloseOther;

    /// <summary>
    /// The handler is tied to enable and disable, so reward replies reach only an active panel and
    /// a disabled one is never called.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgAckActionAward += OnMsgAckActionAward;
    }

    void OnDisable()
    {
        MessageDispatcher.msgAckActionAward -= OnMsgAckActionAward;
    }

    void Init()
    {
        MTExtensions.SetActiveEx(_buttonGet, CsharpSingleton<ActivityData>.Instance.IsInActionTime());
        MTExtensions.SetActiveEx(m_Mark, CsharpSingleton<ActivityData>.Instance.IsInActionTime());
        SetMark();
    }

    public void SetMark()
    {
        if (CsharpSingleton<ActivityData>.Instance.CanEat())
        {
            MTExtensions.SetActiveEx(m_Mark, true);
        }
        else
        {
            MTExtensions.SetActiveEx(m_Mark, false);
        }

		
    }
    /// <summary>
    /// Turning the toggle on refreshes the panel first and then asks other panels to close. The
    /// delegate is optional, so it is null-checked. The content object follows the value both ways.
    /// </summary>
    public void OnToggle(bool value)
    {
        if (value)
        {
           Init();
			if (CloseOther != null)
			{
				CloseOther();
			}
        }
        MTExtensions.SetActiveEx(_ActionGo, value);
    }

    /// <summary>
    /// Sets the toggle's initial state when one is assigned and matches the content's visibility,
    /// without running Init.
    /// </summary>
    public void SetToggleStart(bool value)
    {
        if (null != _Toggle)
        {
            _Toggle.startsActive = value;
        }
        MTExtensions.SetActiveEx(_ActionGo, value);
    }

    /// <summary>
    /// Outside action time a tap does nothing, so no request is sent.
    /// </summary>
    public void OnBtnAction()
    {
        if (CsharpSingleton<ActivityData>.Instance.IsInActionTime())
        {
			NetMsg.Instance.SendReqActionAward();
        }
    }

    /// <summary>
    /// After the server confirms, Init refreshes the button and mark so they follow the new
    /// ActivityData state.
    /// </summary>
    void OnMsgAckActionAward(msgAckActionAward msg)
    {
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("huodetili"));
        Init();
        SceneCommon.Instance.ShowTips(
            CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityAction1"),
            true,
            TipsType.None);
    }
}
