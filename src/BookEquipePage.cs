/*
 * Holds one page of equipment handbook entries: the item ids shown, the set the page belongs to,
 * and the subset counted as set parts. The constructor replaces a null or empty list with a new
 * empty list, fills SetEquipes through HandbookData.FilterEquipSet, and sets FirstItemId to the
 * first id, or 0 when the page is empty.
 */
using System.Collections.Generic;

public class BookEquipePage
{
	public bool IsContainSetId = false;	// 套装一定要显示图标
	public int SetId = 0;				// 套装ID
	public int FirstItemId = 0;
	public List<int> ListEquips = new List<int>();
	public List<int> SetEquipes = new List<int>();
	
	public BookEquipePage(List<int> ListEquips, int SetId, bool IsContainSetId)
	{
		this.IsContainSetId = IsContainSetId;
		this.SetId = SetId;
		if (ListHelper.IsNullOrEmpty(ListEquips))
		{
			this.ListEquips = new List<int>();
		} else
		{
			this.ListEquips = ListEquips;
		}
		
		SetEquipes = CsharpSingleton<HandbookData>.Instance.FilterEquipSet(this.ListEquips);//筛选出套装部件

		FirstItemId = (this.ListEquips.Count != 0) ? this.ListEquips[0] : 0;
	}

	public void SetSetEquipes(List<int> list, int setActiveNum)
	{
		SetEquipes.Clear();
		SetEquipes.AddRange(list);
	}

	/// <summary>
	/// Computed from SetEquipes on each read, so it follows the Clear and AddRange done by
	/// SetSetEquipes.
	/// </summary>
	public int SetActiveNum
	{
		get
		{
			return SetEquipes.Count;
		}
	}
}
