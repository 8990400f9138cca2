/*
 * VIP limited-package tab toggle. Selecting it opens the package through the delegate and hides
 * the mark; otherwise the mark's visibility comes from ActivityData.SetMark.
 */
using clientmsg;
using UnityEngine;

public class UI_vipLimitPackageToggle:MonoBehaviour
{
	[SerializeField]
	private UIToggle _Toogle;
	[SerializeField]
	GameObject m_mark;
	public delegate void OpenLimitPackage();
	public OpenLimitPackage OpenVipLimitPagckage;

	public void OnToggleClick(bool value)
	{
		if (value)
		{
			if (OpenVipLimitPagckage != null) OpenVipLimitPagckage();
			// Extra data slot 11 is written locally and sent to the server only while it is blank,
			// so the flag is stored just once.
			if (StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(11)))
			{
				PlayerData.Instance.SetExtraData(11, "True");
				NetMsg.Instance.SendExtraData(11, "True",
				                              enumNewbieGuideTag.enumNewbieGuideTag_NONE);
			}
			m_mark.SetActiveEx(false);
			
		}
	}

	public void SetToggle(bool value)
	{
		if (null == _Toogle)
		{
			return;
		}
		_Toogle.Set(value);
	}

	public void SetMark()
	{
		m_mark.SetActiveEx(CsharpSingleton<ActivityData>.Instance.SetMark());
	}
}
