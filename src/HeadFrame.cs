/*
 * Drives one frame cell: the player's current head icon, the frame overlay, the frame's name and a
 * selection marker. OnClick forwards the frame id to OnDelegateClick. A long press is caught
 * through the static UICamera.onPress hook and confirmed in Update, and it opens a tooltip for the
 * frame's ItemID. That tooltip copy is destroyed on drag, on release over the cell, or when the
 * object is destroyed.
 */
using System;
using UnityEngine;

public class HeadFrame : MonoBehaviour
{
	[SerializeField]
	private UITexture m_TextureIcon;

	[SerializeField]
	private UITexture m_SpriteFrame;

	[SerializeField]
	private UILabel m_LabelName;

	[SerializeField]
	private UISprite m_SpriteSelect;

	[SerializeField]
	private ItemTips _itemTip;

	private int m_ItemId;

	/// <summary>
	/// Unscaled time of a pending press on this cell; 0 means no press is waiting.
	/// </summary>
	private float pressTime;

	private ItemTips _CurItemTip;

	private int m_FrameID;

	public HeadFrame.DelegateClick OnDelegateClick;

	private bool _toolTipSwitch = true;

	public bool ToolTipSwitch
	{
		set
		{
			this._toolTipSwitch = value;
		}
	}

	public int FrameID
	{
		get
		{
			return this.m_FrameID;
		}
	}

	public void Init(int frameId)
	{
		this.m_FrameID = frameId;
		// The icon always shows PlayerData.Head whatever frameId is, and it is set before the null
		// check, so unknown frame ids still refresh it.
		this.m_TextureIcon.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon(PlayerData.Instance.Head)), true);
		Frame headFrame = CsharpSingleton<DataLoad>.Instance.GetHeadFrame(frameId);
		if (headFrame == null)
		{
			return;
		}
		this.m_ItemId = headFrame.ItemID;
		if (StringHelper.Valid(headFrame.Icon))
		{
			this.m_SpriteFrame.SetActiveEx(true);
			this.m_SpriteFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(headFrame.Icon), false);
		}
		else
		{
			this.m_SpriteFrame.SetActiveEx(false);
		}
		this.m_LabelName.SetTextEx(headFrame.Name);
	}

	public void Select(bool select)
	{
		this.m_SpriteSelect.SetActiveEx(select);
	}

	private void OnClick()
	{
		if (this.OnDelegateClick != null)
		{
			this.OnDelegateClick(this.FrameID);
		}
	}

	private void Update()
	{
		// Fires once per held press. For a press at 10.0, the tip opens on the first frame after
		// 10.2. pressTime is zeroed first, so the checks below run only once even when one of them
		// returns early.
		if (this.pressTime > 0f && Time.unscaledTime - this.pressTime > 0.2f)
		{
			this.pressTime = 0f;
			if (null == this._itemTip)
			{
				return;
			}
			ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(this.m_ItemId);
			if (itemData == null)
			{
				return;
			}
			Camera componentInParent = base.gameObject.GetComponentInParent<Camera>();
			if (null == componentInParent)
			{
				return;
			}
			UIWidget uiwidget = base.gameObject.GetComponent("UIWidget") as UIWidget;
			if (null == uiwidget)
			{
				return;
			}
			// The tooltip is instantiated lazily and reused until one of the destroy paths removes
			// it.
			if (null == this._CurItemTip)
			{
				this._CurItemTip = (UnityEngine.Object.Instantiate(this._itemTip) as ItemTips);
			}
			this._CurItemTip.transform.localScale = Vector3.one;
			this._CurItemTip.Init(this.m_ItemId, uiwidget, componentInParent, 1);
			this._CurItemTip.SetActiveEx(true);
		}
	}

	private void OnEnable()
	{
		// onPress is static and shared, so every enabled cell hears every press and filters by
		// object in onTooltip.
		UICamera.onPress = (UICamera.BoolDelegate)Delegate.Combine(UICamera.onPress, new UICamera.BoolDelegate(this.onTooltip));
	}

	private void OnDisable()
	{
		UICamera.onPress = (UICamera.BoolDelegate)Delegate.Remove(UICamera.onPress, new UICamera.BoolDelegate(this.onTooltip));
		this._CurItemTip.SetActiveEx(false);
	}

	private void OnDestroy()
	{
		if (null != this._CurItemTip)
		{
			UnityEngine.Object.Destroy(this._CurItemTip.gameObject);
		}
	}

	public void OnDrag()
	{
		if (null != this._CurItemTip)
		{
			UnityEngine.Object.Destroy(this._CurItemTip.gameObject);
		}
	}

	/// <summary>
	/// A press elsewhere cancels the timer and closes this cell's tip. Any release cancels the
	/// timer, but only a release on this cell closes the tip.
	/// </summary>
	public void onTooltip(GameObject obj, bool value)
	{
		if (!this._toolTipSwitch)
		{
			return;
		}
		if (value)
		{
			if (obj == base.gameObject)
			{
				this.pressTime = Time.unscaledTime;
			}
			else
			{
				this.pressTime = 0f;
				if (null != this._CurItemTip)
				{
					UnityEngine.Object.Destroy(this._CurItemTip.gameObject);
				}
			}
		}
		else
		{
			this.pressTime = 0f;
			if (obj == base.gameObject && null != this._CurItemTip)
			{
				UnityEngine.Object.Destroy(this._CurItemTip.gameObject);
			}
		}
	}

	public delegate void DelegateClick(int frameId);
}
