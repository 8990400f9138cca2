/*
 * Shows a relic strength entry's icon and name, and pops up a skill tooltip while the icon is
 * pressed. It listens to the global UICamera press and drag events only while enabled. A press on
 * this object creates the tip under the icon. Releasing it, pressing elsewhere or dragging
 * destroys the tip.
 */
using UnityEngine;


public class RelicStrenthAtrIcon : MonoBehaviour
{
	#region 字段

	[SerializeField]
	private UITexture _TextureIcon;		// 图标
	[SerializeField]
	private UILabel _LabelName;			// 名字

	[SerializeField]
	private SkillTips m_SkillTipsPerfab;//Tip预设

	private SkillTips m_SkillTips;

	/// <summary>
	/// Set by Init and used again to look up the strength data when the tooltip opens.
	/// </summary>
	private int _charId = 0;			//物品id

	#endregion 字段
	#region 方法
	public virtual void OnEnable()
	{
		UICamera.onPress += OnTooltip;
		UICamera.onDrag += onDrag;
	}

	public virtual void OnDisable()
	{
		UICamera.onPress -= OnTooltip;
		UICamera.onDrag -= onDrag;
		
		m_SkillTips.SetActiveEx(false);
	}

	public void Init(int index)
	{
		_charId = index;

		// If no AmuletStrength exists for the id, the method returns and the icon and label keep
		// what they showed before.
		AmuletStrength tempResult = CsharpSingleton<DataLoad>
			.Instance.GetAmuletStrengthByItemID(_charId);

		if (tempResult == null)
		{
			return;
		}

		_TextureIcon.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(tempResult.Icon), false);
		_LabelName.SetTextEx(tempResult.StrengthName);
	}

	private void onDrag(GameObject go, Vector2 delta)
	{
		if (null != m_SkillTips)
		{
			Destroy(m_SkillTips.gameObject);
		}
	}
	
	public void OnTooltip(GameObject obj, bool value)
	{
		if (value)
		{
			// Press events arrive for every object through the shared UICamera hook, so the sender
			// is compared with this object.
			if (obj == gameObject)
			{
				// Without a parent camera, no tip is created.
				Camera temCame = gameObject.GetComponentInParent<Camera>();
				if (null == temCame)
				{
					return;
				}
				m_SkillTips = Instantiate(m_SkillTipsPerfab) as SkillTips;
				m_SkillTips.transform.parent = _TextureIcon.transform;
				m_SkillTips.transform.localPosition = Vector3.zero;
				m_SkillTips.transform.localScale = Vector3.one;
				AmuletStrength tempResult = CsharpSingleton<DataLoad>
				.Instance.GetAmuletStrengthByItemID(_charId);
				if (tempResult == null)
				{
					return;
				}

				m_SkillTips.InitHandBookRelic(_charId, _TextureIcon,temCame);
			}
			else
			{
				if (null != m_SkillTips)
				{
					Destroy(m_SkillTips.gameObject);
				}
			}
			
		}
		else
		{
			if (obj == gameObject)
			{
				if (null != m_SkillTips)
				{
					Destroy(m_SkillTips.gameObject);
				}
			}

		}
	}
	#endregion 方法
}
