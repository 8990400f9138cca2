/*
 * Shows a lock label with the unlock level and disables the collider while locked; unlocking
 * destroys the label component.
 */
using UnityEngine;


public class UI_BattleAutoBattle : MonoBehaviour 
{
	[SerializeField] UILabel _lblLock;


	public void Lock(bool isLock, int unLockLevel)
	{
		if (isLock)
		{
			_lblLock.SetActiveEx(true);
			_lblLock.SetTextEx(
				StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_ActivityDifficulty2"), unLockLevel));

			if (null != collider)
			{
				collider.enabled = false;
			}
		}
		else
		{
			if (null != _lblLock)
			{
				Destroy(_lblLock);
			}
		}
	}

}
