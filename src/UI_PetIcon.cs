/*
 * Renders one pet card slot: head, level, name, experience bar and skill, or an empty "add" slot
 * when the index is 0. Init(index, slot) resets the remembered level when the pet changes and
 * fills the card from the pet's data and its table rows. When the same pet's level has risen while
 * the card is active, Init starts a coroutine that spawns one head level-up sprite per level
 * gained, 0.2 seconds apart. A click ends a guide step before invoking DelegateClick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_PetIcon : MonoBehaviour {

	public delegate void ClickHandler(UI_PetIcon icon);
	[SerializeField]
	private UI_PetHeadIcon _HeadIcon;
	[SerializeField]
	private UISprite _SpriteExp;
	[SerializeField]
	private UILabel  _LabelLv;
	[SerializeField]
	private UILabel  _LabelName;
	[SerializeField]
	private UI_PetSkillIcon _SkillIcon;
	[SerializeField]
	private UISprite _SpriteAdd;
	[SerializeField]
	private UILabel _LableExp;
	[SerializeField]
	private UILabel _LableLock;
	private int _index;
	private int _slote;
	/// <summary>
	/// -1 means no level has been seen yet for the current pet, so the first Init after a change
	/// never plays the level-up effect.
	/// </summary>
	private int _CurLevel = -1;
	public ClickHandler DelegateClick;
	public int Index
	{
		get
		{
			return _index;
		}
	}
	public int Slote
	{
		get
		{
			return _slote;
		}
	}
	public void Init(int PetIndex)
	{
		// Reuses the slot stored by the previous call.
		Init(PetIndex, this._slote);
	}
	public void Init(int PetIndex, int Slote)
	{
		if (_index != PetIndex)
		{
			_CurLevel = -1;
		}
		this._index = PetIndex;
		this._slote = Slote;
		_SpriteAdd.SetActiveEx(false);
		// Index 0 clears the card to its add state; the lookups below still run.
		if (_index == 0)
		{
			EmptyInit();
		}
		else
		{
			_SpriteExp.SetActiveEx(true);
			_SkillIcon.SetActiveEx(true);
			_LabelName.SetActiveEx(true);
		}
		var attr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(_index);
		if (attr == null)
		{
			return;
		}
		var petTable = CsharpSingleton<DataLoad>.Instance.GetPet(attr.PetId);
		if (petTable == null)
		{
			return;
		}
		var levelTB = CsharpSingleton<DataLoad>.Instance.GetPetLevelup(attr.Level);
		if (levelTB == null)
		{
			return;
		}
		// StartCoroutine needs an active object, hence the isActiveAndEnabled check. For example,
		// a level change from 4 to 6 gives diff 2, which spawns two level-up sprites.
		if (_CurLevel < attr.Level && _CurLevel != -1 && null != gameObject && isActiveAndEnabled)
		{
			StartCoroutine(PlayLevelUpEffect(attr.Level - _CurLevel));
		}
		// Recorded only after all three lookups succeed; any null lookup leaves the previous level
		// in place.
		_CurLevel = attr.Level;
		if (null != _HeadIcon)
		{
			_HeadIcon.InitStatic(attr.PetId);
		}
		if (null != this._SpriteExp)
		{
			// For example, EXP 30 against a level requirement of 120 fills the bar to 0.25.
			this._SpriteExp.fillAmount = (float)attr.EXP / (float)levelTB.Exp;
		}
		_LableExp.SetTextEx(attr.EXP.ToString() + "/" + levelTB.Exp.ToString());
		this._LabelLv.SetTextEx("LV" + attr.Level.ToString());
		this._LabelName.SetTextEx(levelTB.Title + petTable.Name);
		
		if (null != _SkillIcon)
		{
			_SkillIcon.Init(petTable.SkillId, attr.Level, attr.Index, (int)petTable.Rank);
		}
	}

	private void EmptyInit()
	{
		if (null != _HeadIcon)
		{
			_HeadIcon.Empty();
		}
		if (null != this._SpriteExp)
		{
			this._SpriteExp.fillAmount = 0;
		}
		this._LabelLv.SetTextEx(string.Empty);
		this._LabelName.SetTextEx(string.Empty);
		this._LableExp.SetTextEx(string.Empty);
		if (null != _SkillIcon)
		{
			_SkillIcon.Init(0, 0, 0, 0);
		}
		_SpriteAdd.SetActiveEx(true);
		_SpriteExp.SetActiveEx(false);
		_SkillIcon.SetActiveEx(false);
		_LabelName.SetActiveEx(false);
	}

	public void OnIconClick()
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Pet", "CardOne");
		if (DelegateClick != null)
		{
			DelegateClick.Invoke(this);
		}
	}

	public void SetLock(bool value, string Text = "")
	{
		_LableLock.SetActiveEx(value);
		_LableLock.SetTextEx(Text);
	}

	/// <summary>
	/// A difference below 1 plays nothing; otherwise there is one head sprite per level, with a 0.2
	/// s gap after each.
	/// </summary>
	private IEnumerator PlayLevelUpEffect(int diffLevel)
	{
		if (diffLevel < 1)
		{
			yield break;
		}
		for (int i = 0; i < diffLevel; ++i)
		{
			if (null != _HeadIcon)
			{
				_HeadIcon.SetlevleUp();
			}
			yield return new WaitForSeconds(0.2f);
		}
		yield break;
	}
}
