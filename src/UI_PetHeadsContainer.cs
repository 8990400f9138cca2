/*
 * Fills a pet head grid for either the array (pit) view or the guild hunt view, and relays icon
 * clicks to its own DelegateClick. InitPit and InitHunt remove pets already committed to that
 * activity, except CurIndex, then pass the list to the grid with a per-cell callback. That
 * callback binds the icon, hides its level, and sets focus, selection and the marker for the other
 * activity. FocusIndex is stored so that cells bound after SetIconFocus get the same focus.
 */
using System;
using UnityEngine;

public class UI_PetHeadsContainer : MonoBehaviour {

	public delegate void ClickHandler(UI_PetHeadIcon icon);
	[SerializeField]
	private UI_PetHeadGrid _Grid;
	public ClickHandler DelegateClick;
	private int FocusIndex;
	public void InitPit(int CurIndex)
	{
		var list = CsharpSingleton<PetData>.Instance.GetArraySortedPets();
		// For example, with pets 3, 5 and 7, where 5 and 7 are on the array and CurIndex is 5: 7
		// is removed and the list becomes 3, 5.
		list.RemoveAll((index) => {
			return OnPitArray(index) && ! (CurIndex == index);
		});
		_Grid.Init(list, OnPitInit);
	}
	public void InitHunt(int CurIndex)
	{
		var list = CsharpSingleton<PetData>.Instance.GetHuntSortedPets();
		list.RemoveAll((index)=>{
			return OnGuildHunt(index) && !(CurIndex == index);
		});
		_Grid.Init(list, OnHuntInit);
	}
	
	public void SetIconFocus(int Index)
	{
		for (int i = 0; i < _Grid.itemList.Count; ++i)
		{
			_Grid.itemList[i].Value.SetFocus(_Grid.itemList[i].Value.Index == Index);
		}
		FocusIndex = Index;
	}

	/// <summary>
	/// Selection is recomputed from each icon's own array membership rather than from the argument.
	/// </summary>
	public void SetIconSelectOnpit(int Index)
	{
		for (int i = 0; i < _Grid.itemList.Count; ++i)
		{
			_Grid.itemList[i].Value.SetSelect(OnPitArray(_Grid.itemList[i].Value.Index));
		}
	}
	public void SetIconSelectOnGuild(int Index)
	{
		for (int i = 0; i < _Grid.itemList.Count; ++i)
		{
			_Grid.itemList[i].Value.SetSelect(OnGuildHunt(_Grid.itemList[i].Value.Index));
		}
	}
	private void OnHuntInit(UI_PetHeadIcon icon, int index)
	{
		if (null == icon)
		{
			return;
		}
		icon.Init(index);
		icon.SetLvActive(false);
		icon.DelegateClick = OnIconClick;
		// A hunt cell marks the pet's array membership with the battle mark, while a pit cell
		// shows the hunt sign instead.
		icon.SetFocus(FocusIndex == index);
		icon.SetSelect(OnGuildHunt(index));
		icon.SetOnArray(OnPitArray(index));
	}
	private void OnPitInit(UI_PetHeadIcon icon, int index)
	{
		if (null == icon)
		{
			return;
		}
		icon.Init(index);
		icon.SetLvActive(false);
		icon.DelegateClick = OnIconClick;
		icon.SetFocus(FocusIndex == index);
		icon.SetSelect(OnPitArray(index));
		icon.SetOnHunt(OnGuildHunt(index));
	}

	private void OnIconClick(UI_PetHeadIcon icon)
	{
		if (null == icon)
		{
			return;
		}
		if (DelegateClick != null)
		{
			DelegateClick.Invoke(icon);
		}
	}

	private bool OnPitArray(int index)
	{
		return CsharpSingleton<PetData>.Instance.IsPetOnArray(index);
	}
	private bool OnGuildHunt(int index)
	{
		return CsharpSingleton<PetData>.Instance.IsPetOnHunt(index);
	}
}
