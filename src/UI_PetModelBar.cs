/*
 * Drives the bar above a pet model: love and hunger gauges out of 100, an unhappy face when love
 * is below the configured LoveRatioNeed, and a stroke cooldown counter. Init reads the pet's data
 * and calls DelegateLevelUp when the level is above the last one recorded. Because _CurLevel
 * resets to -1 on a pet change, this includes the first Init for each pet. Update counts down from
 * LastTouchTime plus PetTouchCd seconds and re-runs Init at zero to refresh the cooldown state.
 * Fllutt shows staggered floating gain labels, with the experience gain capped by level limits,
 * then refreshes with Init. FixEmotionPos attaches PetUIFix components so the bar tracks anchor
 * points on the model.
 */
using System;
using UnityEngine;

public class UI_PetModelBar : MonoBehaviour {
	public delegate void OnlevelUp(int petIndex);
	[SerializeField]
	private UISprite _SpriteLoveRatio;
	[SerializeField]
	private UISprite _SpriteHungryRatio;
	[SerializeField]
	private UILabel _LabelLoveFllutter;
	[SerializeField]
	private UILabel _LabelHungryFllutter;
	[SerializeField]
	private UILabel _lableExpFllutter;
	[SerializeField]
	private UILabel _LabelMoneyFllutter;
	[SerializeField]
	private UILabel _LabelHungry;
	[SerializeField]
	private UILabel _LabelLove;
	[SerializeField]
	private UILabel _LabelTouchCountDown;
	[SerializeField]
	private UISprite _SpriteTouch;
	[SerializeField]
	private GameObject _GameobjectHeadGo;
	[SerializeField]
	private GameObject _HappyEmotionGo;
	[SerializeField]
	private GameObject _UnHappyEmotionGo;
	private int _PetIndex;
	private bool _IsUnHappy;
	private bool _isInTouchCD;
	private DateTime _LastStrokeTime;
	/// <summary>
	/// -1 ensures the delegate fires on the first Init for a pet.
	/// </summary>
	private int _CurLevel = -1;
	public OnlevelUp DelegateLevelUp;
	public void Init(int petIndex)
	{
		if (_PetIndex != petIndex)
		{
			_CurLevel = -1;
		}
		this._PetIndex = petIndex;
		var attr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(petIndex);
		if (attr == null)
		{
			return;
		}
		var love = attr.Love;
		var hungry = attr.Hungry;
		if (_CurLevel < attr.Level && DelegateLevelUp != null)
		{
			DelegateLevelUp.Invoke(petIndex);
		}
		_CurLevel = attr.Level;
		if (null != _SpriteLoveRatio)
		{
			// Love and hunger are treated as values out of 100; for example, love 65 fills the bar
			// to 0.65.
			_SpriteLoveRatio.fillAmount = (float)love * 1.0f / 100;
		}
		if (null != _SpriteHungryRatio)
		{
			_SpriteHungryRatio.fillAmount = (float)hungry * 1.0f / 100;
		}
		// Also read by PlayTapEmotion to pick which face to play.
		_IsUnHappy = attr.Love < CsharpSingleton<DataLoad>.Instance.enumValue("LoveRatioNeed");
		_UnHappyEmotionGo.SetActiveEx(_IsUnHappy);

		_LabelHungry.SetTextEx(hungry.ToString() + "/100");
		_LabelLove.SetTextEx(love.ToString() + "/100");
		_SpriteTouch.SetActiveEx(!attr.IsInTouchCD);
		_LabelTouchCountDown.SetActiveEx(attr.IsInTouchCD);
		// Update works from these cached values, which refresh only when Init runs.
		_LastStrokeTime = attr.LastTouchTime;
		_isInTouchCD = attr.IsInTouchCD;
	}
	private void Update()
	{
		if (!_isInTouchCD)
		{
			return;
		}
		// Remaining time is LastTouchTime + PetTouchCd − now. For example, last touch 12:00:00,
		// cooldown 300 and now 12:03:20 give 00:01:40.
		var diff = _LastStrokeTime - DateTimeHelper.Now +
			new TimeSpan(0, 0, CsharpSingleton<DataLoad>.Instance.enumValue("PetTouchCd"));
		if (diff.TotalSeconds <= 0)
		{
			diff = new TimeSpan(0);
		}
		if (diff.TotalSeconds == 0)
		{
			// Init re-reads IsInTouchCD. If the data still reports a cooldown, the method falls
			// through and shows 00:00:00, then checks again on the next frame.
			ExitTouchCountDownCD();
			if (!_isInTouchCD)
			{
				return;
			}
		}
		if (!_LabelTouchCountDown.isActiveAndEnabled)
		{
			_LabelTouchCountDown.SetActiveEx(true);
		}
		_LabelTouchCountDown.SetTextEx(StringHelper.FormatEx
			("{0:D2}:{1:D2}:{2:D2}", diff.Hours, diff.Minutes, diff.Seconds));
	}

	private void ExitTouchCountDownCD()
	{
		Init(_PetIndex);
	}
	public void FixEmotionPos(Camera CameraUI, Camera CameraMain, Transform go)
	{
		if (null == CameraUI || null == CameraMain || null == go)
		{
			return;
		}
		// Anchor found by name on the model; without it nothing is attached.
		var point = go.transform.GetBestAllChild("Pet Point");
		if (null == point)
		{
			return;
		}
		var uiFix = gameObject.GetOrAddComponent<PetUIFix>();
		// The whole bar follows "Pet Point", while the head group follows "Pet head Point".
		uiFix.Init(CameraUI, CameraMain, point, 0f); 

		var PetHeadPoint = go.transform.GetBestAllChild("Pet head Point");
		if (null == PetHeadPoint)
		{
			return;
		}
		if (null == _GameobjectHeadGo)
		{
			return;
		}
		var headUIFix = _GameobjectHeadGo.GetOrAddComponent<PetUIFix>();
		headUIFix.Init(CameraUI, CameraMain, PetHeadPoint, 0f);
	}
	public void Fllutt(int Love, int Hungry, int Exp = 0, int Money = 0)
	{
		// Each label that shows pushes the next one back by 0.2 s; for example, love, exp and
		// money gains appear at 0, 0.2 and 0.4 s.
		float time = 0;
		if (Love > 0)
		{
			_LabelLoveFllutter.SetTextEx("+" + Love.ToString());
			// Invoke finds the method by its name string, so renaming any Set*Fluter method stops
			// its label from appearing, with no compile error.
			Invoke("SetLoveFluter", time);
			time += 0.2f;
		}
		if (Hungry > 0)
		{
			_LabelHungryFllutter.SetTextEx("+" + Hungry.ToString());
			Invoke("SetHungryFluter", time);
			time += 0.2f;
		}
		// The label shows the capped gain, not the raw Exp argument.
		var expAdd = CalcuAddExp(Exp, _PetIndex);
		if (expAdd > 0)
		{
			_lableExpFllutter.SetTextEx("EXP+" + expAdd.ToString());
			Invoke("SetExpFluter", time);
			time += 0.2f;
		}
		if (Money > 0)
		{
			_LabelMoneyFllutter.SetTextEx("+" + Money.ToString());
			Invoke("SetMoneyFluter", time);
		}
		// Refreshes the gauges right away and can fire DelegateLevelUp if the level rose.
		Init(_PetIndex);
	}

	private void SetLoveFluter()
	{
		if (null == _LabelLoveFllutter)
		{
			return;
		}
		// Each call clones the template label under the same parent, so overlapping gains show as
		// separate floaters.
		GameObject obj = Instantiate(_LabelLoveFllutter.gameObject) as GameObject;
		if (null == obj)
		{
			return;
		}
		obj.transform.InitParentAndTransform(_LabelLoveFllutter.transform.parent);
		obj.SetActiveEx(true);
	}

	private void SetHungryFluter()
	{
		if (null == _LabelHungryFllutter)
		{
			return;
		}
		GameObject obj = Instantiate(_LabelHungryFllutter.gameObject) as GameObject;
		if (null == obj)
		{
			return;
		}
		obj.transform.InitParentAndTransform(_LabelHungryFllutter.transform.parent);
		obj.SetActiveEx(true);
	}
	private void SetExpFluter()
	{
		if (null == _lableExpFllutter)
		{
			return;
		}
		GameObject obj = Instantiate(_lableExpFllutter.gameObject) as GameObject;
		if (null == obj)
		{
			return;
		}
		obj.transform.InitParentAndTransform(_lableExpFllutter.transform.parent);
		obj.SetActiveEx(true);
	}
	private void SetMoneyFluter()
	{
		if (null == _LabelMoneyFllutter)
		{
			return;
		}
		GameObject obj = Instantiate(_LabelMoneyFllutter.gameObject) as GameObject;
		if (null == obj)
		{
			return;
		}
		obj.transform.InitParentAndTransform(_LabelMoneyFllutter.transform.parent);
		obj.SetActiveEx(true);
	}
	/// <summary>
	/// Walks levels to find how much of Exp can be absorbed. For example, at level 5 with EXP 80, a
	/// requirement of 100 and Exp 50: exp drops to 30 and the level becomes 6. If level 6 is
	/// allowed and needs 150, the result is 50; if it is blocked, the result is 20. Returns 0 if
	/// the pet or any level row is missing.
	/// </summary>
	private int CalcuAddExp(int Exp, int petIndex)
	{
		var exp = Exp;
		var attr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(petIndex);
		if (attr == null)
		{
			return 0;
		}
		int level = attr.Level;
		PetLevelup tb = CsharpSingleton<DataLoad>.Instance.GetPetLevelup(level);
		if (tb == null)
		{
			return 0;
		}
		var curExp = attr.EXP;
		while (exp > 0)
		{
			if (exp + curExp < tb.Exp)
			{
				exp = 0;
				return Exp - exp;
			}
			exp -= tb.Exp - curExp;
			curExp = 0;
			if (!VeryFyLevel(++level))
			{
				return Exp - exp;
			}
			tb = CsharpSingleton<DataLoad>.Instance.GetPetLevelup(level);
			if (tb == null)
			{
				return 0;
			}
		}
		return Exp - exp;
	}
	/// <summary>
	/// A level is reachable only if it is no higher than both the player's level and the maximum
	/// pet level.
	/// </summary>
	private bool VeryFyLevel(int PetLevel)
	{
		if (PetLevel > PlayerData.Instance.Level)
		{
			return false;
		}
		if (PetLevel > CsharpSingleton<DataLoad>.Instance.GetPetLevelMax())
		{
			return false;
		}
		return true;
	}
	public void PlayTapEmotion()
	{
		if (_IsUnHappy)
		{
			// Turning the object off before on re-triggers its enable even when it is already
			// active.
			_UnHappyEmotionGo.SetActiveEx(false);
			_UnHappyEmotionGo.SetActiveEx(true);
		}
		else
		{
			_HappyEmotionGo.SetActiveEx(true);
		}
	}
}
