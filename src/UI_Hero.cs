/*
 * Implements a Unity hero-detail panel. It builds an ordered list of hero indices for one
 * formation: the master clone plus every retinue hero. For the selected hero it fills the skill
 * and attribute containers, the star label, the level and exp bar, eight equipment icons and a 3D
 * avatar. Entry is through InitOtherHerosContainer or a head-icon click (OnBtnIcon), which set the
 * shared fields FormationIndex, m_HeroList, m_Index and Index. The Formation and Array properties
 * read equipment and slots from those fields. Events subscribed in OnEnable and removed in
 * OnDisable redraw the panel, and decomposing a retinue hero runs confirm, request,
 * acknowledgement, effect, then a delayed list refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_Hero : MonoBehaviour {
	/// <summary>
	/// InitRole disables the star-up button once a hero's Star reaches this value.
	/// </summary>
	private const int MAX_STAR = 5;
	/// <summary>
	/// Position inside m_HeroList of the shown hero, not a hero index; InitChar and MoveHeroArray
	/// clamp it to the list range.
	/// </summary>
	private int m_Index = 0;
	/// <summary>
	/// Key into PlayerData.Instance.m_ArrayList that picks the formation whose slots and equipment
	/// are shown; RefreshHeroList compares it with PvEArray to pick which master clone to list.
	/// </summary>
	private int FormationIndex = 0;
	private GameObject m_Avatar = null;
	private enumArray ArrayType;
	/// <summary>
	/// Hero indices in display order; the master is the entry with a negative index, as the Index
	/// &lt; 0 checks throughout treat it.
	/// </summary>
	private List<int> m_HeroList = new List<int>();
	/// <summary>
	/// InitRole joins the first Star entries of this array into the star label, so labels cover at
	/// most five entries.
	/// </summary>
	private string[] StarString = new string[] { "/xin", "/xin", "/xin", "/xin", "/xin" };

	public DelegateCloseHero delegateCloseHero;
	public DelegateOpenEatEXP DelegateOpenEatExpPage;
	[SerializeField] private ItemIcon Helmet = null;
	[SerializeField] private ItemIcon Shoulder = null;
	[SerializeField] private ItemIcon Armor = null;
	[SerializeField] private ItemIcon Shoes = null;
	[SerializeField] private ItemIcon Necklace = null;
	[SerializeField] private ItemIcon Weapon = null;
	[SerializeField] private ItemIcon Ring = null;
	[SerializeField] private ItemIcon Amulet = null;
	[SerializeField] private UILabel m_LabelStars;
	[SerializeField] private UILabel m_LabelJobLv;
	[SerializeField] private UISprite m_SpriteJobExp;
	[SerializeField] private UISprite m_SpriteMaster;
	[SerializeField] private UISprite m_SpriteOn;
	[SerializeField] private UISprite m_SpriteJob;
	[SerializeField] private UIButton m_BtnJob;
	[SerializeField] private UIButton m_BtnStar;
	[SerializeField] private UIButton m_BtnHeroDecompose;	//	分解按钮
	[SerializeField] private UIEventTrigger m_DecomposeVeilTriger;	//	分解遮罩按钮
	[SerializeField] private ItemIcon m_ItemDecompose;				//	分解材料icon
	[SerializeField] private GameObject m_EffectDecomposeGo;					//	分解特效
	[SerializeField] private UIToggle m_ToggleSkill;
	[SerializeField] private UIToggle m_ToggleAttr;
	[SerializeField] private UIToggle m_ToggleHeros;
	[SerializeField] private UI_ContainerSkill m_ContainerSkill;
	[SerializeField] private UI_ContainerAttribute m_ContainerAttr;
	[SerializeField] private UI_ContainerHeros m_ContainerHeros;
	[SerializeField] private GameObject m_AvatarRoot = null;
	[SerializeField] private GameObject m_Loack = null;
	[SerializeField] private PlayerScrutinizeControl m_AvatarPanel = null;
	[SerializeField] private GameObject m_Array1 = null;
	[SerializeField] private GameObject m_Array2 = null;
	[SerializeField] private GameObject m_LeftPage = null;
	[SerializeField] private GameObject m_RightPage = null;
	[SerializeField] private GameObject m_BGSprite = null;
	[SerializeField] private GameObject m_Equip = null;
	[SerializeField] private GameObject m_ExpBarObj = null;		//	经验条对象
	[SerializeField] private GameObject m_HeroLvUpEffect = null;		//	英雄升级提示
	[SerializeField] private HeroEatExp m_EatExp = null;			//	吃经验面板
	[SerializeField] private MessageDecomposeHerosYseNo _DisposalYesNo;	//	分解确认界面
    /// <summary>
    /// Slot entry keyed by Index in the current formation, or null when either the formation or
    /// that slot key is missing; InitSingleEquip reads equipment from it.
    /// </summary>
    private CFormation Formation {
        get {
            if (!PlayerData.Instance.m_ArrayList.ContainsKey(FormationIndex)) {
                return null;
            }

            if (PlayerData.Instance.m_ArrayList[FormationIndex].ContainsKey(Index)) {
                return PlayerData.Instance.m_ArrayList[FormationIndex][Index];
            }

            return null;
        }
    }

    /// <summary>
    /// Copies the formation's slot values into a new list, or returns the shared empty list when
    /// the formation key is absent, so callers can iterate without a null check.
    /// </summary>
    private List<CFormation> Array {
        get {
            if (!PlayerData.Instance.m_ArrayList.ContainsKey(FormationIndex)) {
                return ListEmpty<CFormation>.Empty;
            }

            return new List<CFormation>(PlayerData.Instance.m_ArrayList[FormationIndex].Values);
        }
    }

    /// <summary>
    /// Slot position (ArrayPos) in the current formation, not a position in m_HeroList; callers set
    /// it by finding which slot holds the selected hero.
    /// </summary>
    private int Index;

	private void Start() {
		CsharpSingleton<GuideAgent>.Instance.EnterModule("Hero");
		var data = PlayerData.Instance.GetExtraData(enumExtraData.Guide);
		// The guide below starts only once: RecordGuide stores the tag that this check looks for
		// on later visits.
		bool record = data.Contains("{47000}");
		if (!record && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("MasterStarUnlock")) {
			CsharpSingleton<GuideAgent>.Instance.RecordGuide(47000);
			CsharpSingleton<GuideAgent>.Instance.StartGuide(47001, false);
		}
		m_ContainerHeros.DelegateClick = OnBtnIcon;
		// m_Loack is hidden once the player level is 14 or higher.
		if (PlayerData.Instance.Level >= 14) {
			m_Loack.SetActiveEx(false);
		}
		Index = CsharpSingleton<GlobalSet>.Instance.ArrayIndex;
		// The array buttons, avatar root and exp bar stay hidden until a hero is chosen.
		m_Array1.SetActiveEx(false);
		m_Array2.SetActiveEx(false);
		m_AvatarRoot.SetActiveEx(false);
		m_ExpBarObj.SetActiveEx(false);
	}

	public delegate void DelegateCloseHero();

	private void OnDestroy() {
		CsharpSingleton<GuideAgent>.Instance.ExitModule("Task");
		if (null != m_AvatarRoot) {
			// The avatar root is the parent of every model InitAvatar creates, so destroying it
			// also removes the current avatar.
			GameObject.Destroy(m_AvatarRoot);
		}
	}

	/// <summary>
	/// Hides the left arrow at the first position and the right arrow at the last, and both when
	/// only one hero is listed; for example, with 3 heroes and index 2 only the left arrow shows.
	/// </summary>
	private void ShowArrows(int index) {
		// default
		m_LeftPage.SetActiveEx(true);
		m_RightPage.SetActiveEx(true);

		// more
		if (m_HeroList.Count == 1) {
			m_LeftPage.SetActiveEx(false);
			m_RightPage.SetActiveEx(false);
		} else {
			if (index == 0) {
				m_LeftPage.SetActiveEx(false);
				m_RightPage.SetActiveEx(true);
			}
			if (index == m_HeroList.Count - 1) {
				m_LeftPage.SetActiveEx(true);
				m_RightPage.SetActiveEx(false);
			}
		}
	}
	public int Mark = 100;
	/// <summary>
	/// These are static or external events, so each += here must be matched by the -= in OnDisable
	/// or a disabled panel would keep receiving callbacks.
	/// </summary>
	private void OnEnable() {
		PlayerData.DelegateEquipPutOn += OnEquipPutOn;
		PlayerData.DelegateEquipTakeOff += OnEquipTakeOff;
		PlayerData.DelegateUpdatePower += OnUpdateAttr;
		PlayerData.DelegateUpdateStar += UpStar;
		MessageDispatcher.msgUserSetFormationRes += OnMasterSwitch;
		MessageDispatcher.msgAckDecomposeHero += OnMsgDecomposeHero;	//	添加网络处理
		m_EatExp.DelegateCloseHeroEatExp += CloseHeroEatExp;
	}

	private void OnDisable() {
		PlayerData.DelegateEquipPutOn -= OnEquipPutOn;
		PlayerData.DelegateEquipTakeOff -= OnEquipTakeOff;
		PlayerData.DelegateUpdatePower -= OnUpdateAttr;
		PlayerData.DelegateUpdateStar -= UpStar;
		MessageDispatcher.msgUserSetFormationRes -= OnMasterSwitch;
		MessageDispatcher.msgAckDecomposeHero -= OnMsgDecomposeHero;	//	撤销网络处理
		m_EatExp.DelegateCloseHeroEatExp -= CloseHeroEatExp;
		m_AvatarRoot.SetActiveEx(false);
	}

	/// <summary>
	/// exData must be an int[] with at least two entries, or the cast throws; data[0] = 1 selects
	/// the PvE formation and 2 the PvP one, and any other value keeps the previous ArrayType and
	/// FormationIndex.
	/// </summary>
	public void InitOtherHerosContainer(object exData){
		int[] data = (int[])exData;
		if (data.Length < 2) return;
		switch ((int)data [0]) { //数据传进来的不同类型，显示不同的界面
		case 1:
			ArrayType = enumArray.MainArray;
			FormationIndex = PlayerData.Instance.PvEArray;
			break;
		case 2:
			ArrayType = enumArray.PVPFiveArray;
			FormationIndex = PlayerData.Instance.PvPArray;
			break;
		}
		m_HeroLvUpEffect.SetActiveEx(false);
		m_ContainerHeros.Init(FormationIndex);
		m_ContainerHeros.SetActiveEx(true);
		m_BGSprite.SetActiveEx(false);
		RefreshHeroList ();
		m_HeroLvUpEffect.SetActiveEx(false);
		// Index stays -1 when the list is empty or the first hero sits in no slot; Formation then
		// returns null unless a slot is keyed -1.
		Index = -1;
		if (m_HeroList.Count > 0) {
			foreach (CFormation form in Array) 
				if (form.HeroIndex == m_HeroList [0])
					Index = form.ArrayPos;
		}
		ShowArrows (0);
	}

	/// <summary>
	/// If the matching master clone is null it returns before m_HeroList is cleared, so the
	/// previous list stays in use.
	/// </summary>
	private void RefreshHeroList() {
		List<CHero> heroes = new List<CHero>();
		// 添加主角英雄
		bool inArray = PlayerData.Instance.PvEArray == FormationIndex;
		if (inArray) {
			CHero master = PlayerData.Instance.CloneMasterEctype();
			if (master == null) {
				return;
			}
			heroes.Add(master);
		} else {
			CHero master = PlayerData.Instance.CloneMasterArena();
			if (master == null) {
				return;
			}
			heroes.Add(master);
		}
		// 添加所有后备英雄
		foreach (var item in PlayerData.Instance.RetinueList) {
			heroes.Add(item.Value);
		}
		// Returns powerA - powerB with powerA taken from b, so larger scores come first. For the
		// left-hand hero a, sitting on the formation adds 1,000,000 and a negative index then
		// multiplies by 10. For example, a retinue of power 5000 on the formation scores
		// 1,005,000, while a master of power 3000 scores (3000 + 1,000,000) * 10 = 10,030,000.
		heroes.Sort((CHero a, CHero b) => {
			int powerB = (int)a.Power;
			if (PlayerData.Instance.IsOnArray((int)a.Index, FormationIndex) || (int)a.Index < 0) {
				powerB += 1000000;
			}
			if ((int)a.Index < 0) {
				powerB *= 10;
			}
			int powerA = (int)b.Power;
			if (PlayerData.Instance.IsOnArray((int)b.Index, FormationIndex) || (int)a.Index < 0) {
				powerA += 1000000;
			}
			if ((int)b.Index < 0) {
				powerA *= 10;
			}
			return powerA - powerB;
		});
		m_HeroList.Clear();
		// Every hero is listed once, so m_HeroList keeps the sorted order. m_Index and ShowArrows
		// both work on this list.
		foreach (CHero item in heroes) {
			m_HeroList.Add((int)item.Index);
		}
	}

	/// <summary>
	/// InitRole returns early if the attribute or level-up row is missing, which leaves the labels
	/// and equipment from the previous hero on screen. The exp fill is Exp divided by that level's
	/// MasterExp or RetinueExp; for example, 250 / 1000 gives 0.25.
	/// </summary>
	private void InitRole(int heroId) {	//	初始化英雄数据
		m_HeroLvUpEffect.SetActiveEx(false);
		m_ContainerSkill.Init(heroId, 1);
		m_ContainerAttr.Init(heroId, FormationIndex);
		FocusSelect(null);
		CHero attr = PlayerData.Instance.GetRoleAttribute(heroId, 0);
		if (attr == null) {
			return;
		}
		LevelupExp exp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp((int)attr.Level);
		if (exp == null) {
			return;
		}
		// A Star value above the array length leaves the previous star text unchanged.
		if (attr.Star <= StarString.Length) {
			m_LabelStars.SetTextEx(string.Join(string.Empty, StarString, 0, attr.Star));
		}
		m_LabelJobLv.SetTextEx("lv" + attr.Level);
		if (attr.Index < 0) {
			m_SpriteJobExp.fillAmount = attr.Exp * 1.0f / exp.MasterExp;
			m_BtnJob.SetActiveEx(true);
			m_SpriteMaster.SetActiveEx(true);
			m_SpriteOn.SetActiveEx(false);
			m_BtnHeroDecompose.SetActiveEx(false);
		} else {
			m_SpriteJobExp.fillAmount = attr.Exp * 1.0f / exp.RetinueExp;
			m_BtnJob.SetActiveEx(false);
			m_SpriteMaster.SetActiveEx(false);
			m_SpriteOn.SetActiveEx(PlayerData.Instance.IsOnArray(heroId));
			// Only a retinue that sits in no formation slot can be decomposed.
			m_BtnHeroDecompose.SetActiveEx(!PlayerData.Instance.IsOnArray(heroId));
		}
		m_SpriteJob.SetSpriteEx(Job.JobLogo(attr.JobLoaction), true);
		// The star button is enabled only below MAX_STAR and when CanStarLv is true.
		if (attr.Star >= UI_Hero.MAX_STAR || !attr.CanStarLv) {
			m_BtnStar.isEnabled = false;
		} else {
			m_BtnStar.isEnabled = true;
		}
		InitEquip();
	}

	/// <summary>
	/// Clamps the requested position into the list; for example, index 7 with 4 heroes becomes 3.
	/// </summary>
	private void InitChar(int index) {
		m_Index = Mathf.Clamp(index, 0, m_HeroList.Count - 1);
		int heroId = m_HeroList [m_Index];
		if (m_Index < 0 || m_Index >= m_HeroList.Count) {
			return;
		}
		InitRole(m_HeroList[m_Index]);
		InitAvatar(m_HeroList[m_Index]);
	}

	/// <summary>
	/// Sets FormationIndex to 2, reinitialises the heroes container, shows m_Array2 instead of
	/// m_Array1, rebuilds the list and resets the slot Index to 0.
	/// </summary>
	public void ShowArrayOne() {
		if (ArrayType == enumArray.PVPFiveArray) {
			FormationIndex = (2);
		} else {
			FormationIndex = (2);
		}
		m_ContainerHeros.Init(FormationIndex);
		m_Array1.SetActiveEx(false);
		m_Array2.SetActiveEx(true);
		RefreshHeroList();
		// This local Index shadows the field, so the Contains check looks for hero index 0 while
		// this.Index is set to slot 0.
		int Index = 0;
		this.Index = 0;
		// Selects hero index 0 only if it is in the list; otherwise the current view is left
		// unchanged.
		if (!m_HeroList.Contains(Index)) return;
		InitChar(m_HeroList.IndexOf(Index));
	}

	/// <summary>
	/// Uses formation 2 for the PvP type and 1 otherwise, then swaps the array buttons the other
	/// way from ShowArrayOne.
	/// </summary>
	public void ShowArrayTwo() {
		if (ArrayType == enumArray.PVPFiveArray) {
			FormationIndex = (2);
		} else {
			FormationIndex = (1);
		} 
		m_ContainerHeros.Init(FormationIndex);
		RefreshHeroList();
		m_Array1.SetActiveEx(true);
		m_Array2.SetActiveEx(false);
		int Index = 0;
		this.Index = 0;
		// Selects hero index 0 only if it is in the list; otherwise the current view is left
		// unchanged.
		if (!m_HeroList.Contains(Index)) return;
		InitChar(m_HeroList.IndexOf(Index));
	}

	private void InitAvatar(int charId) {
		// remove old hero
		if (null != m_Avatar) {
			GameObject.Destroy(m_Avatar);
			// Unity's Destroy takes effect at the end of the frame, so the transform can still be
			// detached here, which removes the old model from the avatar root at once.
			m_Avatar.transform.parent = null;
			m_Avatar = null;
		}

		// new hero
		CHero attr = PlayerData.Instance.GetRoleAttribute(charId, 0);
		if (attr == null) {
			return;
		}
		GameObject go = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(attr.Model);
		if (null == go) {
			return;
		}
		go.SetActiveEx(true);
		go.transform.parent = m_AvatarRoot.transform;
		go.transform.localScale = Vector3.one;
		// Every model is placed at the root origin with a fixed -90 degree yaw and unit scale,
		// then handed to the scrutinize panel for inspection.
		go.transform.localRotation = Quaternion.Euler(new Vector3(0, -90f, 0));
		go.transform.localPosition = Vector3.zero;
		// m_Avatar is assigned once the model is placed, so it is tracked even if a mount is missing.
		m_Avatar = go;

		m_AvatarPanel.InitScrutinize(go.transform);

		#region New wing system
		// Only the master (negative id) gets a wing, and only when a wing equip row exists and
		// ShowWing is set; an early return here also skips the amulet effect below.
		if (charId < 0) {
			EquipData equipD = CsharpSingleton<DataLoad>.Instance.GetEquipData(PlayerData.Instance.WingID);
			if (equipD != null && PlayerData.Instance.ShowWing) {
				Transform mountPoint = go.transform.GetBestAllChild("Bip01 Spine1");
				if (null == mountPoint) {
					return;
				}
				GameObject wingEquip = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(equipD.Model);
				if (null == wingEquip) {
					return;
				}
				wingEquip.transform.InitParentAndTransform(mountPoint);
			}
		}
		#endregion

		// amulet effect
		if (attr.m_lstAmuletInfo.Count != 0) {
			// The amulet effect uses the same spine bone as the wing; its rotation is set after
			// parenting, so the 90 degree roll is relative to that bone.
			var mounter0 = go.transform.GetBestAllChild("Bip01 Spine1");
			if (null == mounter0) {
				return;
			}
			var effect = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
			if (null == effect) {
				return;
			}
			effect.name = "AmuletEffect";
			effect.transform.InitParentAndTransform(mounter0);
			effect.SetActiveEx(true);
			effect.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		}
	}

	/// <summary>
	/// A null icon still switches the panel from list view to detail view before returning. IndexOf
	/// yields -1 for a hero not in the list. Index first takes the hero index and is then replaced
	/// by the ArrayPos of the slot holding that hero, if any.
	/// </summary>
	private void OnBtnIcon(HeroHeadIcon icon) { //	点击重新设置不同的英雄包括数值提升一系列效果
		m_AvatarRoot.SetActiveEx(true);
		m_ContainerHeros.SetActiveEx(false);
		m_Equip.SetActiveEx(true);
		m_BGSprite.SetActiveEx(true);
		if (icon == null) return;
		RefreshHeroList();
		m_Index = m_HeroList.IndexOf(icon.Index);
		m_ToggleSkill.value = true;
		m_ContainerSkill.SetActiveEx(true);
		List<CFormation> lst = this.Array;
		// With no formation slots it returns before drawing the hero, so the detail view keeps its
		// old contents.
		if (lst.IsNullOrEmpty()) return;
		Index = icon.Index;
		foreach (CFormation form in lst)
			if (form.HeroIndex == m_HeroList [m_Index])
				Index = form.ArrayPos;
		InitRole(icon.Index);
		InitAvatar(icon.Index);
		ShowArrows(m_Index);
	}

	/// <summary>
	/// Hides the whole panel, notifies the owner through delegateCloseHero, then clears the heroes
	/// container batch.
	/// </summary>
	public void OnCloseClick() {
		m_Equip.SetActiveEx(false);
		m_ContainerAttr.SetActiveEx(false);
		m_ContainerSkill.SetActiveEx(false);
		gameObject.SetActiveEx(false);
		m_AvatarRoot.SetActiveEx(false);
		m_ExpBarObj.SetActiveEx(false);
		if (null != this.delegateCloseHero) {
			this.delegateCloseHero();
		}
		m_ContainerHeros.ClearBatch();
	}

	/// <summary>
	/// Returns to the hero list inside the panel without hiding the panel itself.
	/// </summary>
	public void CloseHeroPage() {
		m_Equip.SetActiveEx(false);
		m_ContainerAttr.SetActiveEx(false);
		m_ContainerSkill.SetActiveEx(false);
		m_AvatarRoot.SetActiveEx(false);
		m_ContainerHeros.Init(FormationIndex);
		m_ContainerHeros.SetActiveEx(true);
		m_ExpBarObj.SetActiveEx(false);
	}

	public void OnReturnClick() { //	返回按钮进入阵形
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Hero", "List");
		this.SetActiveEx(false);
		SceneCommon.Instance.OpenUI(UIFlag.UI_HeroArray, null);
	}

	public void OnLeftPageClick() {
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Hero", "Left");
		MoveHeroArray(-1);
	}

	/// <summary>
	/// The target position is clamped; for example, m_Index 0 with step -1 stays 0. Step 0 redraws
	/// the current position against a possibly shorter list. Nothing changes when the formation is
	/// empty or only one hero is listed, and Index keeps its old slot if the target hero is in no
	/// slot.
	/// </summary>
	private void MoveHeroArray(int step) {
		int index = Mathf.Clamp(m_Index + step, 0, m_HeroList.Count - 1);
		List<CFormation> lst = this.Array;
		if (lst.IsNullOrEmpty()) {
			return;
		}
		if (m_HeroList.Count == 1) {
			return;
		}
		foreach (CFormation form in lst)
			if (form.HeroIndex == m_HeroList [index])
				Index = form.ArrayPos;
		InitChar(index);
		ShowArrows(index);
	}

	public void OnRightPageClick() {
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Hero", "Right");
		MoveHeroArray(1);
	}

	/// <summary>
	/// Each part resolves through Formation, so all eight icons reflect the slot selected by Index.
	/// </summary>
	private void InitEquip() {
		InitSingleEquip(enumPartsType.enumParts_Weapon, Weapon);
		InitSingleEquip(enumPartsType.enumParts_Armor, Armor);
		InitSingleEquip(enumPartsType.enumParts_Shoes, Shoes);
		InitSingleEquip(enumPartsType.enumParts_Ring, Ring);
		InitSingleEquip(enumPartsType.enumParts_Helmet, Helmet);
		InitSingleEquip(enumPartsType.enumParts_Amulet, Amulet);
		InitSingleEquip(enumPartsType.enumParts_Necklace, Necklace);
		InitSingleEquip(enumPartsType.enumParts_Shoulder, Shoulder);
	}

	private void InitSingleEquip(enumPartsType part, ItemIcon itemIcon) {
		CFormation attr = Formation;
		if (attr == null) {
			itemIcon.NotShowBg();
			return;
		}
		CItem item = PlayerData.Instance.GetItemFromIndex(attr.GetEquipFromPart(part));
		// A list position past the slot count shows no item; for example, with 5 slots, m_Index 5
		// gives 6 > 5, so the icon is blank.
		if (m_Index + 1 > Array.Count)
			item = null;
		if (item == null) {
			itemIcon.NotShowBg();
		} else {
			EquipData data = item.EquipData;
			if (data == null) {
				return;
			}
			CHero hero = PlayerData.Instance.GetRoleAttribute(Formation.HeroIndex, 0);
			if (hero == null) {
				return;
			}
			// The final HeroInit flag is true when the hero's level is below the equipment's
			// LevelNeed.
			if (hero.Level < data.LevelNeed) {
				itemIcon.HeroInit(item, Formation.HeroIndex, true);
			} else {
				itemIcon.HeroInit(item, Formation.HeroIndex, false);
			}
		}
	}

	/// <summary>
	/// Both equipment handlers ignore their arguments and redraw all eight slots.
	/// </summary>
	private void OnEquipPutOn(int arrayIndex, int pos, enumPartsType part, int equipId) {
		InitEquip();
	}

	private void OnEquipTakeOff(int arrayIndex, int pos, enumPartsType part, int equipId) {
		InitEquip();
	}

	/// <summary>
	/// Redraws only when the changed hero is the one currently shown, after a bounds check on
	/// m_Index.
	/// </summary>
	private void OnUpdateAttr(int heroId) {
		if (m_Index < 0 || m_Index >= m_HeroList.Count) {
			return;
		}
		if (m_HeroList[m_Index] == heroId) {
			InitRole(heroId);
		}
	}

	/// <summary>
	/// Rebuilds the avatar only while the shown entry is the master (negative index).
	/// </summary>
	private void OnMasterSwitch(msgUserSetFormationRes msg) {
		if (m_HeroList[m_Index] < 0) {
			InitAvatar(m_HeroList[m_Index]);
		}
	}

	public void OnStarClick() { //	点击升星
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Hero", "LevelupStar");
		SceneCommon.Instance.OpenUI(UIFlag.UI_Star, m_HeroList[m_Index]);
	}

	public void OnJobClick() {
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Hero", "SwitchJob");
	}

	public void OnWeaponClick() {
		OnPartClick(enumPartsType.enumParts_Weapon);
		FocusSelect(Weapon);
	}

	public void OnArmorClick() {
		OnPartClick(enumPartsType.enumParts_Armor);
		FocusSelect(Armor);
	}

	public void OnShoesClick() {
		OnPartClick(enumPartsType.enumParts_Shoes);
		FocusSelect(Shoes);
	}

	public void OnRingClick() {
		OnPartClick(enumPartsType.enumParts_Ring);
		FocusSelect(Ring);
	}

	public void OnAmuletClick() {
		OnPartClick(enumPartsType.enumParts_Amulet);
		FocusSelect(Amulet);
	}

	public void OnNecklaceClick() {
		OnPartClick(enumPartsType.enumParts_Necklace);
		FocusSelect(Necklace);
	}

	public void OnShoulderClick() {
		OnPartClick(enumPartsType.enumParts_Shoulder);
		FocusSelect(Shoulder);
	}

	public void OnHelmetClick() {
		OnPartClick(enumPartsType.enumParts_Helmet);
		FocusSelect(Helmet);
	}

	private void OnPartClick(enumPartsType part) {
	}

	/// <summary>
	/// Clears focus on all eight icons before focusing the given one; a null icon, as InitRole
	/// passes, leaves none focused.
	/// </summary>
	private void FocusSelect(ItemIcon icon) {
		Helmet.SetForcus(false);
		Shoulder.SetForcus(false);
		Armor.SetForcus(false);
		Shoes.SetForcus(false);
		Necklace.SetForcus(false);
		Weapon.SetForcus(false);
		Ring.SetForcus(false);
		Amulet.SetForcus(false);
		if (null != icon) {
			icon.SetForcus(true);
		}
	}
	/// <summary>
	/// Set when a decompose request is sent and cleared by the acknowledgement, so acks that arrive
	/// with no pending request from this panel are ignored.
	/// </summary>
	private bool IsSingleDecompose = false;
	/// <summary>
	/// Opens a confirm dialog listing one material as an (id, count) pair. The veil shows with its
	/// trigger disabled, so OnBtnDecomposeConfirm ignores clicks until TimeShowItem enables it
	/// again.
	/// </summary>
	public void OnBtnHeroDecompose() {	//	单个分解
		var heroData = PlayerData.Instance.GetRoleAttribute(m_HeroList[m_Index], 0);
		if (null == heroData) return;
		string StrTips = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Hero1"),
			new object[] { heroData.DecomposeNum, heroData.Name });
		List<KeyValuePair<int, int>> spriteInfoLsit = new List<KeyValuePair<int, int>>();
		spriteInfoLsit.Add (new KeyValuePair<int, int>((int)heroData.DecomposeID, heroData.DecomposeNum));
		SceneCommon.Instance.OpenMessageDeComposeYesNo(StrTips, spriteInfoLsit, true, DecomposeHeroYesNo, null);

		m_DecomposeVeilTriger.SetActiveEx(true);
		m_ItemDecompose.SetActiveEx(false);
		m_DecomposeVeilTriger.enabled = false;
	}

	/// <summary>
	/// Confirming sends the current hero's index to the server; cancelling only hides the veil.
	/// </summary>
	private void DecomposeHeroYesNo(bool value,System.Object param){
		if (value) {
			List<int> lstIndex = new List<int>();
			lstIndex.Add(m_HeroList[m_Index]);
			NetMsg.Instance.SendReqDecomposeHero (lstIndex);
			IsSingleDecompose = true;
		} else {
			m_DecomposeVeilTriger.SetActiveEx(false);
		}
	}
    private void OnMsgDecomposeHero(msgAckDecomposeHero msg) {
		if (msg == null)
			return;
		if (msg.drop == null)
			return;
		if (IsSingleDecompose != true)
			return;
		IsSingleDecompose = false;

		// The effect is switched off then on so it replays even if it was still active; only the
		// first drop is shown on the material icon.
		PlayerData.Instance.RemoveRetinues (msg);
		m_EffectDecomposeGo.SetActive (false);
		m_EffectDecomposeGo.SetActive (true);
		if (msg.drop.Count > 0) {
			m_ItemDecompose.Init ((int)msg.drop [0].id, (int)msg.drop [0].num, 0);	
		} else {
			Debug.LogError ("msg.drop.Count :" + msg.drop.Count);
		}
		// Invoke finds TimeShowItem by its string name, so renaming that method stops the delayed
		// refresh.
		this.Invoke ("TimeShowItem",0.5f);
	}
	/// <summary>
	/// Runs half a second after the acknowledgement: it removes the decomposed hero's model, shows
	/// the material, rebuilds the list and the container, then lets the veil accept the confirming
	/// click.
	/// </summary>
	private void TimeShowItem(){
		if (null != m_Avatar) {
			GameObject.Destroy(m_Avatar);
			m_Avatar.transform.parent = null;
			m_Avatar = null;
		}
		m_ItemDecompose.SetActiveEx (true);
		RefreshHeroList ();
		m_ContainerHeros.Init (FormationIndex);
		m_DecomposeVeilTriger.enabled = true;
	}

	/// <summary>
	/// Ignored while the veil trigger is disabled. An empty list closes the panel with a tip, a
	/// single hero is drawn at position 0, and otherwise MoveHeroArray(0) redraws at m_Index
	/// clamped to the shorter list.
	/// </summary>
	public void OnBtnDecomposeConfirm() {	//	分解遮罩
		if (!this.m_DecomposeVeilTriger.enabled)
			return;
		this.m_DecomposeVeilTriger.SetActiveEx(false);
		m_EffectDecomposeGo.SetActive (false);
		m_ToggleSkill.value = true;
		if (m_HeroList.Count == 0) {
			OnCloseClick();
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Hero2"), true, TipsType.None);
			return;
		} else if (m_HeroList.Count == 1) {
			InitChar(0);
			ShowArrows(0);
		} else {
			MoveHeroArray(0);
		}
	}
	/// <summary>
	/// Redraws the hero whose star changed and refreshes the container so its head icons update
	/// too.
	/// </summary>
	public void UpStar(int heroIndex, int oldProfession, int newProfession) {
		InitRole(heroIndex);
		m_ContainerHeros.Init(FormationIndex);
		m_ToggleSkill.value = true;
	}

	/// <summary>
	/// The background sprite is hidden while the heroes tab is selected and shown for the other
	/// tabs.
	/// </summary>
	public void OnToogleClick(bool value) {
		m_BGSprite.SetActiveEx(true);
		if (m_ToggleSkill.value) {
			CsharpSingleton<GuideAgent>.Instance.EndGuide ("Hero", "Skill");
		}
		if (m_ToggleHeros.value) {
			m_BGSprite.SetActiveEx(false);
		}
	}

	public delegate void DelegateOpenEatEXP(int heroIndex);
	/// <summary>
	/// Requires at least one exp item; the exp bar opened here is hidden again when m_EatExp raises
	/// DelegateCloseHeroEatExp.
	/// </summary>
	public void BtnEatExp() { //	点击【吃经验】按钮进入经验药剂吃经验界面
		if (PlayerData.Instance.GetItemListFromType(ItemType.Exp).Values.Count <= 0) {
			SceneCommon.Instance.ShowTips (CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Hero3"), true, TipsType.None);
			return;
		}
		if (null != DelegateOpenEatExpPage) {
			DelegateOpenEatExpPage (m_HeroList [m_Index]);
		}
		m_ExpBarObj.SetActiveEx(true);
	}

	private void CloseHeroEatExp() {
		m_ExpBarObj.SetActiveEx(false);
	}
}
