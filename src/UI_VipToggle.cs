/*
 * VIP tab toggle whose mark stays visible until the tab is first selected. That first selection is
 * remembered per player name in PlayerPrefs, under "VIP" plus the name.
 */
using UnityEngine;

public class UI_VipToggle:MonoBehaviour
{
	[SerializeField]
	GameObject m_Mark;
	[SerializeField]
	UIToggle m_Toggle;
	public delegate void OpenVipPage();
	public OpenVipPage OpenVipPackage;


	public void Init()
	{
			if (PlayerPrefs.HasKey("VIP" + PlayerData.Instance.Name))
			{
				m_Mark.SetActiveEx(false);
			}
			else
			{
				m_Mark.SetActiveEx(true);
			}
		}
	
	public void OnVipToggleClick(bool value)
	{
		if (value)
		{
			if(OpenVipPackage != null)
			OpenVipPackage();
			// Any stored value counts, because Init only checks that the key exists.
			PlayerPrefs.SetInt("VIP" + PlayerData.Instance.Name, 1);
			m_Mark.SetActiveEx(false);
		}
	}

	public void SetToggle(bool value)
	{
		if (null == m_Toggle)
		{
			return;
		}
		m_Toggle.Set(value);
	}
}
