/*
 * One row of the arena ranking list. Init fills in the name, level, rank, head icon, optional head
 * frame, up/down arrow and VIP icon from a PVPDBData entry. It also stores the role id and name so
 * that a detail-click handler can read them from the row. Awake creates the row's VIP icon, so
 * Init must run after Awake.
 */
using clientmsg;
using System;
using UnityEngine;


public class ArenaRankIcon : MonoBehaviour
{
	public delegate void DetailHandler(ArenaRankIcon icon);

	public ArenaRankIcon.DetailHandler OnDetailClik;
	[SerializeField]
	private UILabel _LabelName;
	[SerializeField]
	private UILabel _LabelLevel;
	[SerializeField]
	private UILabel _LabelRankNum;
	[SerializeField]
	private UISprite _SpriteRankNum;
	[SerializeField]
	private UISprite _SpriteUp;
	[SerializeField]
	private UISprite _SpriteDown;
	[SerializeField]
	private UITexture _SpriteHead;
	[SerializeField]
	private UITexture _HeadFrame;
	[SerializeField]
	private UI_VIPIcon _prefabVipIcon;
	private UI_VIPIcon _vipIcon;
	private int _roleId;
	private string _roleName;

	public int RoleId
	{
		get
		{
			return this._roleId;
		}
	}

	public string RoleName
	{
		get
		{
			return this._roleName;
		}
	}

	private void Awake()
	{
		// One VIP icon is copied from the prefab for each row and parented under it. Copying the
		// prefab's name keeps Unity's "(Clone)" suffix off the copy.
		this._vipIcon = UnityEngine.Object.Instantiate(this._prefabVipIcon) as UI_VIPIcon;
		this._vipIcon.transform.InitParentAndTransform(this.transform);
		this._vipIcon.name = this._prefabVipIcon.name;
	}

	public void Init(PVPDBData data)
	{
		this._roleName = data.name;
		this._roleId = (int)data.charid;
		this._LabelName.SetTextEx(data.name);
		this._LabelLevel.SetTextEx(data.lv.ToString());
		// SetRankNum sets this label again for ranks other than 1 to 3, and hides it for ranks 1
		// to 3.
		this._LabelRankNum.SetTextEx(data.rank.ToString());
		this.SetRankNum((int)data.rank);
		this._SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)data.head)), true);
		string headFrameName = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName((int)data.headframe);
		// The frame is hidden when no valid frame name exists for the id, so a reused row does not
		// keep an earlier frame.
		if (StringHelper.Valid(headFrameName))
		{
			MTExtensions.SetActiveEx((Component)this._HeadFrame, true);
			this._HeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(headFrameName), false);
		}
		else
			MTExtensions.SetActiveEx((Component)this._HeadFrame, false);
		// Both arrows are reset first. Any status other than UP or DOWN leaves both hidden.
		MTExtensions.SetActiveEx((Component)this._SpriteDown, false);
		MTExtensions.SetActiveEx((Component)this._SpriteUp, false);
		if (data.status == PVPUpOrDown.enumPVPUpOrDown_DOWN)
		{
			MTExtensions.SetActiveEx((Component)this._SpriteDown, true);
		}
		else if (data.status == PVPUpOrDown.enumPVPUpOrDown_UP)
		{
			MTExtensions.SetActiveEx((Component)this._SpriteUp, true);
		}
		// The VIP icon is moved to a fixed local position on every Init.
		this._vipIcon.transform.localPosition = new Vector3(590f, -55f, 0.0f);
		this._vipIcon.Init((int)data.vip);
	}

	private void SetRankNum(int rank)
	{
		// Without a sprite reference, the label keeps the text Init gave it.
		if (this._SpriteRankNum == null)
			return;
		// Ranks 1 to 3 show medal sprites and hide the number. Any other value, including 0, shows
		// the number: rank 4 shows "4".
		switch (rank)
		{
		case 1:
			MTExtensions.SetActiveEx((Component)this._SpriteRankNum, true);
			this._SpriteRankNum.SetSpriteEx("jjc-1", true);
			MTExtensions.SetActiveEx((Component)this._LabelRankNum, false);
			break;
		case 2:
			MTExtensions.SetActiveEx((Component)this._SpriteRankNum, true);
			this._SpriteRankNum.SetSpriteEx("jjc-2", true);
			MTExtensions.SetActiveEx((Component)this._LabelRankNum, false);
			break;
		case 3:
			MTExtensions.SetActiveEx((Component)this._SpriteRankNum, true);
			this._SpriteRankNum.SetSpriteEx("jjc-3", true);
			MTExtensions.SetActiveEx((Component)this._LabelRankNum, false);
			break;
		default:
			MTExtensions.SetActiveEx((Component)this._LabelRankNum, true);
			this._LabelRankNum.SetTextEx(rank.ToString());
			MTExtensions.SetActiveEx((Component)this._SpriteRankNum, false);
			break;
		}
	}

	public void OnBtnDetail()
	{
		if (this.OnDetailClik == null)
			return;
		this.OnDetailClik.Invoke(this);
	}
}
