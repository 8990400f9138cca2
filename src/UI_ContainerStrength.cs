/*
 * Drives the equipment-strengthening panel for one formation slot. Init reads the equipped item,
 * its strength and enchant data and the next-level table row, then fills the before/after
 * attribute labels, gold cost, crystal count and level-cap label, and tints red whatever blocks
 * the upgrade. The two buttons run StrengthVerfiy and only then send a single or one-key
 * strengthen request for the slot's equipment index. Server replies arrive on
 * msgUserOperateItemRes, which OnEnable subscribes to twice. OnUpdateStrength plays the success
 * sound, effect and floating gains, and both handlers re-run Init with the formation and part that
 * Init stored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_ContainerStrength : MonoBehaviour {
	[SerializeField]
	private UILabel m_LabelAttributeBefore; //属性

	[SerializeField]
	private UILabel m_LabelAttributeAfter; //属性

	[SerializeField]
	private UILabel m_LabelMaxLv; //最大强化等级

	[SerializeField]
	private UILabel m_LabelCost; //成本

	[SerializeField]
	private UILabel m_LabelMaterial; //材料

	[SerializeField]
	private GameObject m_UIRoot; //根节点

	[SerializeField]
	private ItemIcon _ItemIcon;

	[SerializeField]
	private ItemIcon _ItemIconMaterials;

	[SerializeField]
	private UILabel m_LabelGold; //拥有的金币的数量

	[SerializeField]
	private GameObject _EffectStrenSucGo; // 强化成功的特效

	[SerializeField]
	private UISprite _SpriteCrystalEnough;

	[SerializeField]
	private UISprite _SpriteCrystalFragmentObtain; // 晶体不足，有可合成的晶体碎片

	// Member

	private clientmsg.enumPartsType m_Part;
	/// <summary>
	/// Strength level cached by the last Init. OnUpdateStrength compares it with the item's new
	/// level to work out the gain, and OnBtnMaterial checks crystals against the level after it.
	/// </summary>
	private int m_StrengthLv; //强化等级

	/// <summary>
	/// Starts as an empty instance rather than null, so handlers fired before Init still have a
	/// formation to query; Init replaces it with the caller's object.
	/// </summary>
	private CFormation m_Formation = new CFormation();

	// Methods
	private void OnEnable() {
		
		// Each subscription is matched by OnDisable. msgUserOperateItemRes gets two handlers, and
		// both end by re-running Init.
		MessageDispatcher.msgUserOperateItemRes += OnUpdateStrength;
		MessageDispatcher.msgRefreshResource += OnUpdateResource;
		MessageDispatcher.msgUserOperateItemRes += OnMsgItemOperate;

		// Hidden on enable so that OnUpdateStrength later turns the success effect on from an off
		// state.
		_EffectStrenSucGo.SetActiveEx(false);

		// The extra data string marks finished guides as brace-wrapped ids. The chain below starts
		// at most one guide per enable: the first whose mark is missing and whose unlock level the
		// player has reached, recording it before starting the follow-up guide.
		string extraStrData = PlayerData.Instance.GetExtraData(1);
		if (!extraStrData.Contains("{47500}")
			&& PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("StrengthUnlock"))
		{
			CsharpSingleton<GuideAgent>.Instance.RecordGuide(47500);
			CsharpSingleton<GuideAgent>.Instance.StartGuide(47502);
		}
		else if (!extraStrData.Contains("{48000}")
			&& PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("EnchantUnlock"))
		{
			CsharpSingleton<GuideAgent>.Instance.RecordGuide(48000);
			CsharpSingleton<GuideAgent>.Instance.StartGuide(48003);
		}
		else if (!extraStrData.Contains("{50000}")
			&& PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ResolveLevel"))
		{
			CsharpSingleton<GuideAgent>.Instance.RecordGuide(50000);
			CsharpSingleton<GuideAgent>.Instance.StartGuide(50003);
		}
	}
	
	/// <summary>
	/// Removes the same three handlers OnEnable added, so a disabled panel stops reacting to item
	/// and resource messages.
	/// </summary>
	private void OnDisable() {
		
		MessageDispatcher.msgUserOperateItemRes -= OnUpdateStrength;
		MessageDispatcher.msgRefreshResource -= OnUpdateResource;
		MessageDispatcher.msgUserOperateItemRes -= OnMsgItemOperate;
	}
	
	/// <summary>
	/// Refreshes the panel for the given slot and stores both arguments for the handlers and
	/// buttons. A null formation returns before anything is stored or drawn.
	/// </summary>
	public void Init( CFormation formation, clientmsg.enumPartsType part ) {
		if( null == formation)
			return;

		m_Part = part;
		m_Formation = formation;

		m_LabelGold.SetTextEx( PlayerData.Instance.Money.ToString());
		// GetEquipFromPart gives an item index for the slot, which is resolved against the
		// player's bag; a null item means the slot is empty.
		CItem _item = PlayerData.Instance.GetItemFromIndex(m_Formation.GetEquipFromPart( part ));
		if( null == _item ) {
			m_UIRoot.SetActiveEx( false );
			m_LabelCost.SetTextEx( "0" );
			m_LabelMaterial.SetTextEx( string.Empty);
			_ItemIcon.Empty();
			_ItemIconMaterials.Empty();
			_SpriteCrystalEnough.SetActiveEx(false);
			_SpriteCrystalFragmentObtain.SetActiveEx(false);
			m_LabelMaxLv.SetActiveEx(false);
		}
		else {
			
			ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData((int)_item.ItemID);
			// Missing item, equip or enchant data returns early and leaves the labels showing
			// whatever the previous call drew.
			if (null == itemData) return;
			EquipData equipData = _item.EquipData;
			if (null == equipData) return;
			EquipEnchantData enchantData = equipData.EnchantAttr;
			if (null == enchantData) return;
			
			int nEnchantLv = (int)_item.EnchantLv; // 附魔等级
			m_UIRoot.SetActiveEx( true);
			m_StrengthLv = (int)_item.StrengthLv;
			// CombineAttrString builds the attribute text for a given strength level; the same
			// call with the next level fills the after label below.
			m_LabelAttributeBefore.SetTextEx( PlayerData.Instance.CombineAttrString( (int)_item.StrengthLv, part, (int)_item.ItemID, nEnchantLv, enchantData, m_Formation));
			int nNextStrengLv = m_StrengthLv + 1;
			_ItemIcon.SetActiveEx(true);
			_ItemIcon.EnchantStrengthInit(_item, false);	
			// A null row for the next level means the item is already at the table's top level,
			// which the null check further down handles.
			EquipStrengthData nextStrengData = CsharpSingleton<DataLoad>.Instance.GetEquipStrengthData(itemData.ItemId, nNextStrengLv);
			if( null != nextStrengData) {
				// While enchant is below its maximum, the strength level is capped by the current
				// enchant level as well as by player level; at full enchant only the player-level
				// limit can block. Either block paints the next-level text red with NGUI colour
				// tags and switches the icon flag on. E.g. enchant capping strength at 10 with
				// m_StrengthLv 10 gives red text.
				if ((int)_item.EnchantLv < enchantData.MaxEnchantLv)
				{
					if (PlayerData.Instance.Level < nextStrengData.LvLimit
						|| m_StrengthLv >= CsharpSingleton<DataLoad>.Instance.GetNowEnchantLvMaxStrenthLv((int)_item.ItemID, nEnchantLv))
					{
						m_LabelAttributeAfter.SetTextEx("[ff0000]" + PlayerData.Instance.CombineAttrString(nNextStrengLv, part, (int)_item.ItemID, nEnchantLv, enchantData, m_Formation) + "[-]");
						_ItemIcon.EnchantStrengthInit(_item, true);
					}
					else
					{
						m_LabelAttributeAfter.SetTextEx(PlayerData.Instance.CombineAttrString(nNextStrengLv, part, (int)_item.ItemID, nEnchantLv, enchantData, m_Formation));
					}
				}
				else
				{
					if (PlayerData.Instance.Level < nextStrengData.LvLimit)
					{
						m_LabelAttributeAfter.SetTextEx("[ff0000]" + PlayerData.Instance.CombineAttrString(nNextStrengLv, part, (int)_item.ItemID, nEnchantLv, enchantData, m_Formation) + "[-]");
						_ItemIcon.EnchantStrengthInit(_item, true);
					}
					else
					{
						m_LabelAttributeAfter.SetTextEx(PlayerData.Instance.CombineAttrString(nNextStrengLv, part, (int)_item.ItemID, nEnchantLv, enchantData, m_Formation));
					}
				}
				
			}
			
			// Top level: cost zero, no material, the fixed max tip, and the literal Max in the
			// after label.
			if( null == nextStrengData) {
				m_LabelCost.SetTextEx( "0");
				m_LabelMaterial.SetTextEx( string.Empty);
				m_LabelMaxLv.SetTextEx( CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength1"));
				m_LabelAttributeAfter.SetTextEx( "Max");
				_ItemIconMaterials.Empty();
				_SpriteCrystalEnough.SetActiveEx(false);
				_SpriteCrystalFragmentObtain.SetActiveEx(false);
			}
			else {
				
				// Cost turns red when the player's gold is short, matching the gold check in
				// StrengthVerfiy.
				if( PlayerData.Instance.Money >= nextStrengData.StrengthGold)
					m_LabelCost.SetTextEx( nextStrengData.StrengthGold.ToString());
				else
					m_LabelCost.SetTextEx( "[ff0000]" + nextStrengData.StrengthGold.ToString() + "[-]");
				
				// 晶体
				int nCrystalCount = PlayerData.Instance.GetItemNumFromID(20);
				// Item 20 is the crystal counted against CrystalNums; clicking its icon goes to
				// OnBtnMaterial.
				_ItemIconMaterials.Init(20, 0, 0);
				_ItemIconMaterials.DelegateClick = OnBtnMaterial;
				// Crystals show as owned/needed, with the owned count green when enough and red
				// otherwise; e.g. 3 owned of 5 needed gives a red 3 followed by /5.
				bool bCrystalEnough = IsCrystalEnough(nNextStrengLv);
				if (bCrystalEnough)
				{
					m_LabelMaterial.SetTextEx( StringHelper.FormatEx( "[4eff00]{0}[-]/{1}", nCrystalCount, nextStrengData.CrystalNums ));
				}
				else
				{
					m_LabelMaterial.SetTextEx( StringHelper.FormatEx( "[ff2400]{0}[-]/{1}", nCrystalCount, nextStrengData.CrystalNums ));
				}
				
				// 强化等级
				m_LabelMaxLv.SetActiveEx(true);

				// The two hint sprites show only when crystals are short: one when item 21 can be
				// composed, the other when it cannot. This is the same split OnBtnMaterial uses to
				// choose between compose and obtain path.
				bool bCanCompose = IsCanComposeCrystal();
				_SpriteCrystalEnough.SetActiveEx(bCanCompose && !bCrystalEnough);
				_SpriteCrystalFragmentObtain.SetActiveEx(!bCanCompose && !bCrystalEnough);

				// Below the player-level limit the cap label shows the enchant level and its
				// strength cap. Otherwise, if the next level exceeds the enchant cap, a different
				// tip shows, which at full enchant is the same max tip used at the top level. E.g.
				// next level 11 over a cap of 10 with enchant not full gives tip 3 and the icon
				// flag.
				if (PlayerData.Instance.Level >= nextStrengData.LvLimit)
				{
					if ((int)_item.EnchantLv < enchantData.MaxEnchantLv)
					{
						if (nextStrengData.StrengthLv <= CsharpSingleton<DataLoad>.Instance.GetNowEnchantLvMaxStrenthLv(itemData.ItemId, nEnchantLv))
						{// 可继续强化
							m_LabelMaxLv.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength2"), nEnchantLv, CsharpSingleton<DataLoad>.Instance.GetNowEnchantLvMaxStrenthLv(itemData.ItemId, nEnchantLv)));
						}
						else
						{
							m_LabelMaxLv.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength3"));
							_ItemIcon.EnchantStrengthInit(_item, true);
						}
					}
					else
					{
						if (nextStrengData.StrengthLv <= CsharpSingleton<DataLoad>.Instance.GetNowEnchantLvMaxStrenthLv(itemData.ItemId, nEnchantLv))
						{// 可继续强化
							m_LabelMaxLv.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength2"), nEnchantLv, CsharpSingleton<DataLoad>.Instance.GetNowEnchantLvMaxStrenthLv(itemData.ItemId, nEnchantLv)));
						}
						else
						{
							m_LabelMaxLv.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength1"));
						}
					}
				}
				else
				{
					m_LabelMaxLv.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength2"), nEnchantLv, CsharpSingleton<DataLoad>.Instance.GetNowEnchantLvMaxStrenthLv(itemData.ItemId, nEnchantLv)));
				}
				
			}
		}
	}

	/// <summary>
	/// Returns the per-attribute gain between two strength levels, scaled by the enchant bonus, as
	/// newline-separated lines for the floating tips after a successful strengthen.
	/// </summary>
	private string CalcuFlutterAttr(int LastLevel , int CurLevel , clientmsg.enumPartsType part, int itemId, int enchantLv)
	{
		float fAttrNew = 0;
		ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
		if (null == itemData) return string.Empty;
		EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(itemId);
		if (null == equipData) return string.Empty;
		EquipEnchantData enchantData = equipData.EnchantAttr;
		if (null == enchantData) return string.Empty;

		EquipStrengthData lastLevelStrengData = CsharpSingleton<DataLoad>.Instance.GetEquipStrengthData(itemData.ItemId, LastLevel);
		EquipStrengthData curLevelStrengData = CsharpSingleton<DataLoad>.Instance.GetEquipStrengthData(itemData.ItemId, CurLevel);
		// The enchant bonus is the sum of the first enchantLv ratios divided by 10000. E.g. ratios
		// 500 and 300 at enchant 2 give 0.08, so a 100 HP step shows 108. If enchantLv exceeds the
		// list length, no bonus applies.
		if (enchantLv > 0)
		{
			if (enchantLv <= enchantData.m_lstEnchantRation.Count)
			{
				for (int i = 0; i < enchantLv; i++)
				{
					fAttrNew += enchantData.m_lstEnchantRation[i];
				}
			}

			if (fAttrNew > 0)
				fAttrNew /= 10000;
		}


		// A level with no row is replaced by a default-constructed row, so the subtraction below
		// still runs.
		if (null == lastLevelStrengData)
		{
			
			lastLevelStrengData = new EquipStrengthData();
		}

		if (null == curLevelStrengData)
		{
			curLevelStrengData = new EquipStrengthData();
		}
		string strFluter = string.Empty;
		// Each gain is the row difference times 1 + bonus, truncated to int; only positive gains
		// produce a line.
		int nFlutterMaxHp = (int)((curLevelStrengData.MaxHp - lastLevelStrengData.MaxHp)*(1+fAttrNew));
		int nFlutterPhyAtk = (int)((curLevelStrengData.PhyAtk - lastLevelStrengData.PhyAtk) * (1 + fAttrNew));
		int nFlutterMagAtk = (int)((curLevelStrengData.MagAtk - lastLevelStrengData.MagAtk) * (1 + fAttrNew));
		int nFlutterPhyDef = (int)((curLevelStrengData.PhyDef - lastLevelStrengData.PhyDef) * (1 + fAttrNew));
		int nFlutterMagDef = (int)((curLevelStrengData.MagDef - lastLevelStrengData.MagDef)* (1 + fAttrNew));
		int nFlutterPhyCritHit = (int)((curLevelStrengData.PhyCritHit - lastLevelStrengData.PhyCritHit)* (1 + fAttrNew));
		int nFlutterMagCritHit = (int)((curLevelStrengData.MagCritHit - lastLevelStrengData.MagCritHit)* (1 + fAttrNew));
		int nFlutterHit = (int) ((curLevelStrengData.Hit - lastLevelStrengData.Hit)* (1 + fAttrNew));
		int nFlutterDodge = (int) ((curLevelStrengData.Dodge - lastLevelStrengData.Dodge)* (1 + fAttrNew));
		
		
		if( nFlutterMaxHp > 0)
			strFluter = strFluter + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength4") + nFlutterMaxHp.ToString() + "\n";
		if( nFlutterPhyAtk > 0)
			strFluter = strFluter + CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData2") + nFlutterPhyAtk.ToString() + "\n";
		if( nFlutterMagAtk > 0)
			strFluter = strFluter + CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData3") + nFlutterMagAtk.ToString() + "\n";
		if( nFlutterPhyDef > 0 )
			strFluter = strFluter + CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData4") + nFlutterPhyDef.ToString() + "\n";
		if( nFlutterMagDef > 0 )
			strFluter = strFluter + CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData5") + nFlutterMagDef.ToString() + "\n";
		// Crit, hit and dodge are divided by 100 before formatting with up to two decimals and a
		// percent sign; e.g. 250 becomes 2.5.
		if( nFlutterPhyCritHit > 0 )
			strFluter = strFluter + CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData6") + StringHelper.FormatEx( "{0:0.##％}", nFlutterPhyCritHit / 100f ) + "\n";
		if( nFlutterMagCritHit > 0 )
			strFluter = strFluter + CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData7") + StringHelper.FormatEx( "{0:0.##％}", nFlutterMagCritHit / 100f ) + "\n";
		if( nFlutterHit > 0 )
			strFluter = strFluter + CsharpSingleton<DataLoad>.Instance.GetClientTips("PlayerData8") + StringHelper.FormatEx( "{0:0.##％}", nFlutterHit /100f ) + "\n";
		if( nFlutterDodge > 0 )
			strFluter = strFluter + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength5") + StringHelper.FormatEx( "{0:0.##％}", nFlutterDodge/100f ) + "\n";
		
		// Trimming the final newline keeps Split in OnUpdateStrength from yielding an empty last
		// entry; an empty result still splits to one empty string.
		return strFluter.TrimEnd('\n');
	}
	
	/// <summary>
	/// Handles only single and one-key growth results; other item operations reach OnMsgItemOperate
	/// alone.
	/// </summary>
	private void OnUpdateStrength( clientmsg.msgUserOperateItemRes msg ) {
		if( msg.type != clientmsg.ItemUseType.ItemUseType_GROWTH && msg.type != clientmsg.ItemUseType.ItemUseType_GROWTH_OneKey)
			return;
		
		NGUITools.PlaySound( CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip( "qianghuachenggong" ) );

		
		// Switching off then on restarts the effect even if it is still active from a previous
		// strengthen.
		_EffectStrenSucGo.SetActiveEx(false);
		_EffectStrenSucGo.SetActiveEx(true);

		CItem _item = PlayerData.Instance.GetItemFromIndex((int)msg.item_index);
		if (null == _item) return;

		// m_StrengthLv still holds the level from before the upgrade, so the gain covers every
		// level gained, including several from one-key. The Init call afterwards moves it to the
		// new level.
		string[] flutters = CalcuFlutterAttr(m_StrengthLv, (int)_item.StrengthLv, m_Part, (int)_item.ItemID, (int)_item.EnchantLv).Split('\n');
		for (int i = 0 ; i < flutters.Length ; ++i)
		{
			this._ItemIcon.ShowTips(flutters[i], true);
		}

		Init(m_Formation, m_Part);
	}
	
	private void OnUpdateResource( clientmsg.msgRefreshResource msg ) {
		m_LabelGold.SetTextEx( PlayerData.Instance.Money.ToString() );
		
	}
	
	/// <summary>
	/// The guide step ends before verification, so it ends even when the checks fail.
	/// </summary>
	public void OnStrengthClick() {
		
		CsharpSingleton<GuideAgent>.Instance.EndGuide( "Embattle", "StrengthComfir");
		
		if( !StrengthVerfiy())
			return;

		// The result comes back through msgUserOperateItemRes.
		NetMsg.Instance.SendEquipStr(m_Formation.GetEquipFromPart( m_Part));
	}
	// 一键强化
	public void OnBtnOneKeyStrength()
	{
		if( !StrengthVerfiy())
			return;

		NetMsg.Instance.SendOneKeyEquipStr(m_Formation.GetEquipFromPart( m_Part));
	}

	/// <summary>
	/// Does nothing when there are enough crystals for the next level. Otherwise it opens compose
	/// for item 21 when possible, or else the obtain path for item 20, then calls
	/// SetItemComposeObtainPos with 2 in either case.
	/// </summary>
	public void OnBtnMaterial(ItemIcon icon)
	{
		if (IsCrystalEnough(m_StrengthLv + 1))
			return;

		if (!IsCanComposeCrystal())
		{
			SceneCommon.Instance.OpenItemObtainPath(20);
		}
		else
		{
			// IsCanComposeCrystal is true only when this same lookup found the item.
			CItem item = PlayerData.Instance.GetItemFromID(21);

			SceneCommon.Instance.OpenItemCompose((int)item.Index);
		}

		SceneCommon.Instance.SetItemComposeObtainPos(2);
	}

	// 晶体是否足够
	private bool IsCrystalEnough(int StrenghLv)
	{
		// Returns false for a missing formation, item or level row, so a top-level item counts as
		// not enough.
		if (null == m_Formation) return false;
		CItem _item = PlayerData.Instance.GetItemFromIndex(m_Formation.GetEquipFromPart(m_Part));
		if (null == _item) return false;
		EquipStrengthData strengData = CsharpSingleton<DataLoad>.Instance.GetEquipStrengthData((int)_item.ItemID, StrenghLv);
		if (null == strengData) return false;
		return PlayerData.Instance.GetItemNumFromID(20) >= strengData.CrystalNums;
	}

	/// <summary>
	/// False when the player holds no item 21; otherwise the item's IsCanCompose flag.
	/// </summary>
	private bool IsCanComposeCrystal()
	{
		CItem item = PlayerData.Instance.GetItemFromID(21);
		bool bCanCompose = false;
		if (null != item)
			bCanCompose = item.IsCanCompose;

		return bCanCompose;
	}

	/// <summary>
	/// Checks run in order: slot, table data, top level, gold, enchant cap, crystals, player level.
	/// The first failure shows its message and ends the check, so later problems are reported only
	/// after earlier ones pass. Where ShowTips or OpenMessageBoxPurchase is called, its return
	/// value is passed through as the result.
	/// </summary>
	private bool  StrengthVerfiy() {
		if( null == m_Formation)
			return SceneCommon.Instance.ShowTips( CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength6"), false);
		CItem _item = PlayerData.Instance.GetItemFromIndex(m_Formation.GetEquipFromPart( m_Part));
		if( null == _item)
			return SceneCommon.Instance.ShowTips( CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength6"), false);
		EquipData equipData = _item.EquipData;
		if( null == equipData)
			return false;
		EquipEnchantData enchantData = equipData.EnchantAttr;
		if( null == enchantData)
			return false;
		EquipStrengthData strengData = CsharpSingleton<DataLoad>.Instance.GetEquipStrengthData(
				(int)_item.ItemID, (int)_item.StrengthLv + 1);
		if( null == strengData)
			return SceneCommon.Instance.ShowTips( CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength1"), false);
		
		// 校验金币
		if( PlayerData.Instance.Money < strengData.StrengthGold)
			return SceneCommon.Instance.OpenMessageBoxPurchase( PurchaseType.Gold, false );

		// 校验附魔锁
		if ((int)_item.EnchantLv < enchantData.MaxEnchantLv
			&& strengData.StrengthLv > CsharpSingleton<DataLoad>.Instance.GetNowEnchantLvMaxStrenthLv((int)_item.ItemID, (int)_item.EnchantLv))
		{
			return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength7"), false);
		}

		// 校验材料
		if( PlayerData.Instance.GetItemNumFromID( 20) < strengData.CrystalNums)
		{
			// Short crystals bring up a yes/no box whose answer goes to OnConfirmSkipActivity.
			SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength8"), OnConfirmSkipActivity);
			return false;
		}

		// 校验等级
		if (PlayerData.Instance.Level < strengData.LvLimit)
			return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerStrength9"), false);
		

		return true;
	}
	
	private bool EnableStrength( EquipStrengthData strengthData ) {

		// 校验金币
		if( PlayerData.Instance.Money < strengthData.StrengthGold)
			return false;
		
		// 校验材料
		if( PlayerData.Instance.GetItemNumFromID( 20) < strengthData.CrystalNums)
			return false;
		
		// 校验等级
		if( PlayerData.Instance.Level < strengthData.StrengthLv)
			return false;
		
		if( null == m_Formation)
			return false;
		if( m_Formation.GetEquipFromPart( m_Part) == 0)
			return false;
		
		return true;
	}

	/// <summary>
	/// Acts only on a yes: passes the first activity list, or an empty list when it is null, plus
	/// the values 2 and 1 to the activity UI in an ArrayList.
	/// </summary>
	private void OnConfirmSkipActivity( bool value, object param )
	{
		if( value)
		{
			// 恢复活力， 跳转 - 北山王之冢1
			List<clientmsg.Event> lstActivity = new List<clientmsg.Event>();
			if( null != CsharpSingleton<ActivityData>.Instance.GetActivityLst1())
				lstActivity.AddRange(CsharpSingleton<ActivityData>.Instance.GetActivityLst1());
			ArrayList arr = new ArrayList();
			arr.Add(lstActivity);
			arr.Add(2);
			arr.Add(1);
			SceneCommon.Instance.OpenUI(UIFlag.UI_Activity, arr);
		}
	}

	/// <summary>
	/// 材料强化消息派发
	/// </summary>
	/// <param name="msg"></param>
	private void OnMsgItemOperate(clientmsg.msgUserOperateItemRes msg)
	{
		// Runs for every item operation result, not only growth, so the panel also refreshes after
		// other item changes. Achievements of AchivementType_5 are then checked against the
		// operated item index.
		Init(m_Formation, m_Part);

		// 成就统计
		List<Achievement> neededAchiv = new List<Achievement>(CsharpSingleton<AchievementData>.Instance.GetNeedAchievementByType((int)AchivementType.AchivementType_5));
		if (!ListHelper.IsNullOrEmpty(neededAchiv))
		{
			foreach (var achiv in neededAchiv)
			{
				CsharpSingleton<AchievementData>.Instance.GetStrengthAchievement((int)msg.item_index, achiv);
			}
		}

	}
}
