/*
 * Shows one pet's head portrait in a list cell. Init looks up the pet by index and sets the level
 * label, then InitStatic loads the head texture and a rank-based frame. Every frame, Update counts
 * down the guild hunt cooldown from the pet's ArrayTime plus the configured HuntCd seconds, shows
 * it as hh:mm:ss, and hides the label when the pet is off cooldown. The remaining setters toggle
 * the selection, focus, hunt and battle markers. Empty clears the cell, and OnIconClick passes the
 * icon to DelegateClick.
 */
using System;
using UnityEngine;

public class UI_PetHeadIcon : MonoBehaviour {

	public delegate void ClickHandler(UI_PetHeadIcon icon);
	[SerializeField]
	private GameObject _GuildHuntingSignGo;
	[SerializeField]
	private GameObject _SelectGo;
	[SerializeField]
	private UITexture _SpriteHead;
	[SerializeField]
	private UISprite _SpriteBack;
	[SerializeField]
	private GameObject _BattleMark;
	[SerializeField]
	private UILabel  m_LabelLV;
	[SerializeField]
	private UISprite _SpriteLevelUp;
	[SerializeField]
	private UISprite _SpriteFocus;
	[SerializeField]
	private UILabel _LabelGuildHuntCD;
	public ClickHandler DelegateClick;
	private int _index;
	/// <summary>
	/// Frame sprite names, indexed by pet rank minus one.
	/// </summary>
	private static string[] qualityImage = new[]
	{
		"kuanglv",
		"kuanglan",
		"kuangzhi",
	};
	public int Index
	{
		get
		{
			return _index;
		}
	}

	public void Init(int PetIndex)
	{
		// The index is stored before the lookup, so even when no pet is found, Update follows the
		// new index while the labels keep their old text.
		_index = PetIndex;
		var attr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(_index);
		if (attr == null)
		{
			return;
		}
		m_LabelLV.SetTextEx("LV" + attr.Level.ToString());
		InitStatic(attr.PetId);
	}
	private void Update()
	{
		// Runs every frame; off the guild hunt cooldown it only keeps the label hidden.
		if (!CsharpSingleton<PetData>.Instance.IsGuildPetOnCD(_index))
		{
			ExiteHuntCD();
			return;
		}
		var attr = CsharpSingleton<PetData>.Instance.GetGuildPetFromIndex(_index);
		if (attr == null)
		{
			return;
		}
		// Remaining time is ArrayTime + HuntCd − now. For example, ArrayTime 10:00:00, HuntCd 3600
		// and now 10:30:00 give 00:30:00.
		var diff = attr.ArrayTime - DateTimeHelper.Now +
			new TimeSpan(0, 0, 0, CsharpSingleton<DataLoad>.Instance.enumValue("HuntCd"));
		if (diff.TotalSeconds <= 0)
		{
			diff = new TimeSpan(0);
		}
		// At zero the label is hidden.
		if( diff.TotalSeconds == 0)
		{
			ExiteHuntCD();
			return;
		}
		_LabelGuildHuntCD.SetActiveEx(true);
		_LabelGuildHuntCD.SetTextEx(StringHelper.FormatEx
			("{0:D2}:{1:D2}:{2:D2}", diff.Hours, diff.Minutes, diff.Seconds));
	}
	private void ExiteHuntCD()
	{
		_LabelGuildHuntCD.SetActiveEx(false);
	}
	public void SetLvActive(bool value)
	{
		m_LabelLV.SetActiveEx(value);
	}
	public void InitStatic(int PetId)
	{
		var petTable = CsharpSingleton<DataLoad>.Instance.GetPet(PetId);
		if (petTable == null)
		{
			return;
		}
		_SpriteHead.SetActiveEx(true);
		_SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(petTable.Head), true);
		SetQuality((int)petTable.Rank);
	}
	public void Empty()
	{
		_SpriteHead.SetActiveEx(false);
		_SelectGo.SetActiveEx(false);
		_GuildHuntingSignGo.SetActiveEx(false);
		_BattleMark.SetActiveEx(false);
		SetQuality(0);
	}
	/// <summary>
	/// Ranks 1 to 3 map to qualityImage[0] to [2]. Zero, negative or larger values fall back to the
	/// first frame; Empty relies on this by passing 0.
	/// </summary>
	public void SetQuality(int quality)
	{
		if (quality <= qualityImage.Length && quality > 0)
		{
			_SpriteBack.SetSpriteEx(qualityImage[quality - 1], true);
		}
		else
		{
			_SpriteBack.SetSpriteEx(qualityImage[0], true);
		}
	}
	public void OnIconClick()
	{
		if (DelegateClick != null)
		{
			DelegateClick.Invoke(this);
		}
	}
	public void SetOnHunt(bool value)
	{
		_GuildHuntingSignGo.SetActiveEx(value);
	}
	public void SetSelect(bool value)
	{
		_SelectGo.SetActiveEx(value);
	}

	public void SetFocus(bool value)
	{
		_SpriteFocus.SetActiveEx(value);
	}

	public void SetOnArray(bool value)
	{
		_BattleMark.SetActiveEx(value);
	}
	public void SetlevleUp()
	{
		// Clones the template sprite under the same parent and shows the copy, leaving the
		// template as it was, so each call adds another copy.
		var LvUp = Instantiate(_SpriteLevelUp, _SpriteLevelUp.transform.position, _SpriteLevelUp.transform.rotation) as UISprite;
		LvUp.transform.parent = _SpriteLevelUp.transform.parent;
		LvUp.transform.localScale = Vector3.one;
		LvUp.SetActiveEx(true);
	}
}
