/*
 * Shows the drop list of one sign-in reward box as a popup, filling item icons and
 * quality-coloured names from ActivityData's box config.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_SignTips : MonoBehaviour
{
	[SerializeField]
	private UIGrid m_Grid;
	[SerializeField]
    private List<ItemIcon> m_ItemList = new List<ItemIcon>();
    [SerializeField]
	private List<UILabel> m_ItemName = new List<UILabel>();
	
	/// <summary>
	/// The second argument is used as a box index. The popup turns visible before validation, so an
	/// invalid index leaves it showing earlier contents.
	/// </summary>
	public void Show(int month, int day)
	{
		this.SetActiveEx(true);
		
		List<clientmsg.EventAward> boxInfo = CsharpSingleton<ActivityData>.Instance.GetSignBoxInfo();
		if (boxInfo.IsNullOrEmpty())
		{
			return;
		}

		if (day < 0 || day >= boxInfo.Count)
		{	
			return;
		}

		List<KeyValuePair<int, int>> tmpList = new List<KeyValuePair<int, int>>();
		foreach (var dropInfo in boxInfo[day].awardItem.drop)
		{
			tmpList.Add(new KeyValuePair<int, int>((int) dropInfo.id, (int)dropInfo.num));
		}

		if (tmpList.IsNullOrEmpty())
		{
			return;
		}
		// Fills slots up to the shorter of the two lists and hides extras. An unknown item stops
		// filling and skips the grid reposition.
		for (int i = 0; i < m_ItemList.Count && i < m_ItemName.Count; i++ )
		{
			if (i < tmpList.Count)
			{	
				var item = CsharpSingleton<DataLoad>.Instance.GetItemData(tmpList[i].Key);
				if (item == null)
				{
					return;
				}
				m_ItemList[i].SetActiveEx(true);
				m_ItemList[i].Init(tmpList[i].Key, tmpList[i].Value, 0);
				m_ItemName[i].SetActiveEx(true);
				m_ItemName[i].SetTextEx(item.Name);
				m_ItemName[i].SetColorEx(item.QualityColor);
			}
			else
			{
				m_ItemList[i].SetActiveEx(false);
				m_ItemName[i].SetActiveEx(false);
			}
		}
		m_Grid.Reposition();
	}

	public void Hide()
	{
		this.SetActiveEx(false);
	}
}
