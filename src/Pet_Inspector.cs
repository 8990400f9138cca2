/*
 * Drives a pet detail panel in two modes, formation (Pit) and hunting (Guild). Both modes fill the
 * shared labels, bars, skill, model and attribute icons through InitSpector and then show their
 * own button pair. When asked, they also rebuild the head-icon container and wire its clicks to
 * the handler for that mode. _CurIndex holds the index passed to InitPit/InitGuild, or 0 when that
 * pet doesn't exist, and _SelectIndex holds the pet last fully looked up. OnBtnUpDown sends both
 * values to the server.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pet_Inspector : MonoBehaviour
{
	[SerializeField] private UI_PetHeadsContainer _HeadsContanner;
	[SerializeField] private UI_PetSkillIcon _PetskillIcon;
	[SerializeField] private UISprite _SpriteLoveRatio;
	[SerializeField] private UISprite _SpriteHungryRatio;
	[SerializeField] private UISprite _SpriteEXPRatio;
	[SerializeField] private UILabel _LabelHungry;
	[SerializeField] private UILabel _LabelLove;
	[SerializeField] private UILabel _LabelLv;
	[SerializeField] private UILabel _LabelEXP;
	[SerializeField] private UILabel _LabelSkillDes;
	[SerializeField] private UILabel _LabelSkillName;
	[SerializeField] private UILabel _LabelName;
	[SerializeField] private Transform _petRoot;

	[SerializeField] private GameObject _BtnUp;
	[SerializeField] private GameObject _BtnDown;
	[SerializeField] private GameObject _UpDownGo;		//_BtnUp&&_BtnDown

	[SerializeField] private GameObject _BtnHunt;
	[SerializeField] private GameObject _BtnRest;
	[SerializeField] private GameObject _HuntRestGo;	//_BtnHunt&&_BtnRest
	[SerializeField]
	private List<AttrIcon> _listAttrIcons = new List<AttrIcon>();

	[SerializeField]
	private PlayerScrutinizeControl _sliderControl;

	

	public delegate void ClickHandler(UI_PetHeadIcon icon);

	public ClickHandler DelegateClick;
	public delegate void IntHandler(int index);
	public IntHandler DelegateHunt;

	int _CurIndex;
	int _SelectIndex;

	GameObject _PetGo;
	
	/// <summary>
	/// 初始化界面（出战，宠物列表）
	/// </summary>
	/// <param name="index"></param>
	public void InitPit(int index, bool IsSort = true)
	{
		_CurIndex = index;
		// With no pet at this index, _CurIndex drops to 0 and the pet PetData returns from
		// GetUnArrayDefaultPet is shown instead.
		if(!CsharpSingleton<PetData>.Instance.IsExist(index))
		{
			_CurIndex = 0;
			index = CsharpSingleton<PetData>.Instance.GetUnArrayDefaultPet();
		}
		InitPitInspector(index);
		if(IsSort)
		{
			InitPitContainer(index);
		}
	}

	/// <summary>
	/// 初始化界面（狩猎）
	/// </summary>
	/// <param name="index"></param>
	public void InitGuild(int index, bool IsSort = true)
	{
		_CurIndex = index;
		if(!CsharpSingleton<PetData>.Instance.IsExist(index))
		{
			_CurIndex = 0;
			index = CsharpSingleton<PetData>.Instance.GetUnHuntDefaultPet();
		}
		InitGuildInspector(index);
		if(IsSort)
		{
			InitHuntContainer(index);
		}
	}


	public void RefreshPit()
	{
		// Marks selection and focus on the existing icons; passing false to InitPit skips
		// rebuilding the container.
		SetIconSelectOnPit(_SelectIndex);
		SetIconFocus(_SelectIndex);
		InitPit(_SelectIndex, false);

		//是否下阵
		if(false == CsharpSingleton<PetData>.Instance.IsPetOnArray(_SelectIndex))
		{
			// If the selected pet is not in the formation, the next OnBtnUpDown sends 0 as its
			// first index.
			_CurIndex = 0;
		}
	}
	public void RefreshGuild()
	{
		SetIconSelectOnGuild(_SelectIndex);
		SetIconFocus(_SelectIndex);
		InitGuild(_SelectIndex, false);
		//是否下阵
		if(false == CsharpSingleton<PetData>.Instance.IsPetOnHunt(_SelectIndex))
		{
			// Same reset as RefreshPit, keyed on whether the selected pet is hunting.
			_CurIndex = 0;
		}
	}

	void InitPitInspector(int index)
	{
		InitSpector(index);
		bool petOnHunt = CsharpSingleton<PetData>.Instance.IsPetOnHunt(index);
		bool petOnArray = CsharpSingleton<PetData>.Instance.IsPetOnArray(index);

		// Formation mode hides hunt/rest. The up/down pair shows only for pets that aren't
		// hunting, with one of Up or Down active depending on formation membership.
		_HuntRestGo.SetActiveEx(false);
		_UpDownGo.SetActiveEx(!petOnHunt);
		_BtnDown.SetActiveEx(petOnArray);
		_BtnUp.SetActiveEx(!petOnArray);
	}

	void InitGuildInspector(int index)
	{
		InitSpector(index);
		bool petOnHunt = CsharpSingleton<PetData>.Instance.IsPetOnHunt(index);
		bool petOnArray = CsharpSingleton<PetData>.Instance.IsPetOnArray(index);

		_UpDownGo.SetActiveEx(false);

		// Hunt mode hides hunt/rest for pets in the formation; otherwise Hunt shows for idle pets
		// and Rest for hunting ones.
		_HuntRestGo.SetActiveEx(!petOnArray);
		_BtnHunt.SetActiveEx(!petOnHunt);
		_BtnRest.SetActiveEx(petOnHunt);
	}

	void InitSpector(int index)
	{
		// A missing pet, table entry or level row returns before _SelectIndex changes, leaving the
		// previous display untouched. A missing skill returns after the text and bars update, so
		// the model and attribute icons keep showing the previous pet.
		PetAttr attr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(index);
		
		if(null == attr)
		{
			return;
		}

		Pet petInfo = CsharpSingleton<DataLoad>.Instance.GetPet(attr.PetId);
		if(petInfo == null)
		{
			return;
		}
		
		PetLevelup retInfo = CsharpSingleton<DataLoad>.Instance.GetPetLevelup(attr.Level);
		if(retInfo == null)
		{
			return;
		}
		_SelectIndex = index;

		//观察器 文字信息
		_LabelEXP.SetTextEx(attr.EXP.ToString() + "/" + retInfo.Exp.ToString());
		_LabelLv.SetTextEx("LV" + attr.Level.ToString());
		_LabelName.SetTextEx(retInfo.Title+petInfo.Name);
		_LabelHungry.SetTextEx(attr.Hungry.ToString()+"/100");
		_LabelLove.SetTextEx(attr.Love.ToString()+"/100");

		//观察器 Sprite信息
		if (null != _SpriteLoveRatio)
		{
			// Love and Hungry are out of 100, so Love 45 gives fillAmount 0.45.
			_SpriteLoveRatio.fillAmount = (attr.Love*1.0f)/ 100f;
		}
		if (null != _SpriteHungryRatio)
		{
			_SpriteHungryRatio.fillAmount = (attr.Hungry * 1.0f) / 100f;
		}
		if (null != _SpriteEXPRatio)
		{
			// EXP fills against the level row's Exp; 30 of 120 gives 0.25.
			_SpriteEXPRatio.fillAmount = (attr.EXP* 1.0f)/ retInfo.Exp;
		}

		//宠物被动技能信息
		PetSkill skillInfo = CsharpSingleton<DataLoad>.Instance.GetPetSkill(petInfo.SkillId);
		if(null == skillInfo)
		{
			return;
		}

		if(null != _PetskillIcon)
		{
			_PetskillIcon.Init(petInfo.SkillId, attr.Level, attr.Index, (int)petInfo.Rank);
		}
		_LabelSkillName.SetTextEx(skillInfo.SkillName);
        // Real newline characters become the two characters backslash and n before display.
        _LabelSkillDes.SetTextEx(skillInfo.SkillDes.Replace("\n", "\\n"));
		//宠物形象
		LoadPet(index);

		//宠物属性
		InitAttr(index);
    }

	void InitPitContainer(int index)
	{
		_HeadsContanner.SetActiveEx(true);
		_HeadsContanner.InitPit(index);
		SetIconFocus(index);
		// Reassigned on each rebuild so clicks reach the handler for the current mode.
		_HeadsContanner.DelegateClick = OnPitHeadIconClick;
	}
	void InitHuntContainer(int index)
	{
		_HeadsContanner.SetActiveEx(true);
		_HeadsContanner.InitHunt(index);
		SetIconFocus(index);
		_HeadsContanner.DelegateClick = OnGuildHeadIconClick;
	}


	void OnPitHeadIconClick(UI_PetHeadIcon Icon)
	{
		if(null == Icon)
		{
			return;
		}
		// Redisplays the clicked pet without rebuilding the container or changing _CurIndex, then
		// forwards the icon to any outside subscriber.
		InitPitInspector(Icon.Index);
		SetIconFocus(Icon.Index);
		
		if(null != DelegateClick)
		{
			DelegateClick(Icon);
		}
	}

	void OnGuildHeadIconClick(UI_PetHeadIcon Icon)
	{
		if(null == Icon)
		{
			return;
		}
		InitGuildInspector(Icon.Index);
		SetIconFocus(Icon.Index);
		
		if(null != DelegateClick)
		{
			DelegateClick(Icon);
		}
	}

	public void SetIconFocus(int Index)
	{
		_HeadsContanner.SetIconFocus(Index);
	}

	public void SetIconSelectOnPit(int Index)
	{
		_HeadsContanner.SetIconSelectOnpit(Index);
	}

	public void SetIconSelectOnGuild(int Index)
	{
		_HeadsContanner.SetIconSelectOnGuild(Index);
	}

	/// <summary>
	/// 上阵/下阵按钮
	/// </summary>
	public void OnBtnUpDown()
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Pet", "Choose");
		// Pressing on the pet at _CurIndex sends 0 as the second index. For example, _CurIndex 3
		// with _SelectIndex 3 sends (3, 0), while _SelectIndex 5 sends (3, 5).
		bool flag = _CurIndex == _SelectIndex;
		int PetIndex = flag? 0 : _SelectIndex;
        NetMsg.Instance.SendUpDownPet(_CurIndex, PetIndex);
	}

	/// <summary>
	/// 出战/休息按钮
	/// </summary>
	public void OnBtnHuntRest()
	{
		// The hunt or rest action itself is left to the subscriber, which gets the selected pet
		// index.
		if(null != DelegateHunt)
		{
			DelegateHunt(_SelectIndex);
		}
	}

	public void OnBtnClose()
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Pet", "ListClose");
		Close();
	}

	public void Close()
	{
		this.SetActiveEx(false);
	}

	/// <summary>
	/// 加载宠物模型
	/// </summary>
	/// <param name="index"></param>
	void LoadPet(int index)
	{
		// The old model is destroyed before the new lookup, so a failed lookup leaves the root
		// empty.
		if(null != _PetGo)
		{
			Destroy(_PetGo);
		}
		PetAttr attr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(index);
		
		if(null == attr)
		{
			return;
		}
		
		Pet petInfo = CsharpSingleton<DataLoad>.Instance.GetPet(attr.PetId);
		if(petInfo == null)
		{
			return;
		}

		GameObject go = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(petInfo.Model);
        if (null == go)
        {
            return;
        }

		// Parenting first makes the following values local to _petRoot: the model sits at the
		// root's origin, unrotated, scaled uniformly by ShowScale.
		go.transform.parent = _petRoot;
		go.transform.localScale = Vector3.one * petInfo.ShowScale;
		go.transform.localPosition = Vector3.zero;
		go.transform.localEulerAngles = Vector3.zero;
		
		if(null != _sliderControl)
		{
			_sliderControl.InitScrutinize(_petRoot);
		}
		_PetGo = go;
	}

	//宠物属性
	void InitAttr(int index)
	{
		PetAttr attr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(index);
		if(null == attr)
		{
			return;
		}
		
		// Every icon is hidden first so slots past this pet's attribute count stay hidden.
		// Attributes past the icon count are dropped; with 5 icons and 3 attributes, icons 0 to 2
		// show, in the dictionary's enumeration order.
		for(int i = 0; i < _listAttrIcons.Count; i ++)
		{
			_listAttrIcons[i].SetActiveEx(false);
		}
		
		Dictionary<AttrType, float> dicPetAttr =attr.GetPetAttrs();
		int i2 = 0;
		foreach(KeyValuePair<AttrType, float> pair in dicPetAttr)
		{
			if(i2 < _listAttrIcons.Count)
			{
				_listAttrIcons[i2].Init(pair.Key, pair.Value);
				_listAttrIcons[i2].SetAttrNameColor(Color.black);
				_listAttrIcons[i2].SetActiveEx(true);
			}
			i2 ++;
		}
	}
}
