/*
 * Description panel for an equipment entry outside the bag, built on ItemDes. Init fills the text,
 * name, attached skill, obtain paths and pro icon from the item id, then chooses where the text
 * sits and moves the slider and scroll view back to the start.
 */
using UnityEngine;

public class UI_BookEquipDes : ItemDes
{
	#region 字段

	[SerializeField]
	private UISlider m_Slider;			//滑动条
	[SerializeField]
	private UIScrollView	_ScrowView; //滚动条
	[SerializeField]
	private SkillIcon	m_SkillIcon;//附加技能

	[SerializeField]
	private Transform m_transProPos;

	[SerializeField]
	private Transform m_transNonproPos;

	[SerializeField]
	private Transform m_transTextPro;

	[SerializeField]
	private GameObject m_ProGo;

	/// <summary>
	/// Stored by Init so SetProIconActivity can run later without being given an id.
	/// </summary>
	private int m_ItemId = 0;//物品id

	#endregion 字段
	#region 方法

	public void Init(int ItemId)
	{
		m_ItemId = ItemId;
		PadDes(ItemDes.GetNonBagItemDes(ItemId));
		SetName(ItemId);
		InitSkillIcon(ItemId);
        InitObtain(ItemId);
        SetProIcon(ItemId);
		SetObtainActive(true);

		SetProIconActivity();

		SetSlider(0f);
		if (null != _ScrowView)
		{
			_ScrowView.ResetPosition();
		}
	}

	public void SetProIconActivity()
	{
		// If any of the four references is missing, nothing is moved or shown.
		if(null == m_transNonproPos || null == m_transProPos
			|| null == m_transTextPro|| null == m_ProGo)
		{
			return;
		}
		bool tempResult = ProIconActivity(m_ItemId);

		m_ProGo.SetActiveEx(tempResult);
		// When the pro object is shown, the text takes the non-pro anchor's position; when it is
		// hidden, it takes the pro anchor's position.
		if(tempResult)
		{
			m_transTextPro.localPosition = m_transNonproPos.localPosition;
		}
		else
		{
			m_transTextPro.localPosition = m_transProPos.localPosition;
		}
	}

	/// <summary>
	/// Only the first attached skill is shown. The icon stays hidden if the item has no equip data
	/// or no attached skills.
	/// </summary>
	private void InitSkillIcon(int ItemId)
	{
		m_SkillIcon.SetActiveEx(false);
		EquipData tempEquipData = CsharpSingleton<DataLoad>.Instance.
			GetEquipData(ItemId);
		if (tempEquipData == null)
			return;
		if (tempEquipData.ListAttachSkillId.Count == 0)
			return;

		m_SkillIcon.Init(tempEquipData.ListAttachSkillId[0], 0, 0, 0);
		m_SkillIcon.SetActiveEx(true);
	}

	private void SetSlider(float value)
	{
		if (null == m_Slider)
		{
			return;
		}

		// Init passes 0 so every newly shown item starts the slider at the same value.
		m_Slider.value = value;
	}
    #endregion 方法
}
