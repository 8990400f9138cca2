/*
 * Fills a scrollable list of set icons from a formation. Init and InitOtherInfo first ask for sets
 * that count as usable; if there are none, they take all sets and pass false to the icons. They
 * then hide every icon and fill one icon per set in dictionary order, up to the icon count. With
 * no sets at all, a tip is shown and the panel hides. The other Init overload shows one given set
 * in the first icon.
 */
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_EquipeSet : MonoBehaviour {

	[SerializeField]
	private UIScrollView m_ScrollView;							// Scroll

	public bool IsShowHandBookPath = false;

	[SerializeField]
	private List<UI_EquipeSetIcon> _listIcons = new List<UI_EquipeSetIcon>();	// 套装标签

	// Methods
	public void Init( CFormation Formation)
	{
		if( null == Formation || ListHelper.IsNullOrEmpty(_listIcons))
			return;

		// Passed to each icon as IsLevelNeed; false when only the fallback set list is used.
		bool bCanBeUsed = true;

		Dictionary<int, List<int>> dicSet = Formation.GetSetFromFormation(true);
		if( DictionaryHelper.IsNullOrEmpty(dicSet))
		{
			dicSet = Formation.GetSetFromFormation(false);
			bCanBeUsed = false;

			if (DictionaryHelper.IsNullOrEmpty(dicSet))
			{
				SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EquipeSet1"), true);
				this.SetActiveEx ( false);
				return;
			}
		}

		int nSetIndex = 0;
		HideSet();

		// Sets beyond the icon count are skipped, so only the first sets are shown.
		foreach( var kvp in dicSet) {
			if( nSetIndex < _listIcons.Count)
				InitIcon( _listIcons[ nSetIndex], kvp.Key, kvp.Value, bCanBeUsed);
			nSetIndex++;			
		}
		this.SetActiveEx ( true);
		// The scroll resets to the start after filling, so an old position does not carry over.
		SetScrow( Vector2.zero, false);
	}

	public void InitOtherInfo(CFormation Formation, CPlayer m_Player)
	{
		if (null == Formation || ListHelper.IsNullOrEmpty(_listIcons))
			return;

		bool bCanBeUsed = true;
		
		Dictionary<int, List<int>> dicSet = Formation.GetSetFromFormation(m_Player, true);
		if (DictionaryHelper.IsNullOrEmpty(dicSet))
		{
			bCanBeUsed = false;
			dicSet = Formation.GetSetFromFormation(m_Player, false);
			if (DictionaryHelper.IsNullOrEmpty(dicSet))
			{
				SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_EquipeSet1"), true);
				this.SetActiveEx(false);
				return;
			}
		}

		int nSetIndex = 0;
		HideSet();
		foreach (var kvp in dicSet)
		{
			if (nSetIndex < _listIcons.Count)
				InitIcon(_listIcons[nSetIndex], kvp.Key, kvp.Value, bCanBeUsed);
			nSetIndex++;
		}
		this.SetActiveEx(true);
		SetScrow(Vector2.zero, false);
	}

	/// <summary>
	/// 隐藏Set栏位
	/// </summary>
	void HideSet()
	{
		for (int i=0; i<_listIcons.Count; i++)
		{
			_listIcons[i].SetActiveEx(false);
		}
	}
	
	/// <summary>
	/// Needs at least one icon in the list. Only the first icon is shown, with the given set and
	/// the default level requirement.
	/// </summary>
	public void Init( int SetId, List<int> listItemIds) {
		if( null == listItemIds)
			return;

		HideSet();
		
		SetScrow( Vector2.zero, false);
		InitIcon( _listIcons[0], SetId, listItemIds);

		this.SetActiveEx ( true);
	}
	
	public void InitIcon( UI_EquipeSetIcon icon, int SetId, List<int> listItemIds, bool IsLevelNeed = true) {

		if( null == icon || null == listItemIds)
			return;
		
		icon.Init( SetId, listItemIds, IsLevelNeed);
		icon.SetActiveEx(true);
		// IsShowHandBookPath is read at each fill, so changing it needs another Init to take
		// effect.
		icon.SetHandBookButton( this.IsShowHandBookPath);
	}
	
	/// <summary>
	/// Does nothing when no scroll view is assigned.
	/// </summary>
	void SetScrow( Vector2 pos, bool updateScrowbars) {
		if( null == m_ScrollView)
			return;
		m_ScrollView.SetDragAmount( pos.x, pos.y, updateScrowbars);
	}

	public void OnCloseClick() {
		
		CsharpSingleton<GuideAgent>.Instance.EndGuide( "Embattle", "SuitClose" );
		
		SetActive( false );
	}
	
	public void SetActive( bool value) {
		this.SetActiveEx(value);
	}

}
