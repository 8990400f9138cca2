/*
 * Builds one row of sweep results. It destroys the grid's old children, then makes one item icon
 * per drop at 0.8 scale. The label shows the sweep number through a client tip template.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using clientmsg;

public class UI_SwipeRewardIcon : MonoBehaviour
{

	[SerializeField]private UILabel _LabelTimes;
	[SerializeField]private UI_BatterItemIcon _ItemIcon;
	[SerializeField]private UIGrid _grid;


	private List<ItemIcon> _listIcons = new List<ItemIcon>();

	public void Init(DropItemInfoByCount DropIteminfo, int ectypeId,int times )
	{
		if (DropIteminfo == null)
			return;

		List<Transform> transList = _grid.GetChildList();

		if (null == _grid)
			return;
		
		// Each child is taken out of the grid and unparented before Destroy, which only takes
		// effect later, so Reposition lays out just the new icons.
		foreach (Transform trans in transList)
		{
			_grid.RemoveChild(trans);
			trans.transform.parent = null;
			GameObject.Destroy(trans.gameObject);
		}
		_grid.Reposition();

		_listIcons.Clear();
		IList<DropItemInfo> dropItems = DropIteminfo.drop;
	
	

		// The level lookup only gates the build: a missing row leaves the grid empty and the label
		// unchanged.
		Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
		if (ectype == null)
			return;

		for (int i = 0; i < dropItems.Count; i++)
		{
			UI_BatterItemIcon item = GameObject.Instantiate(_ItemIcon) as UI_BatterItemIcon;
			item.transform.parent = _grid.transform;
			item.transform.localScale = Vector3.one * 0.8f;
			
			CItem citem = new CItem();
			citem.ItemID = dropItems[i].id;
			citem.ItemNum = dropItems[i].num;
			
			item.Init(citem, false);
			item.SetItemName();
			
			item.SetActiveEx(true);
			_listIcons.Add(item);
		}
		
		
		_LabelTimes.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_SwipeRewardIcon1"),times));
		
		_grid.Reposition();

	}
}
