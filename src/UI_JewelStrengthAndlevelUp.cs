/*
 * Drives a jewel detail panel with a strengthening (level-up) page, a washing page that rerolls
 * one attribute, and fuse, recast, equip and unequip buttons. Init stores a server JewelInfo and
 * fills labels from the DataLoad tables. Button handlers check hero level and costs locally, then
 * send a request through NetMsg. The matching Ack handlers, subscribed in OnEnable, write the
 * result into the hero's jewel list, point jewelInfo at that entry and redraw. A wash result stays
 * pending: AckWashJewel sets CanSave and _Savetype, and the save, page-switch, re-wash and close
 * paths ask before a good or new roll is dropped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_JewelStrengthAndlevelUp : MonoBehaviour
{
	/// <summary>
	/// Classifies the latest wash result against what the jewel already holds. GoodAttribute means
	/// the value rose and BadAttribute means it fell. NewAttribute means a positive value landed on
	/// an attribute that is none of the jewel's three base attributes. None means nothing is
	/// pending.
	/// </summary>
	private enum SaveType
	{
		GoodAttribute,
		BadAttribute,
		NewAttribute,
		None
	}

	/// <summary>
	/// From Gold on, the members take the values 9502 through 9505. They are cast to int and passed
	/// to PlayerData.GetItemFromID. When the player holds an item with that ID, it is shown and
	/// used in place of the currency cost for the selected wash tier.
	/// </summary>
	private enum JewelWashCost
	{
		None,
		Gold = 9502,
		Diamond1,
		Diamond2,
		Diamond3
	}

	/// <summary>
	/// Invoked with no arguments after the level-up, save, fuse, equip and unequip acks, so the
	/// owner can redraw its own jewel display.
	/// </summary>
	public delegate void RefreshJewel();

	/// <summary>
	/// Invoked to close the panel, either when no good or new wash is pending or after the player
	/// declines to keep it.
	/// </summary>
	public delegate void CloseThisPage();

	/// <summary>
	/// Wash tier sent with the wash request and read by SetSlider to pick the charge threshold.
	/// OnToggleValue and InitChangePage set it together with _WashType, so the two describe the
	/// same tier.
	/// </summary>
	private clientmsg.WashJewelType _EWashType;

	[SerializeField]
	private UIToggle _ToggleGold;

	[SerializeField]
	private UIToggle _ToggleDiamond1;

	[SerializeField]
	private UIToggle _ToggleDiamond2;

	[SerializeField]
	private UIToggle _ToggleDiamond3;

	[SerializeField]
	private UILabel m_LabelGold;

	[SerializeField]
	private List<ItemIcon> m_lstLevelUpCost;

	[SerializeField]
	private JewelIcon _JewelIcon;

	[SerializeField]
	private UILabel m_LabelJewelLevel;

	[SerializeField]
	private UILabel m_LabelJewelName;

	[SerializeField]
	private UILabel m_LabelLevelUpBefore;

	[SerializeField]
	private UILabel m_LabelLevelUpAfter;

	[SerializeField]
	private UILabel m_LabelChangeAfter;

	[SerializeField]
	private UILabel m_LabelMaxChange;

	[SerializeField]
	private UISprite m_SpriteCost;

	[SerializeField]
	private UISprite m_SpriteCostLevelUp;

	[SerializeField]
	private UILabel m_LabelCostLevelUp;

	[SerializeField]
	private GameObject _ChangePage;

	[SerializeField]
	private GameObject _LevelUpPage;

	[SerializeField]
	private GameObject _PutOnObj;

	[SerializeField]
	private GameObject _TakeOffObj;

	[SerializeField]
	private UISprite m_SpriteSlider1;

	[SerializeField]
	private UISprite m_SpriteSlider2;

	[SerializeField]
	private GameObject Mark;

	[SerializeField]
	private GameObject _FreeMarkObj;

	[SerializeField]
	private UI_JewelFuse _JewelFuse;

	[SerializeField]
	private UILabel m_LabelGoldHave;

	[SerializeField]
	private UILabel m_LabelDiamondHave;

	[SerializeField]
	private List<UILabel> m_lstlabelCost;

	[SerializeField]
	private UIToggle _ToggleLevelUp;

	[SerializeField]
	private UIToggle _ToggleChange;

	[SerializeField]
	private UISprite _SaveMarkObj;

	[SerializeField]
	private GameObject _SpriteCanSave;

	[SerializeField]
	private UILabel m_LabelSlider;

	[SerializeField]
	private UISprite m_SpriteFuse;

	[SerializeField]
	private UISprite m_SpriteRecast;

	[SerializeField]
	private GameObject _LevelUpEffect;

	[SerializeField]
	private GameObject _ChangeEffect;

	[SerializeField]
	private ItemIcon m_JewelWashCostIcon;

	[SerializeField]
	private GameObject m_JewelCostObj;

	[SerializeField]
	private UI_RuleTip m_Rule;

	[SerializeField]
	private UI_JewelAward m_JewelAward;

	/// <summary>
	/// The jewel being shown. After each ack it is replaced by the matching entry in the hero's
	/// m_lstJewelInfo returned by GetRoleAttributeNotClone.
	/// </summary>
	private clientmsg.JewelInfo jewelInfo;

	private JewelWashCost _WashType;

	/// <summary>
	/// True only when a diamond tier is selected and JewelPower has reached that tier's charge
	/// threshold. ChangeBtnDown then skips the diamond balance check.
	/// </summary>
	private bool _Free;

	public RefreshJewel DelegateRefreshJewel;

	public CloseThisPage DelegateClose;

	/// <summary>
	/// Set by AckWashJewel. Reset to None by Init, by a save ack, by declined dialogs and by
	/// BtnCloseSaveTip.
	/// </summary>
	private SaveType _Savetype = SaveType.None;

	/// <summary>
	/// True from a wash ack until a save ack, InitChangePage or a switch to the level-up page with
	/// nothing to prompt for. BtnSave refuses to send without it.
	/// </summary>
	private bool CanSave;

	/// <summary>
	/// Attribute text of the pending wash, built by GetTextDes in wash mode and shown inside the
	/// keep-or-discard dialogs.
	/// </summary>
	private string ChangeDes = string.Empty;

	/// <summary>
	/// Cost number most recently given to SetCostMoney. ChangeBtnDown compares it with the player's
	/// Money or Diamond.
	/// </summary>
	private int m_ChangeCost;

	/// <summary>
	/// Currency of the wash cost: 1 is checked against Money and 2 against Diamond. Any other type
	/// leaves the previous value in place.
	/// </summary>
	private int m_ChangeType;

	/// <summary>
	/// Each subscription here is removed in OnDisable, so acks only update this panel while it is
	/// active.
	/// </summary>
	private void OnEnable()
	{
		MessageDispatcher.msgAckEquipJewel += AckPutOnJewel;
		MessageDispatcher.msgAckUnEquipJewel += AckTakeOffJewel;
		MessageDispatcher.msgAckSaveWashJewel += AckSaveWash;
		MessageDispatcher.msgAckStrJewel += msgAckLevelUp;
		MessageDispatcher.msgAckWashJewel += AckWashJewel;
		MessageDispatcher.msgAckFuseJewel += AckFuse;
		PlayerData.DelegateItemUpdate += RefreshItem;
        PlayerData.DelegateItemGain += RefreshItem;
	}

	private void OnDisable()
	{
		MessageDispatcher.msgAckEquipJewel -= AckPutOnJewel;
		MessageDispatcher.msgAckUnEquipJewel -= AckTakeOffJewel;
		MessageDispatcher.msgAckSaveWashJewel -= AckSaveWash;
		MessageDispatcher.msgAckStrJewel -= msgAckLevelUp;
		MessageDispatcher.msgAckWashJewel -= AckWashJewel;
		MessageDispatcher.msgAckFuseJewel -= AckFuse;
		PlayerData.DelegateItemUpdate -= RefreshItem;
        PlayerData.DelegateItemGain -= RefreshItem;
	}

	/// <summary>
	/// Any item update or gain redraws the level-up cost, so held and needed counts stay current.
	/// The item argument itself is not used.
	/// </summary>
	private void RefreshItem(CItem item)
	{
		InitCost();
	}

	/// <summary>
	/// A null argument, or a jewel ID missing from the jewel table, returns before anything is
	/// changed. After that, the method switches to the level-up page and clears _Savetype, so a
	/// wash roll from before is no longer prompted for.
	/// </summary>
	public void Init(clientmsg.JewelInfo data)
	{
		if (data == null)
		{
			return;
		}
		jewelInfo = data;
		Jewel jewelData = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
		if (jewelData == null)
		{
			return;
		}
		_Free = false;
		m_LabelJewelLevel.SetTextEx(data.strengthLv.ToString());
		m_LabelJewelName.SetTextEx(jewelData.ItemName);
		_JewelIcon.Init(jewelData.ItemID, 0, false);
		_PutOnObj.SetActiveEx(!data.equip);
		_TakeOffObj.SetActiveEx(data.equip);
		_JewelFuse.SetActiveEx(false);
		_ToggleLevelUp.value = true;
		InitLevelUpPage();
		_Savetype = SaveType.None;
		m_LabelSlider.SetActiveEx(false);
		_LevelUpEffect.SetActiveEx(false);
		_ChangeEffect.SetActiveEx(false);
		InitCost();
		InitButtonColor();
	}

	/// <summary>
	/// Computes the wash cap for the jewel's last washed attribute. The cap is WashMax times the
	/// strength level, plus the base value and the current level's add for whichever of Attr1,
	/// Attr2 or Attr3 matches. For example, WashMax 5 at level 3 on Attr2, with Attr2Value 20 and
	/// Add2Value 6, gives 15 + 20 + 6 = 41. A non-base attribute gets only WashMax times level, so
	/// at level 0 it is 0.
	/// </summary>
	private void SetWashLabel()
	{
		JewelWash jewelWashByAttid = DataLoad.Instance.GetJewelWashByAttid((int)jewelInfo.lastWashAttrId);
		if (jewelWashByAttid == null)
		{
			return;
		}
		// May be null at level 0. In that case only the base value is added below.
		JewelStrength jewelStrengthInfo = DataLoad.Instance.GetJewelStrengthInfo((int)jewelInfo.strengthLv, (int)jewelInfo.jewelID);
		float num = 0f;
		int num2 = (int)jewelInfo.lastWashAttrId;
		Jewel jewelData = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
		if (jewelData == null)
		{
			return;
		}
		num = (float)jewelWashByAttid.WashMax * (float)jewelInfo.strengthLv;
		if (jewelData.Attr1 == num2)
		{
			if (jewelStrengthInfo != null)
			{
				num = num + (float)jewelData.Attr1Value + (float)jewelStrengthInfo.Add1Value;
			}
			else
			{
				num += (float)jewelData.Attr1Value;
			}
		}
		else if (jewelData.Attr2 == num2)
		{
			if (jewelStrengthInfo != null)
			{
				num = num + (float)jewelData.Attr2Value + (float)jewelStrengthInfo.Add2Value;
			}
			else
			{
				num += (float)jewelData.Attr2Value;
			}
		}
		else if (jewelData.Attr3 == num2)
		{
			if (jewelStrengthInfo != null)
			{
				num = num + (float)jewelData.Attr3Value + (float)jewelStrengthInfo.Add3Value;
			}
			else
			{
				num += (float)jewelData.Attr3Value;
			}
		}
		// A cap of exactly 0 hides the label instead of showing a zero bound.
		m_LabelMaxChange.SetActiveEx(0f != num);
		m_LabelMaxChange.SetTextEx(ItemHelper.GetMaxChangeSetDes(num2, (int)num, "[4eff00]"));
	}

	/// <summary>
	/// Grays the save button while no wash is pending. Grays fuse when the inventory holds no item
	/// with this jewel's ID. Grays recast only when the jewel has no washed attributes and is at
	/// level 0, the same case BtnReCast rejects.
	/// </summary>
	private void InitButtonColor()
	{
		_SaveMarkObj.ToGray(!CanSave);
		_SpriteCanSave.SetActiveEx(CanSave);
		List<CItem> itemListFromID = PlayerData.Instance.GetItemListFromID((int)jewelInfo.jewelID);
		m_SpriteFuse.ToGray(itemListFromID.IsNullOrEmpty());
		if (jewelInfo.wash == null || jewelInfo.wash.lst_attrval.IsNullOrEmpty())
		{
			if (jewelInfo.strengthLv <= 0u)
			{
				m_SpriteRecast.ToGray(true);
			}
			else
			{
				m_SpriteRecast.ToGray(false);
			}
		}
		else
		{
			m_SpriteRecast.ToGray(false);
		}
	}

	/// <summary>
	/// Shared handler for the four wash-tier toggles, checked in the order gold, diamond 1, diamond
	/// 2, diamond 3. If none is on, the previous tier and cost display are kept. Mark is still
	/// shown in that case and SetSlider still runs.
	/// </summary>
	public void OnToggleValue(bool value)
	{
		if (jewelInfo == null)
		{
			return;
		}
		Jewel jewelData = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
		if (jewelData == null)
		{
			return;
		}
		JewelWash jewelWash = DataLoad.Instance.GetJewelWash(jewelData.CostQueue);
		if (jewelWash == null)
		{
			return;
		}
		// Mark places the tier's charge threshold on the bar. It is shown by default and hidden
		// again only for gold, because gold has no threshold (SetSlider leaves it at 0).
		Mark.SetActiveEx(true);
		if (_ToggleGold.value)
		{
			CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "JewelJuniorWash");
			_EWashType = clientmsg.WashJewelType.Wash_Gold;
			SetCostMoney(jewelWash.GoldCost.ItemNum, jewelWash.GoldCost.ItemID);
			_WashType = JewelWashCost.Gold;
			Mark.SetActiveEx(false);
		}
		else if (!_ToggleDiamond1.value)
		{
			if (_ToggleDiamond2.value)
			{
				_EWashType = clientmsg.WashJewelType.Wash_Diamond2;
				_WashType = JewelWashCost.Diamond2;
				SetCostMoney(jewelWash.Diamond2Cost.ItemNum, jewelWash.Diamond2Cost.ItemID);
			}
			else if (_ToggleDiamond3.value)
			{
				_EWashType = clientmsg.WashJewelType.Wash_Diamond3;
				_WashType = JewelWashCost.Diamond3;
				SetCostMoney(jewelWash.Diamond3Cost.ItemNum, jewelWash.Diamond3Cost.ItemID);
			}
		}
		else
		{
			CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "JewelMiddleWash");
			_EWashType = clientmsg.WashJewelType.Wash_Diamond1;
			_WashType = JewelWashCost.Diamond1;
			SetCostMoney(jewelWash.Diamond1Cost.ItemNum, jewelWash.Diamond1Cost.ItemID);
		}
		SetSlider();
	}

	/// <summary>
	/// Item type 1 selects the gold sprite and type 2 the diamond sprite. Any other type keeps the
	/// previous sprite and m_ChangeType but still updates the cost number.
	/// </summary>
	private void SetCostMoney(int num, int type)
	{
		switch (type)
		{
		case 1:
			m_SpriteCost.SetSpriteEx("jinbi", false);
			m_ChangeType = 1;
			break;
		case 2:
			m_ChangeType = 2;
			m_SpriteCost.SetSpriteEx("zuanshi", false);
			break;
		}
		m_ChangeCost = num;
		m_LabelGold.SetTextEx(num.ToString());
	}

	/// <summary>
	/// Shared handler for the two page toggles. Opening the wash page needs a hero level of at
	/// least JewelWashLevel. Below that, a tip is shown, the level-up toggle is switched back on
	/// and the method returns. A pending BadAttribute roll is not prompted for when switching to
	/// level-up; it is dropped by clearing CanSave.
	/// </summary>
	public void On_ToggleValue(bool value)
	{
		if (_ToggleChange.value)
		{
			CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
			if (roleAttribute == null)
			{
				return;
			}
			if ((int)roleAttribute.Level < DataLoad.Instance.enumValue("JewelWashLevel"))
			{
				SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_ActivityDifficulty2").FormatEx(DataLoad.Instance.enumValue("JewelWashLevel")));
				_ToggleLevelUp.value = true;
				return;
			}
			CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "JewelWash");
			_ChangePage.SetActiveEx(true);
			m_LabelChangeAfter.SetTextEx(string.Empty);
			_LevelUpPage.SetActiveEx(false);
			_JewelFuse.SetActiveEx(false);
			InitChangePage();
		}
		if (_ToggleLevelUp.value)
		{
			// Reported to GuideAgent before any other step here, like the other EndGuide calls
			// that open button handlers.
			CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "JewelStrenth");
			if (_Savetype == SaveType.GoodAttribute)
			{
				SceneCommon.Instance.OpenMessageBoxJewelYesNo(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp11"), ChangeDes, BtnYesNo, null);
			}
			else if (_Savetype == SaveType.NewAttribute)
			{
				SceneCommon.Instance.OpenMessageBoxJewelYesNo(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp13"), ChangeDes, BtnYesNo, null);
			}
			// The page is switched even while the dialog is open. CanSave is kept while that
			// dialog is pending, so a "yes" answer can still send the save request.
			else
			{
				CanSave = false;
			}
			_LevelUpPage.SetActiveEx(true);
			_ChangePage.SetActiveEx(false);
			_JewelFuse.SetActiveEx(false);
			InitLevelUpPage();
		}
	}

	/// <summary>
	/// Refuses only when the jewel has no washed attributes and is still at level 0. Otherwise it
	/// asks for confirmation, and Recast sends the request.
	/// </summary>
	public void BtnReCast()
	{
		_JewelFuse.SetActiveEx(false);
		if (jewelInfo.wash == null || jewelInfo.wash.lst_attrval.IsNullOrEmpty())  
		{
			if (jewelInfo.strengthLv <= 0u)
			{
				SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp5"));
				return;
			}
		}
		SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp6"), Recast);
	}

	/// <summary>
	/// Does nothing if the dialog was declined or no formation is set. Each request below picks its
	/// target the same way.
	/// </summary>
	private void Recast(bool value, object parm)
	{
		if (value && EmbattleData.Instance.Formation != null)
		{
			CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
			if (roleAttribute == null)
			{
				return;
			}
			Job job = DataLoad.Instance.GetJob((int)roleAttribute.Profession);
			if (job == null)
			{
				return;
			}
			// A negative HeroIndex sends the job's profession with the trailing flag true.
			// Otherwise the formation's hero index is sent.
			if (EmbattleData.Instance.Formation.HeroIndex < 0)
			{
				NetMsg.Instance.SendmsgReqRecoinJewel((uint)job.Profession, jewelInfo.jewelID, true);
			}
			else
			{
				NetMsg.Instance.SendmsgReqRecoinJewel((uint)EmbattleData.Instance.Formation.HeroIndex, jewelInfo.jewelID);
			}
		}
	}

	/// <summary>
	/// Needs at least one item with this jewel's ID in the inventory. The preview labels are
	/// cleared so the fuse overlay does not sit over stale level-up or wash text. AckFuse handles
	/// the reply.
	/// </summary>
	public void BtnFuse()
	{
		List<CItem> itemListFromID = PlayerData.Instance.GetItemListFromID((int)jewelInfo.jewelID);
		if (itemListFromID.IsNullOrEmpty())
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp1"));
			return;
		}
		m_LabelChangeAfter.SetTextEx(string.Empty);
		m_LabelLevelUpAfter.SetTextEx(string.Empty);
		_JewelFuse.SetActiveEx(true);
		_JewelFuse.Init(itemListFromID, (int)jewelInfo.jewelID, (int)jewelInfo.strengthLv);
	}

	/// <summary>
	/// Checks the hero level against the jewel's LevelNeed before anything else. On an already
	/// equipped jewel, it only closes the fuse overlay and sends nothing.
	/// </summary>
	public void BtnPutOn()
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "JewelEquip");
		if (EmbattleData.Instance.Formation == null)
		{
			return;
		}
		CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
		if (roleAttribute == null)
		{
			return;
		}
		Jewel jewelData = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
		if (jewelData == null)
		{
			return;
		}
		if ((int)roleAttribute.Level < jewelData.LevelNeed)
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp8").FormatEx(jewelData.LevelNeed));
			return;
		}
		_JewelFuse.SetActiveEx(false);
		if (!jewelInfo.equip)
		{
			Job job = DataLoad.Instance.GetJob((int)roleAttribute.Profession);
			if (job == null)
			{
				return;
			}
			if (EmbattleData.Instance.Formation.HeroIndex < 0)
			{
				NetMsg.Instance.SendmsgReqEquipJewel((uint)job.Profession, jewelInfo.jewelID, true);
			}
			else
			{
				NetMsg.Instance.SendmsgReqEquipJewel((uint)EmbattleData.Instance.Formation.HeroIndex, jewelInfo.jewelID);
			}
		}
	}

	/// <summary>
	/// Sends the unequip request only when the jewel is marked equipped. AckTakeOffJewel handles
	/// the reply.
	/// </summary>
	public void BtnTakeOff()
	{
		_JewelFuse.SetActiveEx(false);
		if (jewelInfo.equip && EmbattleData.Instance.Formation != null)
		{
			CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
			if (roleAttribute == null)
			{
				return;
			}
			Job job = DataLoad.Instance.GetJob((int)roleAttribute.Profession);
			if (job == null)
			{
				return;
			}
			if (EmbattleData.Instance.Formation.HeroIndex < 0)
			{
				NetMsg.Instance.SendmsgReqUnEquipJewel((uint)job.Profession, jewelInfo.jewelID, true);
			}
			else
			{
				NetMsg.Instance.SendmsgReqUnEquipJewel((uint)EmbattleData.Instance.Formation.HeroIndex, jewelInfo.jewelID);
			}
		}
	}

	/// <summary>
	/// Bad and new rolls are confirmed before saving. Good rolls, and the None state, go straight
	/// to BtnSave, which still requires CanSave.
	/// </summary>
	public void SaveBtnDown()
	{
		if (_Savetype == SaveType.BadAttribute)
		{
			SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp12"), SaveYesNo);
		}
		else if (_Savetype == SaveType.NewAttribute)
		{
			SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp13"), SaveYesNo);
		}
		else
		{
			BtnSave();
		}
	}

	/// <summary>
	/// Declining clears _Savetype but leaves CanSave true. A later press of save therefore saves
	/// with no prompt.
	/// </summary>
	private void SaveYesNo(bool value, object parm)
	{
		if (value)
		{
			BtnSave();
		}
		else
		{
			_Savetype = SaveType.None;
		}
	}

	/// <summary>
	/// Shows a tip and sends nothing while no wash result is pending. AckSaveWash handles the
	/// reply.
	/// </summary>
	public void BtnSave()
	{
		if (!CanSave)
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp9"));
			return;
		}
		if (EmbattleData.Instance.Formation != null)
		{
			CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
			if (roleAttribute == null)
			{
				return;
			}
			Job job = DataLoad.Instance.GetJob((int)roleAttribute.Profession);
			if (job == null)
			{
				return;
			}
			if (EmbattleData.Instance.Formation.HeroIndex < 0)
			{
				NetMsg.Instance.SendmsgReqSaveWashJewel((uint)job.Profession, jewelInfo.jewelID, true);
			}
			else
			{
				NetMsg.Instance.SendmsgReqSaveWashJewel((uint)EmbattleData.Instance.Formation.HeroIndex, jewelInfo.jewelID);
			}
		}
	}

	/// <summary>
	/// Draws the wash charge bar for the selected tier. Gold fills only the first bar, with
	/// PlayerData.JewelPower over JewelWashChargeMax. A diamond tier uses its charge threshold.
	/// With JewelPower at or below the threshold, the first bar shows the power. Above it, the
	/// first bar shows the threshold and the second the power. Reaching the threshold makes the
	/// wash free. For example, with max 1000, need 400 and power 600, the bars fill to 0.4 and 0.6.
	/// </summary>
	public void SetSlider()
	{
		int num = 0;
		m_JewelCostObj.SetActiveEx(false);
		m_LabelSlider.SetActiveEx(true);
		_Free = false;
		Jewel jewelData = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
		if (jewelData == null)
		{
			return;
		}
		JewelWash jewelWash = DataLoad.Instance.GetJewelWash(jewelData.CostQueue);
		if (jewelWash == null)
		{
			return;
		}
		m_LabelGold.SetParentActiveEx(true);
		_FreeMarkObj.SetActiveEx(false);
		// Gold has no case here, so num stays 0 for it.
		switch (_EWashType)
		{
		case clientmsg.WashJewelType.Wash_Diamond1:
			num = jewelWash.DiamondChargeNeed1;
			break;
		case clientmsg.WashJewelType.Wash_Diamond2:
			num = jewelWash.DiamondChargeNeed2;
			break;
		case clientmsg.WashJewelType.Wash_Diamond3:
			num = jewelWash.DiamondChargeNeed3;
			break;
		}
		if (_EWashType == clientmsg.WashJewelType.Wash_Gold)
		{
			_Free = false;
			m_SpriteSlider2.fillAmount = 0f;
			m_LabelSlider.SetActiveEx(false);
			m_SpriteSlider1.fillAmount = (float)PlayerData.Instance.JewelPower / DataLoad.Instance.enumNumber("JewelWashChargeMax");
		}
		else if ((int)PlayerData.Instance.JewelPower <= num)
		{
			m_SpriteSlider2.fillAmount = 0f;
			m_SpriteSlider1.fillAmount = (float)PlayerData.Instance.JewelPower / DataLoad.Instance.enumNumber("JewelWashChargeMax");
		}
		else
		{
			m_SpriteSlider1.fillAmount = (float)num / DataLoad.Instance.enumNumber("JewelWashChargeMax");
			m_SpriteSlider2.fillAmount = (float)PlayerData.Instance.JewelPower / DataLoad.Instance.enumNumber("JewelWashChargeMax");
		}

		// NGUI color tags render the text as power/threshold, for example 600/400.
		m_LabelSlider.SetTextEx(string.Concat(new object[]{"[f600ff]", PlayerData.Instance.JewelPower, "[-]/[4eff00]", num, "[-]"}));

		// Maps the threshold fraction 0..1 linearly onto x from -134 to 134. A need of 400 out of
		// 1000 gives -134 + 268 * 0.4 = -26.8.
		float num2 = -134f + 268f * ((float)num / DataLoad.Instance.enumNumber("JewelWashChargeMax"));
		Mark.transform.localPosition = new Vector3(num2, 27f, 0f);
		if (_EWashType != clientmsg.WashJewelType.Wash_Gold)
		{
			// Power equal to the threshold already counts as free here, although the bar above
			// drew it in the first branch.
			if ((int)PlayerData.Instance.JewelPower >= num)
			{
				m_LabelGold.SetParentActiveEx(false);
				_FreeMarkObj.SetActiveEx(true);
				_Free = true;
			}
			else
			{
				// A held item with the tier's ID is shown in place of the currency cost, and only
				// when the wash is not free.
				CItem itemFromID = PlayerData.Instance.GetItemFromID((int)_WashType);
				if (itemFromID != null)
				{
					m_JewelCostObj.SetActiveEx(true);
					m_LabelGold.SetParentActiveEx(false);
					m_JewelWashCostIcon.Init((int)itemFromID.ItemID, (int)itemFromID.ItemNum);
					m_JewelWashCostIcon.SetActiveEx(true);
				}
			}
		}
		else
		{
			CItem itemFromID2 = PlayerData.Instance.GetItemFromID((int)_WashType);
			if (itemFromID2 != null)
			{
				m_JewelCostObj.SetActiveEx(true);
				m_LabelGold.SetParentActiveEx(false);
				m_JewelWashCostIcon.Init((int)itemFromID2.ItemID, (int)itemFromID2.ItemNum);
				m_JewelWashCostIcon.SetActiveEx(true);
			}
		}
	}

	/// <summary>
	/// Runs each time the wash page opens. It resets the tier to gold and clears CanSave, but not
	/// _Savetype. _EWashType must be set before SetSlider, which reads it. SetCostMoney then
	/// overwrites the cost display with the gold tier's cost.
	/// </summary>
	private void InitChangePage()
	{
		List<int> attid = new List<int>();
		List<int> value = new List<int>();
		// Empty lists make GetTextDes print the current totals only, with no change values.
		m_LabelLevelUpBefore.SetTextEx(GetTextDes((int)jewelInfo.strengthLv, attid, value));
		m_LabelMaxChange.SetTextEx(string.Empty);
		CanSave = false;
		_LevelUpEffect.SetActiveEx(false);
		_ChangeEffect.SetActiveEx(false);
		m_JewelWashCostIcon.SetActiveEx(false);
		_EWashType = clientmsg.WashJewelType.Wash_Gold;
		_WashType = JewelWashCost.Gold;
		_ToggleGold.value = true;
		Jewel jewelData = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
		if (jewelData == null)
		{
			return;
		}
		JewelWash jewelWash = DataLoad.Instance.GetJewelWash(jewelData.CostQueue);
		if (jewelWash == null)
		{
			return;
		}
		SetSlider();
		SetCostMoney(jewelWash.GoldCost.ItemNum, jewelWash.GoldCost.ItemID);
		Mark.SetActiveEx(false);
		InitButtonColor();
		SetWashLabel();
	}

	/// <summary>
	/// At the maximum level, the next-level label shows the max tip and the cost display is not
	/// redrawn.
	/// </summary>
	private void InitLevelUpPage()
	{
		_LevelUpEffect.SetActiveEx(false);
		_ChangeEffect.SetActiveEx(false);
		ShowNowLevelText(jewelInfo);
		ShowNextLevelUpText(jewelInfo);
		if (DataLoad.Instance.MaxAlready((int)jewelInfo.jewelID, (int)(jewelInfo.strengthLv + 1u)))
		{
			m_LabelLevelUpAfter.SetTextEx(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp2"));
		}
		else
		{
			InitCost();
		}
	}

	/// <summary>
	/// Hides every cost slot and then fills in the costs for the next strength level. This indexes
	/// m_lstLevelUpCost with m_lstlabelCost's count, so both lists need the same length. Costs of
	/// type 1 or 2 go to the single currency sprite and label. Any other type is an item shown in
	/// the first slot as held/needed, green when enough and red otherwise. For example, needing 5
	/// while holding 3 gives a red 3 over a green 5.
	/// </summary>
	private void InitCost()
	{
		for (int i = 0; i < m_lstlabelCost.Count; i++)
		{
			m_lstlabelCost[i].SetActiveEx(false);
			m_lstLevelUpCost[i].SetActiveEx(false);
		}
		JewelStrength oneJewelStrength = DataLoad.Instance.GetOneJewelStrength((int)jewelInfo.jewelID, (int)(jewelInfo.strengthLv + 1u));
		// With no row for the next level, the slots stay hidden.
		if (oneJewelStrength == null)
		{
			return;
		}
		if (oneJewelStrength.Cost1Num != 0)
		{
			if (oneJewelStrength.Cost1 == 1 || oneJewelStrength.Cost1 == 2)
			{
				if (oneJewelStrength.Cost1 == 1)
				{
					m_SpriteCostLevelUp.SetSpriteEx("jinbi", false);
				}
				else if (oneJewelStrength.Cost1 == 2)
				{
					m_SpriteCostLevelUp.SetSpriteEx("zuanshi", false);
				}
				m_LabelCostLevelUp.SetTextEx(oneJewelStrength.Cost1Num.ToString());
			}
			else
			{
				m_lstLevelUpCost[0].Init(oneJewelStrength.Cost1, 0, 0);
				int text = 0;
				text = PlayerData.Instance.GetItemNumFromID(oneJewelStrength.Cost1);
				if (text >= oneJewelStrength.Cost1Num)
				{
					m_lstlabelCost[0].SetTextEx(string.Concat(new object[]{"[4eff00]", text, "[-]/[4eff00]", oneJewelStrength.Cost1Num}));
				}
				else
				{
					m_lstlabelCost[0].SetTextEx(string.Concat(new object[]{"[ff0000]", text, "[-]/[4eff00]", oneJewelStrength.Cost1Num}));
				}
				m_lstlabelCost[0].SetActiveEx(true);
				m_lstLevelUpCost[0].SetActiveEx(true);
			}
		}
		if (oneJewelStrength.Cost2Num != 0)
		{
			if (oneJewelStrength.Cost2 == 1 || oneJewelStrength.Cost2 == 2)
			{
				if (oneJewelStrength.Cost2 == 1)
				{
					m_SpriteCostLevelUp.SetSpriteEx("jinbi", false);
				}
				else if (oneJewelStrength.Cost2 == 2)
				{
					m_SpriteCostLevelUp.SetSpriteEx("zuanshi", false);
				}
				m_LabelCostLevelUp.SetTextEx(oneJewelStrength.Cost2Num.ToString());
			}
			else
			{
				m_lstLevelUpCost[0].Init(oneJewelStrength.Cost2, 0, 0);
				int text2 = 0;
				text2 = PlayerData.Instance.GetItemNumFromID(oneJewelStrength.Cost2);
				if (text2 >= oneJewelStrength.Cost2Num)
				{
					m_lstlabelCost[0].SetTextEx(string.Concat(new object[]{"[4eff00]", text2, "[-]/[4eff00]", oneJewelStrength.Cost2Num}));
				}
				else
				{
					m_lstlabelCost[0].SetTextEx(string.Concat(new object[]{"[ff0000]", text2, "[-]/[4eff00]", oneJewelStrength.Cost2Num}));
				}
				m_lstlabelCost[0].SetActiveEx(true);
				m_lstLevelUpCost[0].SetActiveEx(true);
			}
		}
	}

	/// <summary>
	/// Builds the attribute text by summing values per attribute ID. Washed values come from
	/// jewelInfo.wash. Each nonzero base attribute adds its base value, plus the level's add once
	/// strengthLv is above 0. The attid and value4 pairs are then merged in as changes. In level-up
	/// mode (iswash false) every washed value counts, and each change is shown next to a total that
	/// already includes it.
	/// </summary>
	private string GetTextDes(int strengthLv, List<int> attid, List<int> value4, bool iswash = false)
	{
		Jewel jewelData = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
		if (jewelData == null)
		{
			return string.Empty;
		}
		string text = string.Empty;
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		if (jewelInfo.wash != null && !jewelInfo.wash.lst_attrval.IsNullOrEmpty())
		{
			if (!iswash)
			{
				foreach (clientmsg.SingleAttrVal current in jewelInfo.wash.lst_attrval)
				{
					if (dictionary.ContainsKey((int)current.attrId))
					{
						dictionary[(int)current.attrId] += (int)current.val;
					}
					else
					{
						dictionary[(int)current.attrId] = (int)current.val;
					}
				}
			}
			else if (attid.Count >= 1)
			{
				if (attid[0] == jewelData.Attr1 || attid[0] == jewelData.Attr2 || attid[0] == jewelData.Attr3)
				{
					foreach (clientmsg.SingleAttrVal current2 in jewelInfo.wash.lst_attrval)
					{
						if (dictionary.ContainsKey((int)current2.attrId))
						{
							dictionary[(int)current2.attrId] += (int)current2.val;
						}
						else
						{
							dictionary[(int)current2.attrId] = (int)current2.val;
						}
					}
				}
				else
				{
					foreach (clientmsg.SingleAttrVal current3 in jewelInfo.wash.lst_attrval)
					{
						if ((long)current3.attrId == jewelData.Attr1 || (long)current3.attrId == jewelData.Attr2 || (long)current3.attrId == jewelData.Attr3)
						{
							if (dictionary.ContainsKey((int)current3.attrId))
							{
								dictionary[(int)current3.attrId] += (int)current3.val;
							}
							else
							{
								dictionary[(int)current3.attrId] = (int)current3.val;
							}
						}
						else if ((long)current3.attrId == attid[0])
						{
							if (dictionary.ContainsKey((int)current3.attrId))
							{
								dictionary[(int)current3.attrId] += (int)current3.val;
							}
							else
							{
								dictionary[(int)current3.attrId] = (int)current3.val;
							}
						}
					}
				}
			}
		}
		// Level 0 uses base values only and needs no strength row. Above 0, a missing strength row
		// returns empty text.
		if (strengthLv == 0)
		{
			if (jewelData.Attr1 != 0)
			{
				if (dictionary.ContainsKey(jewelData.Attr1))
				{
					dictionary[jewelData.Attr1] += jewelData.Attr1Value;
				}
				else
				{
					dictionary[jewelData.Attr1] = jewelData.Attr1Value;
				}
			}
            if (jewelData.Attr2 != 0)
			{
				if (dictionary.ContainsKey(jewelData.Attr2))
				{
					dictionary[jewelData.Attr2] += jewelData.Attr2Value;
				}
				else
				{
					dictionary[jewelData.Attr2] = jewelData.Attr2Value;
				}
			}
			if (jewelData.Attr3 != 0)
			{
				if (dictionary.ContainsKey(jewelData.Attr3))
				{
					dictionary[jewelData.Attr3] += jewelData.Attr3Value;
				}
				else
				{
					dictionary[jewelData.Attr3] = jewelData.Attr3Value;
				}
			}
		}
		else
		{
			JewelStrength jewelStrengthInfo = DataLoad.Instance.GetJewelStrengthInfo(strengthLv, (int)jewelInfo.jewelID);
			if (jewelStrengthInfo == null)
			{
				return string.Empty;
			}
			if (jewelData.Attr1 != 0)
			{
				if (dictionary.ContainsKey(jewelData.Attr1))
				{
					dictionary[jewelData.Attr1] += jewelData.Attr1Value + jewelStrengthInfo.Add1Value;
				}
				else
				{
					dictionary[jewelData.Attr1] = jewelData.Attr1Value + jewelStrengthInfo.Add1Value;
				}
			}
			if (jewelData.Attr2 != 0)
			{
				if (dictionary.ContainsKey(jewelData.Attr2))
				{
					dictionary[jewelData.Attr2] += jewelData.Attr2Value + jewelStrengthInfo.Add2Value;
				}
				else
				{
					dictionary[jewelData.Attr2] = jewelData.Attr2Value + jewelStrengthInfo.Add2Value;
				}
			}
			if (jewelData.Attr3 != 0)
			{
				if (dictionary.ContainsKey(jewelData.Attr3))
				{
					dictionary[jewelData.Attr3] += jewelData.Attr3Value + jewelStrengthInfo.Add3Value;
				}
				else
				{
					dictionary[jewelData.Attr3] = jewelData.Attr3Value + jewelStrengthInfo.Add3Value;
				}
			}
		}
		List<int> list = new List<int>();
		if (dictionary.Count != 0)
		{
			// Attribute IDs from attid that are not yet present are added with their change as the
			// value and remembered in list. Their shown total is then just the change.
			if (!attid.IsNullOrEmpty() && !value4.IsNullOrEmpty())
			{
				for (int i = 0; i < attid.Count; i++)
				{
					if (!dictionary.ContainsKey(attid[i]))
					{
						list.Add(attid[i]);
						dictionary[attid[i]] = value4[i];
					}
				}
			}
			foreach (KeyValuePair<int, int> current4 in dictionary)
			{
				// Key 0 is skipped, which hides the zero Add IDs that ShowNextLevelUpText may pass
				// in.
				if (current4.Key != 0)
				{
					bool flag = false;
					for (int j = 0; j < attid.Count; j++)
					{
						if (attid[j] == current4.Key)
						{
							// In a wash preview, a present attribute shows its total plus the
							// rolled change. For example, a total of 30 with a +4 roll shows 34
							// with 4 as the change.
							if (iswash)
							{
								if (!list.Contains(attid[j]))
								{
									text += ItemHelper.GetJewelSetDes(attid[j], dictionary[attid[j]] + value4[j], "[ffe400]", value4[j]);
								}
								else
								{
									text += ItemHelper.GetJewelSetDes(attid[j], dictionary[attid[j]], "[ffe400]", value4[j]);
								}
							}
							else
							{
								text += ItemHelper.GetJewelSetDes(attid[j], dictionary[attid[j]], "[ffe400]", value4[j]);
							}
							flag = true;
							break;
						}
					}
					if (!flag)
					{
						text += ItemHelper.GetJewelSetDes(current4.Key, current4.Value, "[ffe400]", 0);
					}
				}
			}
		}
		else if (!attid.IsNullOrEmpty() && !value4.IsNullOrEmpty())
		{
			for (int k = 0; k < attid.Count; k++)
			{
				dictionary[attid[k]] = value4[k];
			}
			foreach (KeyValuePair<int, int> current5 in dictionary)
			{
				text += ItemHelper.GetJewelSetDes(current5.Key, current5.Value, "[ffe400]", 0);
			}
		}
		return text;
	}

	/// <summary>
	/// A null argument leaves the label unchanged. Otherwise the label shows the current totals
	/// with no changes.
	/// </summary>
	private void ShowNowLevelText(clientmsg.JewelInfo data)
	{
		if (data == null)
		{
			return;
		}
		List<int> attid = new List<int>();
		List<int> value = new List<int>();
		m_LabelLevelUpBefore.SetTextEx(GetTextDes((int)data.strengthLv, attid, value));
	}

	/// <summary>
	/// Shows the next level's totals with the per-attribute gain over the current level. For
	/// example, Add1Value 10 now and 16 next gives +6. At level 0, where there is no current row,
	/// the next row's full values are the gains. When MaxAlready is false, this expects a strength
	/// row for the next level.
	/// </summary>
	private void ShowNextLevelUpText(clientmsg.JewelInfo data)
	{
		JewelStrength jewelStrength = null;
		List<int> list = new List<int>();
		List<int> list2 = new List<int>();
		JewelStrength jewelStrengthInfo = DataLoad.Instance.GetJewelStrengthInfo((int)data.strengthLv, (int)data.jewelID);
		if (DataLoad.Instance.MaxAlready((int)data.jewelID, (int)(data.strengthLv + 1u)))
		{
			m_LabelLevelUpAfter.SetTextEx(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp2"));
		}
		else
		{
			jewelStrength = DataLoad.Instance.GetJewelStrengthInfo((int)(data.strengthLv + 1u), (int)data.jewelID);
			if (jewelStrengthInfo != null)
			{
				list.Add(jewelStrength.Add1);
				list2.Add(jewelStrength.Add1Value - jewelStrengthInfo.Add1Value);
				list.Add(jewelStrength.Add2);
				list2.Add(jewelStrength.Add2Value - jewelStrengthInfo.Add2Value);
				list.Add(jewelStrength.Add3);
				list2.Add(jewelStrength.Add3Value - jewelStrengthInfo.Add3Value);
			}
			else
			{
				list.Add(jewelStrength.Add1);
				list2.Add(jewelStrength.Add1Value);
				list.Add(jewelStrength.Add2);
				list2.Add(jewelStrength.Add2Value);
				list.Add(jewelStrength.Add3);
				list2.Add(jewelStrength.Add3Value);
			}
			m_LabelLevelUpAfter.SetTextEx(GetTextDes((int)(data.strengthLv + 1u), list, list2));
		}
	}

	/// <summary>
	/// Checks run in order: the global JewelStrenthLevel, the maximum level, the next level's row,
	/// and that row's LevelNeed. Each held amount is then read by cost type: 1 reads Money, 2 reads
	/// Diamond, anything else reads the item count. A currency shortfall opens the matching
	/// purchase dialog before any item shortfall is reported.
	/// </summary>
	public void LevelUpBtnDown()
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "JewelStrenthConfirm");
		if (EmbattleData.Instance.Formation == null)
		{
			return;
		}
		CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
		if (roleAttribute == null)
		{
			return;
		}
		if ((int)roleAttribute.Level < DataLoad.Instance.enumValue("JewelStrenthLevel"))
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_ActivityDifficulty2").FormatEx(DataLoad.Instance.enumValue("JewelStrenthLevel")));
			return;
		}
		if (DataLoad.Instance.MaxAlready((int)jewelInfo.jewelID, (int)(jewelInfo.strengthLv + 1u)))
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp2"));
			return;
		}
		JewelStrength oneJewelStrength = DataLoad.Instance.GetOneJewelStrength((int)jewelInfo.jewelID, (int)(jewelInfo.strengthLv + 1u));
		if (oneJewelStrength == null)
		{
			return;
		}
		if ((int)roleAttribute.Level < oneJewelStrength.LevelNeed)
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp8").FormatEx(oneJewelStrength.LevelNeed));
			return;
		}
		int num = 0;
		int num2 = 0;
		if (oneJewelStrength.Cost1 == 1)
		{
			num = PlayerData.Instance.Money;
		}
		else if (oneJewelStrength.Cost1 == 2)
		{
			num = PlayerData.Instance.Diamond;
		}
		else
		{
			num = PlayerData.Instance.GetItemNumFromID(oneJewelStrength.Cost1);
		}
		if (oneJewelStrength.Cost2 == 1)
		{
			num2 = PlayerData.Instance.Money;
		}
		else if (oneJewelStrength.Cost2 == 2)
		{
			num2 = PlayerData.Instance.Diamond;
		}
		else
		{
			num2 = PlayerData.Instance.GetItemNumFromID(oneJewelStrength.Cost2);
		}
		if (oneJewelStrength.Cost1 == 1 && num < oneJewelStrength.Cost1Num)
		{
			SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, true);

			return;
		}
		if (oneJewelStrength.Cost1 == 2 && num < oneJewelStrength.Cost1Num)
		{
			SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, true);
			return;
		}
		if (oneJewelStrength.Cost2 == 1 && num2 < oneJewelStrength.Cost2Num)
		{
			SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, true);
			return;
		}
		if (oneJewelStrength.Cost2 == 2 && num2 < oneJewelStrength.Cost2Num)
		{
			SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, true);
			return;
		}
		// Every currency cost is covered by this point, so a remaining shortfall can only be an
		// item. That opens the material box instead.
		if (num < oneJewelStrength.Cost1Num || num2 < oneJewelStrength.Cost2Num)
		{
			SceneCommon.Instance.GetNeedMaterialByLimitBox(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp4"));
			return;
		}
		Job job = DataLoad.Instance.GetJob((int)roleAttribute.Profession);
		if (job == null)
		{
			return;
		}
		if (EmbattleData.Instance.Formation.HeroIndex < 0)
		{
			NetMsg.Instance.SendmsgReqStrJewel((uint)job.Profession, jewelInfo.jewelID, true);
		}
		else
		{
			NetMsg.Instance.SendmsgReqStrJewel((uint)EmbattleData.Instance.Formation.HeroIndex, jewelInfo.jewelID);
		}
	}

	/// <summary>
	/// With a good roll pending, the player is asked whether to keep it first. Answering yes saves
	/// and answering no clears _Savetype. Neither answer sends the new wash, so the button must be
	/// pressed again.
	/// </summary>
	public void BtnDownChange()
	{
		if (_Savetype == SaveType.GoodAttribute)
		{
			SceneCommon.Instance.OpenMessageBoxJewelYesNo(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp11"), ChangeDes, BtnYesNo, null);
		}
		else
		{
			ChangeBtnDown();
		}
	}

	/// <summary>
	/// Shared by the re-wash and page-switch prompts. Yes saves through BtnSave; no drops the
	/// prompt state.
	/// </summary>
	private void BtnYesNo(bool value, object parm)
	{
		if (value)
		{
			BtnSave();
		}
		else
		{
			_Savetype = SaveType.None;
		}
	}

	/// <summary>
	/// A jewel at level 0 cannot be washed, and the hero must reach JewelWashLevel. A held item
	/// matching the tier's ID skips the currency check. Otherwise gold checks Money and diamond
	/// checks Diamond, unless the charge has made the wash free.
	/// </summary>
	public void ChangeBtnDown()
	{
		if (EmbattleData.Instance.Formation == null)
		{
			return;
		}
		if (jewelInfo.strengthLv == 0u)
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp20"));
			return;
		}
		CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
		if (roleAttribute == null)
		{
			return;
		}
		if ((int)roleAttribute.Level < DataLoad.Instance.enumValue("JewelWashLevel"))
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_ActivityDifficulty2").FormatEx(DataLoad.Instance.enumValue("JewelWashLevel")));
			return;
		}
		CItem itemFromID = PlayerData.Instance.GetItemFromID((int)_WashType);
		if (itemFromID == null)
		{
			if (m_ChangeType == 1)
			{
				if ((int)PlayerData.Instance.Money < m_ChangeCost)
				{
					SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
					return;
				}
			}
			else if (!_Free && (int)PlayerData.Instance.Diamond < m_ChangeCost)
			{
				SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, false);
				return;
			}
		}
		Job job = DataLoad.Instance.GetJob((int)roleAttribute.Profession);
		if (job == null)
		{
			return;
		}
        if (EmbattleData.Instance.Formation.HeroIndex < 0)
		{
			// Passes the current tier with the request. The flag is true only on the profession
			// path.
			NetMsg.Instance.SendmsgReqWashJewel((uint)job.Profession, jewelInfo.jewelID, true, _EWashType);
		}
		else
		{
			NetMsg.Instance.SendmsgReqWashJewel((uint)EmbattleData.Instance.Formation.HeroIndex, jewelInfo.jewelID, false, _EWashType);
		}
	}

	/// <summary>
	/// Runs the same checks as LevelUpBtnDown but sends the request with its final argument true.
	/// The ack's onekey flag then picks the sound.
	/// </summary>
	public void OneKeyStrength()
	{
		if (EmbattleData.Instance.Formation == null)
		{
			return;
		}
		CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
		if (roleAttribute == null)
		{
			return;
		}
		if ((int)roleAttribute.Level < DataLoad.Instance.enumValue("JewelStrenthLevel"))
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_ActivityDifficulty2").FormatEx(DataLoad.Instance.enumValue("JewelStrenthLevel")));
			return;
		}
		if (DataLoad.Instance.MaxAlready((int)jewelInfo.jewelID, (int)(jewelInfo.strengthLv + 1u)))
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp2"));
			return;
		}
		JewelStrength oneJewelStrength = DataLoad.Instance.GetOneJewelStrength((int)jewelInfo.jewelID, (int)(jewelInfo.strengthLv + 1u));
		if (oneJewelStrength == null)
		{
			return;
		}
		if ((int)roleAttribute.Level < oneJewelStrength.LevelNeed)
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp8").FormatEx(oneJewelStrength.LevelNeed));
			return;
		}
		int num = 0;
		int num2 = 0;
		if (oneJewelStrength.Cost1 == 1)
		{
			num = PlayerData.Instance.Money;
		}
		else if (oneJewelStrength.Cost1 == 2)
		{
			num = PlayerData.Instance.Diamond;
		}
		else
		{
			num = PlayerData.Instance.GetItemNumFromID(oneJewelStrength.Cost1);
		}
		if (oneJewelStrength.Cost2 == 1)
		{
			num2 = PlayerData.Instance.Money;
		}
		else if (oneJewelStrength.Cost2 == 2)
		{
			num2 = PlayerData.Instance.Diamond;
		}
		else
		{
			num2 = PlayerData.Instance.GetItemNumFromID(oneJewelStrength.Cost2);
		}
		if (oneJewelStrength.Cost1 == 1 && num < oneJewelStrength.Cost1Num)
		{
			SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, true);
			return;
		}
		if (oneJewelStrength.Cost1 == 2 && num < oneJewelStrength.Cost1Num)
		{
			SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, true);
			return;
		}
		if (oneJewelStrength.Cost2 == 1 && num2 < oneJewelStrength.Cost2Num)
		{
			SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, true);
			return;
		}
		if (oneJewelStrength.Cost2 == 2 && num2 < oneJewelStrength.Cost2Num)
		{
			SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, true);
			return;
		}
		if (num < oneJewelStrength.Cost1Num || num2 < oneJewelStrength.Cost2Num)
		{
			SceneCommon.Instance.GetNeedMaterialByLimitBox(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp4"));
			return;
		}
		Job job = DataLoad.Instance.GetJob((int)roleAttribute.Profession);
		if (job == null)
		{
			return;
		}
		if (EmbattleData.Instance.Formation.HeroIndex < 0)
		{
			NetMsg.Instance.SendmsgReqStrJewel((uint)job.Profession, jewelInfo.jewelID, true, true);
		}
		else
		{
			NetMsg.Instance.SendmsgReqStrJewel((uint)EmbattleData.Instance.Formation.HeroIndex, jewelInfo.jewelID, false, true);
		}
	}

	/// <summary>
	/// The old level is read before the hero's entry is overwritten, so SetLevelUpShowLabel can
	/// show the gain. If no entry matches the jewel ID, jewelInfo keeps its old level.
	/// </summary>
	private void msgAckLevelUp(clientmsg.msgAckStrJewel msg)
	{
		if (EmbattleData.Instance.Formation == null)
		{
			return;
		}
		int strengthLv = 0;
		strengthLv = (int)jewelInfo.strengthLv;
		CHero roleAttributeNotClone = PlayerData.Instance.GetRoleAttributeNotClone(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
		if (roleAttributeNotClone == null)
		{
			return;
		}
		for (int i = 0; i < roleAttributeNotClone.m_lstJewelInfo.Count; i++)
		{
			if (roleAttributeNotClone.m_lstJewelInfo[i].jewelID == msg.jewelID)
			{
				roleAttributeNotClone.m_lstJewelInfo[i].strengthLv = msg.curStrengthLv;
				jewelInfo = roleAttributeNotClone.m_lstJewelInfo[i];
				List<int> attid = new List<int>();
				List<int> value = new List<int>();
				m_LabelLevelUpBefore.SetTextEx(GetTextDes((int)roleAttributeNotClone.m_lstJewelInfo[i].strengthLv, attid, value));
				ShowNextLevelUpText(jewelInfo);
				break;
			}
		}
		m_LabelJewelLevel.SetTextEx(jewelInfo.strengthLv.ToString());
		SetLevelUpShowLabel(strengthLv, (int)jewelInfo.strengthLv);
		InitButtonColor();
		// Switched off and then on, so the effect object is re-enabled on every ack, even when it
		// is already active.
		_LevelUpEffect.SetActiveEx(false);
		_LevelUpEffect.SetActiveEx(true);
		if (!msg.onekey)
		{
			NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("fumochenggong"));
		}
		else
		{
			NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("huodechengjiu"));
		}
		if (DelegateRefreshJewel != null)
		{
			DelegateRefreshJewel();
		}
		InitCost();
	}

	/// <summary>
	/// Stores the rolled attribute as lastWashAttrId on the hero's entry and takes JewelPower from
	/// the ack. It then classifies the roll. If the jewel already holds a washed value for that
	/// attribute, the change is the new value minus the stored one: for example, stored 8 and
	/// rolled 5 give -3 and BadAttribute. A zero change leaves _Savetype as it was.
	/// </summary>
	private void AckWashJewel(clientmsg.msgAckWashJewel msg)
	{
		if (EmbattleData.Instance.Formation == null)
		{
			return;
		}
		CHero roleAttributeNotClone = PlayerData.Instance.GetRoleAttributeNotClone(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
		if (roleAttributeNotClone == null)
		{
			return;
		}
		for (int i = 0; i < roleAttributeNotClone.m_lstJewelInfo.Count; i++)
		{
			if (roleAttributeNotClone.m_lstJewelInfo[i].jewelID == msg.JewelID)
			{
				roleAttributeNotClone.m_lstJewelInfo[i].lastWashAttrId = msg.last_attrval.attrId;
				break;
			}
		}
		PlayerData.Instance.JewelPower = (int)msg.finalJewelPower;
		int max = 0;
		int num = 0;
		if (jewelInfo.wash != null && !jewelInfo.wash.lst_attrval.IsNullOrEmpty())
		{
			bool flag = false;
			using (List<clientmsg.SingleAttrVal>.Enumerator enumerator = jewelInfo.wash.lst_attrval.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					clientmsg.SingleAttrVal current = enumerator.Current;
					flag = false;
					if (current.attrId == msg.last_attrval.attrId)
					{
						max = (int)(msg.last_attrval.val - current.val);
						num = (int)current.attrId;
						flag = true;
						if (num != 0)
						{
							if (max > 0)
							{
								_Savetype = SaveType.GoodAttribute;
								break;
							}
							if (max < 0)
							{
								_Savetype = SaveType.BadAttribute;
								break;
							}
							break;
						}
					}
				}
			}
			// With no stored value for the attribute, the rolled value itself is the change. On a
			// base attribute it is good or bad by sign. On any other attribute, only a positive
			// value is marked NewAttribute.
			if (!flag)
			{
				num = (int)msg.last_attrval.attrId;
				max = (int)msg.last_attrval.val;
				Jewel jewelData = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
				if (jewelData == null)
				{
					return;
				}
				num = (int)msg.last_attrval.attrId;
				if (num == jewelData.Attr1)
				{
					if (max > 0)
					{
						_Savetype = SaveType.GoodAttribute;
					}
					else if (max < 0)
					{
						_Savetype = SaveType.BadAttribute;
					}
				}
				else if (num == jewelData.Attr2)
				{
					if (max > 0)
					{
						_Savetype = SaveType.GoodAttribute;
					}
					else if (max < 0)
					{
						_Savetype = SaveType.BadAttribute;
					}
				}
				else if (num == jewelData.Attr3)
				{
					if (max > 0)
					{
						_Savetype = SaveType.GoodAttribute;
					}
					else if (max < 0)
					{
						_Savetype = SaveType.BadAttribute;
					}
				}
				else if (max > 0)
				{
					_Savetype = SaveType.NewAttribute;
				}
			}
		}
		else
		{
			Jewel jewelData2 = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
			if (jewelData2 == null)
			{
				return;
			}
            num = (int)msg.last_attrval.attrId;
			if (num == jewelData2.Attr1)
			{
				max = (int)msg.last_attrval.val;
				if (max > 0)
				{
					_Savetype = SaveType.GoodAttribute;
				}
				else if (max < 0)
				{
					_Savetype = SaveType.BadAttribute;
				}
			}
			else if (num == jewelData2.Attr2)
			{
				max = (int)msg.last_attrval.val;
				if (max > 0)
				{
					_Savetype = SaveType.GoodAttribute;
				}
				else if (max < 0)
				{
					_Savetype = SaveType.BadAttribute;
				}
			}
			else if (num == jewelData2.Attr3)
			{
				max = (int)msg.last_attrval.val;
				if (max > 0)
				{
					_Savetype = SaveType.GoodAttribute;
				}
				else if (max < 0)
				{
					_Savetype = SaveType.BadAttribute;
				}
			}
			else
			{
				max = (int)msg.last_attrval.val;
				if (max > 0)
				{
					_Savetype = SaveType.NewAttribute;
				}
			}
		}
		Jewel jewelData3 = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
		if (jewelData3 == null)
		{
			return;
		}
		List<int> list = new List<int>();
		List<int> list2 = new List<int>();
		// A single attribute and change pair in wash mode drives both the preview label and the
		// dialog text in ChangeDes.
		list.Add(num);
		list2.Add(max);
		m_LabelChangeAfter.SetTextEx(GetTextDes((int)jewelInfo.strengthLv, list, list2, true));
		ChangeDes = GetTextDes((int)jewelInfo.strengthLv, list, list2, true);
		SetSlider();
		// The cap is computed as in SetWashLabel, except that the wash row comes from the ack's
		// washQueueID.
		JewelWash jewelWash = DataLoad.Instance.GetJewelWash((int)msg.last_attrval.washQueueID);
		if (jewelWash == null)
		{
			return;
		}
		JewelStrength jewelStrengthInfo = DataLoad.Instance.GetJewelStrengthInfo((int)jewelInfo.strengthLv, (int)jewelInfo.jewelID);
		float num2 = 0f;
		num2 = (float)jewelWash.WashMax * (float)jewelInfo.strengthLv;
		if (jewelData3.Attr1 == num)
		{
			if (jewelStrengthInfo != null)
			{
				num2 = num2 + (float)jewelData3.Attr1Value + (float)jewelStrengthInfo.Add1Value;
			}
			else
			{
				num2 += (float)jewelData3.Attr1Value;
			}
		}
		else if (jewelData3.Attr2 == num)
		{
			if (jewelStrengthInfo != null)
			{
				num2 = num2 + (float)jewelData3.Attr2Value + (float)jewelStrengthInfo.Add2Value;
			}
			else
			{
				num2 += (float)jewelData3.Attr2Value;
			}
		}
		else if (jewelData3.Attr3 == num)
		{
			if (jewelStrengthInfo != null)
			{
				num2 = num2 + (float)jewelData3.Attr3Value + (float)jewelStrengthInfo.Add3Value;
			}
			else
			{
				num2 += (float)jewelData3.Attr3Value;
			}
		}
		m_LabelMaxChange.SetActiveEx(0f != num2);
		m_LabelMaxChange.SetTextEx(ItemHelper.GetMaxChangeSetDes(num, (int)num2, "[4eff00]"));
		// From here a save is allowed. SetChangeShowLabel shows the change, or the no-change tip
		// for 0.
		CanSave = true;
		_ChangeEffect.SetActiveEx(false);
		_ChangeEffect.SetActiveEx(true);
		SetChangeShowLabel(num, max);
		InitButtonColor();
	}

	/// <summary>
	/// Writes the saved roll into the hero's entry. A matching attribute is overwritten in place. A
	/// new base attribute is appended. For a new non-base attribute, the loop removes non-base
	/// entries and the roll is then appended. A jewel with no wash data gets a new JewelWashInfo
	/// holding only this value.
	/// </summary>
	private void AckSaveWash(clientmsg.msgAckSaveWashJewel msg)
	{
		if (EmbattleData.Instance.Formation == null)
		{
			return;
		}
		CHero roleAttributeNotClone = PlayerData.Instance.GetRoleAttributeNotClone(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
		Jewel jewelData = DataLoad.Instance.GetJewelData((int)msg.JewelID);
		if (jewelData == null)
		{
			return;
		}
		if (roleAttributeNotClone == null)
		{
			return;
		}
		for (int i = 0; i < roleAttributeNotClone.m_lstJewelInfo.Count; i++)
		{
			if (roleAttributeNotClone.m_lstJewelInfo[i].jewelID == msg.JewelID)
			{
				bool flag = false;
				if (roleAttributeNotClone.m_lstJewelInfo[i].wash != null)
				{
					int j = 0;
					while (j < roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval.Count)
					{
						if (roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval[j].attrId == msg.last_attrval.attrId)
						{
							roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval[j].val = msg.last_attrval.val;
							roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval[j].washQueueID = msg.last_attrval.washQueueID;
							flag = true;
							break;
						}
						else
						{
							j++;
						}
					}
					if (!flag)
					{
						if ((long)msg.last_attrval.attrId == jewelData.Attr1 || (long)msg.last_attrval.attrId == jewelData.Attr2 || (long)msg.last_attrval.attrId == jewelData.Attr3)
						{
							roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval.Add(msg.last_attrval);
						}
						else
						{
							for (int k = 0; k < roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval.Count; k++)
							{
								if ((long)roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval[k].attrId == jewelData.Attr1 || (long)roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval[k].attrId == jewelData.Attr2 || (long)roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval[k].attrId == jewelData.Attr3)
								{
									continue;
								}
								roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval.Remove(roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval[k]);
							}
							roleAttributeNotClone.m_lstJewelInfo[i].wash.lst_attrval.Add(msg.last_attrval);
						}
					}
					jewelInfo = roleAttributeNotClone.m_lstJewelInfo[i];
				}
				else
				{
					clientmsg.JewelWashInfo jewelWashInfo = new clientmsg.JewelWashInfo();
					jewelWashInfo.lst_attrval.Add(msg.last_attrval);
					roleAttributeNotClone.m_lstJewelInfo[i].wash = jewelWashInfo;
					jewelInfo = roleAttributeNotClone.m_lstJewelInfo[i];
				}
			}
		}
		JewelWash jewelWash = DataLoad.Instance.GetJewelWash((int)msg.last_attrval.washQueueID);
		if (jewelWash == null)
		{
			return;
		}
		Jewel jewelData2 = DataLoad.Instance.GetJewelData((int)msg.JewelID);
		if (jewelData2 == null)
		{
			return;
		}
		// With no strength row for the current level, the method returns before the pending state
		// below is cleared.
		JewelStrength jewelStrengthInfo = DataLoad.Instance.GetJewelStrengthInfo((int)jewelInfo.strengthLv, (int)jewelInfo.jewelID);
		if (jewelStrengthInfo == null)
		{
			return;
		}
		float num = 0f;
		num = (float)jewelWash.WashMax * (float)jewelInfo.strengthLv;
		m_LabelChangeAfter.SetTextEx(string.Empty);
		// Set again at the end, once the base value has been added.
		m_LabelMaxChange.SetActiveEx(0f != num);
		if (jewelData2.Attr1 == (long)msg.last_attrval.attrId)
		{
			if (jewelStrengthInfo != null)
			{
				num = num + (float)jewelData2.Attr1Value + (float)jewelStrengthInfo.Add1Value;
			}
			else
			{
				num += (float)jewelData2.Attr1Value;
			}
		}
		else if (jewelData2.Attr2 == (long)msg.last_attrval.attrId)
		{
			if (jewelStrengthInfo != null)
			{
				num = num + (float)jewelData2.Attr2Value + (float)jewelStrengthInfo.Add2Value;
			}
			else
			{
				num += (float)jewelData2.Attr2Value;
			}
		}
		else if (jewelData2.Attr3 == (long)msg.last_attrval.attrId)
		{
			if (jewelStrengthInfo != null)
			{
				num = num + (float)jewelData2.Attr3Value + (float)jewelStrengthInfo.Add3Value;
			}
			else
			{
				num += (float)jewelData2.Attr3Value;
			}
		}
		m_LabelMaxChange.SetActiveEx(0f != num);
		m_LabelMaxChange.SetTextEx(ItemHelper.GetMaxChangeSetDes((int)msg.last_attrval.attrId, (int)num, "[4eff00]"));
		// Clearing these ends the pending roll, so the close and page-switch paths stop prompting.
		ChangeDes = string.Empty;
		CanSave = false;
		_Savetype = SaveType.None;
		SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp16"));
		InitButtonColor();
		if (DelegateRefreshJewel != null)
		{
			DelegateRefreshJewel();
		}
		ShowNowLevelText(jewelInfo);
	}

	/// <summary>
	/// Replaces the hero's entry with the fused jewel from the ack at the same index, so the list
	/// order stays unchanged. The name, level and icon are then redrawn from the new data.
	/// </summary>
	private void AckFuse(clientmsg.msgAckFuseJewel msg)
	{
		if (EmbattleData.Instance.Formation == null)
		{
			return;
		}
		CHero roleAttributeNotClone = PlayerData.Instance.GetRoleAttributeNotClone(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
		if (roleAttributeNotClone == null)
		{
			return;
		}
		for (int i = 0; i < roleAttributeNotClone.m_lstJewelInfo.Count; i++)
		{
			if (roleAttributeNotClone.m_lstJewelInfo[i].jewelID == msg.JewelID)
			{
				roleAttributeNotClone.m_lstJewelInfo.Remove(roleAttributeNotClone.m_lstJewelInfo[i]);
				roleAttributeNotClone.m_lstJewelInfo.Insert(i, msg.jewelInfo);
				jewelInfo = roleAttributeNotClone.m_lstJewelInfo[i];
				_PutOnObj.SetActiveEx(!jewelInfo.equip);
				_TakeOffObj.SetActiveEx(jewelInfo.equip);
			}
		}
		ShowNowLevelText(msg.jewelInfo);
		m_LabelJewelLevel.SetTextEx(msg.jewelInfo.strengthLv.ToString());
		Jewel jewelData = DataLoad.Instance.GetJewelData((int)msg.jewelInfo.jewelID);
		if (jewelData == null)
		{
			return;
		}
		m_LabelJewelName.SetTextEx(jewelData.ItemName);
		_JewelIcon.Init((int)msg.JewelID, (int)msg.jewelInfo.strengthLv, false);
		_JewelFuse.SetActiveEx(false);
		SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp14"));
		InitButtonColor();
		if (DelegateRefreshJewel != null)
		{
			DelegateRefreshJewel();
		}
	}

	/// <summary>
	/// For every jewel in the hero's list with the same JewelType as the one equipped, only the
	/// acked ID keeps its equip flag; the others of that type are cleared. Any jewel missing from
	/// the table returns mid-loop, before the tip and refresh.
	/// </summary>
	private void AckPutOnJewel(clientmsg.msgAckEquipJewel msg)
	{
		if (EmbattleData.Instance.Formation == null)
		{
			return;
		}
		CHero roleAttributeNotClone = PlayerData.Instance.GetRoleAttributeNotClone(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
		if (roleAttributeNotClone == null)
		{
			return;
		}
		for (int i = 0; i < roleAttributeNotClone.m_lstJewelInfo.Count; i++)
		{
			Jewel jewelData = DataLoad.Instance.GetJewelData((int)msg.jewelID);
			if (jewelData == null)
			{
				return;
			}
			Jewel jewelData2 = DataLoad.Instance.GetJewelData((int)roleAttributeNotClone.m_lstJewelInfo[i].jewelID);
			if (jewelData2 == null)
			{
				return;
			}
			if (jewelData2.JewelType == jewelData.JewelType)
			{
				if (roleAttributeNotClone.m_lstJewelInfo[i].jewelID == msg.jewelID)
				{
					roleAttributeNotClone.m_lstJewelInfo[i].equip = true;
				}
				else
				{
					roleAttributeNotClone.m_lstJewelInfo[i].equip = false;
				}
			}
		}
		SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp17"));
		_PutOnObj.SetActiveEx(false);
		_TakeOffObj.SetActiveEx(true);
		if (DelegateRefreshJewel != null)
		{
			DelegateRefreshJewel();
		}
	}

	/// <summary>
	/// Clears the equip flag on the first entry with the acked ID, then swaps the buttons back to
	/// put-on.
	/// </summary>
	private void AckTakeOffJewel(clientmsg.msgAckUnEquipJewel msg)
	{
		if (EmbattleData.Instance.Formation == null)
		{
			return;
		}
		CHero roleAttributeNotClone = PlayerData.Instance.GetRoleAttributeNotClone(EmbattleData.Instance.Formation.HeroIndex, EmbattleData.Instance.FormationIndex);
		if (roleAttributeNotClone == null)
		{
			return;
		}
		for (int i = 0; i < roleAttributeNotClone.m_lstJewelInfo.Count; i++)
		{
			if (roleAttributeNotClone.m_lstJewelInfo[i].jewelID == msg.jewelID)
			{
				roleAttributeNotClone.m_lstJewelInfo[i].equip = false;
				break;
			}
		}
		_PutOnObj.SetActiveEx(true);
		_TakeOffObj.SetActiveEx(false);
		SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp18"));
		if (DelegateRefreshJewel != null)
		{
			DelegateRefreshJewel();
		}
	}

	/// <summary>
	/// Copies the current diamond and money balances into their labels.
	/// </summary>
	private void RefreshMoney()
	{
		m_LabelDiamondHave.SetTextEx(PlayerData.Instance.Diamond.ToString());
		m_LabelGoldHave.SetTextEx(PlayerData.Instance.Money.ToString());
	}

	public void BuyGold()
	{
		SceneCommon.Instance.OpenUI(UIFlag.UI_GoldTouch);
	}

	public void BuyDiamond()
	{
		SceneCommon.Instance.OpenUI(UIFlag.UI_Pay);
	}

	/// <summary>
	/// Shows a tip with each attribute's gain from oldLevel to newLevel. Old level 0 counts as all
	/// adds being zero. For example, Add1Value 10 to 16 shows +6. A missing row for either level
	/// returns with no tip.
	/// </summary>
	private void SetLevelUpShowLabel(int oldLevel, int newLevel)
	{
		Jewel jewelData = DataLoad.Instance.GetJewelData((int)jewelInfo.jewelID);
		if (jewelData == null)
		{
			return;
		}
		string text = string.Empty;
		JewelStrength jewelStrength = DataLoad.Instance.GetJewelStrengthInfo(oldLevel, (int)jewelInfo.jewelID);
		if (oldLevel == 0)
		{
			jewelStrength = new JewelStrength();
			jewelStrength.Add1Value = 0;
			jewelStrength.Add2Value = 0;
			jewelStrength.Add3Value = 0;
		}
		else if (jewelStrength == null)
		{
			return;
		}
		JewelStrength jewelStrengthInfo = DataLoad.Instance.GetJewelStrengthInfo(newLevel, (int)jewelInfo.jewelID);
		if (jewelStrengthInfo == null)
		{
			return;
		}
		if (jewelStrengthInfo.Add1 != 0)
		{
			text += ItemHelper.GetJewelSetDes(jewelStrengthInfo.Add1, jewelStrengthInfo.Add1Value - jewelStrength.Add1Value, "[ffe400]", 0);
		}
		if (jewelStrengthInfo.Add2 != 0)
		{
			text += ItemHelper.GetJewelSetDes(jewelStrengthInfo.Add2, jewelStrengthInfo.Add2Value - jewelStrength.Add2Value, "[ffe400]", 0);
		}
		if (jewelStrengthInfo.Add3 != 0)
		{
			text += ItemHelper.GetJewelSetDes(jewelStrengthInfo.Add3, jewelStrengthInfo.Add3Value - jewelStrength.Add3Value, "[ffe400]", 0);
		}
		if (!text.IsNullOrBlank())
		{
			SceneCommon.Instance.ShowTips(text);
		}
	}

	/// <summary>
	/// A zero change shows the no-change tip instead of an attribute line.
	/// </summary>
	private void SetChangeShowLabel(int attid, int value)
	{
		string text = string.Empty;
		if (value == 0)
		{
			text += DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp15");
		}
		else
		{
			text += ItemHelper.GetJewelSetDes(attid, value, "[ffe400]", 0);
		}
		if (!text.IsNullOrBlank())
		{
			SceneCommon.Instance.ShowTips(text);
		}
	}

	/// <summary>
	/// A good or new roll asks whether to keep it before closing. Any other state closes at once.
	/// _Savetype is reset right after the dialog opens, so the answer is handled by BtnCloseYesNo
	/// and not by this state.
	/// </summary>
	public void BtnCloseSaveTip()
	{
		if (_Savetype == SaveType.GoodAttribute)
		{
			SceneCommon.Instance.OpenMessageBoxJewelYesNo(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp11"), ChangeDes, BtnCloseYesNo, null);
		}
		else if (_Savetype == SaveType.NewAttribute)
		{
			SceneCommon.Instance.OpenMessageBoxJewelYesNo(DataLoad.Instance.GetClientTips("UI_JewelStrengthAndlevelUp13"), ChangeDes, BtnCloseYesNo, null);
		}
		else if (DelegateClose != null)
		{
			DelegateClose();
		}
		_Savetype = SaveType.None;
	}

	/// <summary>
	/// Turns literal backslash-n sequences in the configured text into real line breaks before
	/// showing the rule tip.
	/// </summary>
	public void BtnRule()
	{
		if (null != m_Rule)
		{
			m_Rule.Init(DataLoad.Instance.enumText("JewelWashRule").Replace("\\n", "\n"));
			m_Rule.SetActiveEx(true);
		}
	}

	/// <summary>
	/// Yes saves and leaves the panel open. No drops the roll and closes.
	/// </summary>
	private void BtnCloseYesNo(bool value, object parm)
	{
		if (value)
		{
			BtnSave();
		}
		else
		{
			_Savetype = SaveType.None;
			if (DelegateClose != null)
			{
				DelegateClose();
			}
		}
	}

	/// <summary>
	/// Only swaps the stored jewel and redraws nothing. A null argument is ignored.
	/// </summary>
	public void RefreshJewelInfo(clientmsg.JewelInfo data)
	{
		if (data != null)
		{
			jewelInfo = data;
		}
	}

	/// <summary>
	/// The award panel is activated before Init receives the current jewel.
	/// </summary>
	public void BtnJewelAward()
	{
		m_JewelAward.SetActiveEx(true);
		m_JewelAward.Init(jewelInfo);
	}
}
