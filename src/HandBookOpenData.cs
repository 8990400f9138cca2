/*
 * Carries how the handbook is opened: a target item id, a list of item ids, an active
 * set-attribute count, and flags for opening from a path and for showing the hero path. The
 * constructor copies the given list's elements into its own list, so later changes to the caller's
 * list do not reach it. A null list throws from AddRange.
 */
using System;
using System.Collections.Generic;
public class HandBookOpenData
{
	private List<int> _listItemId = new List<int>();
	private int _itemId = 0;
	private bool _IsFromPath = false;
	private int _SetAttrActiveNum = 0;
	private bool _ShowHero = false;

	public HandBookOpenData(int itemID,List<int> list,int setAttrActiveNum,bool isFromPath,bool showHero=false)
	{
		_itemId = itemID;
		_listItemId.Clear();
		_listItemId.AddRange(list);
		_IsFromPath = isFromPath;

		_SetAttrActiveNum = setAttrActiveNum;
		_ShowHero = showHero;
	}

	public int ItemId
	{
		get
		{
			return _itemId;
		}
	}

	public bool IsFromPath
	{
		get
		{
			return _IsFromPath;
		}
	}

	public int SetAttrActiveNum
	{
		get
		{
			return _SetAttrActiveNum;
		}
	}

	public List<int> ListItemId
	{
		get
		{
			return _listItemId;
		}
	}

	public bool ShowHeroPath 
	{
		get
		{
			return _ShowHero;
		}
	}

	/// <summary>
	/// When IsFromPath is set, UI_BookEquip uses this membership test to decide whether an
	/// equipment icon counts as acquired.
	/// </summary>
	public bool IsEquiped(int itemId)
	{
		return _listItemId.Contains(itemId);
	}


}
