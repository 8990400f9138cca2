/*
 * Toggle tab for the share activity. Selecting it tells the other tabs to close, then shows and
 * initializes the share panel. Its mark shows while ActivityData reports no share and hides when a
 * share response arrives.
 */
using clientmsg;
using UnityEngine;

public class UI_ShareToggle:MonoBehaviour
{
	[SerializeField]
	private UI_ActivityShare _ActionGo;
	[SerializeField]
	private GameObject m_Mark;
	[SerializeField]
	private UIToggle _Toggle;

	public delegate void CloseOtherActivity();
	public CloseOtherActivity CloseOther;

	void OnEnable()
	{
		MessageDispatcher.msgWexinRes += Share;
		
	}

	void OnDisable()
	{
		MessageDispatcher.msgWexinRes -= Share;
	}

	
	void Init()
	{
		SetMark();
	}

	public void SetMark()
	{
			m_Mark.SetActiveEx(!CsharpSingleton<ActivityData>.Instance.Share);
	}

	public void OnToggle(bool value)
	{
		_ActionGo.SetActiveEx(value);
		if (value)
		{
			if (CloseOther != null) CloseOther();
			_ActionGo.Init();
		}
	}

	/// <summary>
	/// Sets the initial state without calling CloseOther.
	/// </summary>
	public void SetToggleStart(bool value)
	{
		if (null != _Toggle)
		{
			_Toggle.startsActive = value;
		}
		_ActionGo.SetActiveEx(value);
		if (value)
		{
			_ActionGo.Init();
		}
	}

	void Share(msgWexinRes msg)
	{
		m_Mark.SetActiveEx(false);
	}
	
}
