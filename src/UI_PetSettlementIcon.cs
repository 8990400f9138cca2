/*
 * Animates one pet's experience bar on the seek result panel across two calls. InitPre draws the
 * pet's current level and exp and records them in _LastLevel and _LastExp. Init later redraws from
 * the pet data, counts the gained exp up on a label, and starts ScrowLevelUp from the recorded
 * values. Without an earlier InitPre, the animation starts from level 0 and exp 0.
 */
using UnityEngine;
using System.Collections;
using clientmsg;

public class UI_PetSettlementIcon : MonoBehaviour {
	[SerializeField]
	private UISprite _SpriteExp;
	[SerializeField]
	private UILabel _LabelExp;
	[SerializeField]
	private UI_PetHeadIcon _headIcon;
	[SerializeField]
	private UILabel _AddExp;

    [SerializeField]
    private UISprite _SpriteLevelUp;
    [SerializeField]
    private UILabel _LabelLv;

    private int _LastLevel = 0;
    private float _LastExp = 0;

    public float ScrowTime = 0.3f;
    public void InitPre(int petIndex)
    {

        PetAttr petAttr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(petIndex);
	    if(petAttr == null)
	    {
	      return;
	    }
		Pet pet = CsharpSingleton<DataLoad>.Instance.GetPet(petAttr.PetId);
        if(pet == null)
        {
            return;
        }

        PetLevelup petlv = CsharpSingleton<DataLoad>.Instance.GetPetLevelup(petAttr.Level);
	    if(petlv == null)
	    {
	      return;
	    }

	    if(null != _headIcon)
        {
          _headIcon.InitStatic(pet.PetId);
        }

	    // The fill is exp divided by the exp required at the current level, taken from the
	    // PetLevelup row.
	    SetSpritefillamount(_SpriteExp, petAttr.EXP*1.0f/petlv.Exp);

        _LabelLv.SetTextEx("Lv" + petAttr.Level.ToString());
        _LabelExp.SetTextEx(petAttr.EXP.ToString() + "/" + petlv.Exp.ToString());


	    _LastLevel = petAttr.Level;
        _LastExp = petAttr.EXP;
    }

    public void Init(int petIndex , int PetSeekIndex )
    {
	    PetAttr petAttr = CsharpSingleton<PetData>.Instance.GetPetFromIndex(petIndex);
	    if(petAttr == null)
	    {
	      return;
	    }
		Pet pet = CsharpSingleton<DataLoad>.Instance.GetPet(petAttr.PetId);
        if(pet == null)
        {
            return;
        }

	    PetLevelup petlv = CsharpSingleton<DataLoad>.Instance.GetPetLevelup(petAttr.Level);
	    if(petlv == null)
	    {
	      return;
	    }
	    PetSeekEvent seekEvent = CsharpSingleton<DataLoad>.Instance.GetSeekEvent(PetSeekIndex);
	    if(seekEvent == null)
	    {
	      return;
	    }

	    if(null != _headIcon)
        {
          _headIcon.InitStatic(pet.PetId);
        }

	    SetSpritefillamount(_SpriteExp, petAttr.EXP*1.0f/petlv.Exp);

        // The shown current exp matches the value the bar fill uses.
        _LabelExp.SetTextEx(petAttr.EXP.ToString() + "/" + petlv.Exp.ToString());
		_LabelLv.SetTextEx("Lv"+petAttr.Level.ToString());
        SceneCommon.Instance.StartCoroutine(CsharpSingleton<UICommom>.Instance.TweeenNum(_AddExp, 0, seekEvent.PetExp));
        // The target is the recorded exp plus the event's PetExp, and the bar starts from the
        // recorded level and exp rather than from the values just drawn.
        SceneCommon.Instance.StartCoroutine(ScrowLevelUp(seekEvent.PetExp + _LastExp, _LastExp, _LastLevel));
      
	}
    private
    void SetSpritefillamount(UISprite widget,float value)
    {
      if(null != widget)
      {
        widget.fillAmount = value;
      }
    }

    /// <summary>
    /// Eases the bar from CurExp toward AddExp over ScrowTime seconds of unscaled time, so it also
    /// runs while the game is paused, and rolls over into the next level each time the bar fills.
    /// The pet never passes the player's level, because filling the bar at that level stops the
    /// loop. Example: exp 80 of 100 with a gain of 50 gives AddExp 130; the bar fills to 100, the
    /// level rises, AddExp becomes 30, and the remaining time animates from 0 toward 30 against the
    /// next level's requirement.
    /// </summary>
    IEnumerator ScrowLevelUp(float AddExp, float CurExp, int CurLevel)
    {
        yield return null;

        float CurTime = 0.0f;
        float TotaleTime = ScrowTime;
        PetLevelup LevelExp = CsharpSingleton<DataLoad>.Instance.GetPetLevelup(CurLevel);
        if (LevelExp == null)
        {
            yield break;
        }
        float LevelUpExp = LevelExp.Exp;

        while (CurTime <= TotaleTime)
        {
            if (CurLevel > PlayerData.Instance.Level)
            {
                break;
            }
            if (CurLevel == PlayerData.Instance.Level && CurExp >= LevelUpExp)
            {
                break;
            }
            CurTime += Time.unscaledDeltaTime;
            // The lerp starts from the already advanced CurExp each frame, so the motion is
            // non-linear and reaches AddExp when the time runs out.
            CurExp = Mathf.Clamp(Mathf.Lerp(CurExp, AddExp, CurTime / TotaleTime), 0, LevelUpExp);
            if (CurExp >= LevelUpExp && CurLevel < PlayerData.Instance.Level)
            {
                CurLevel++;
                CurExp = 0;
                AddExp -= LevelUpExp;
                // The time already spent is removed from the budget, so all the level-ups together
                // still fit within ScrowTime.
                TotaleTime -= CurTime;
                CurTime = 0.0f;
                LevelExp = CsharpSingleton<DataLoad>.Instance.GetPetLevelup(CurLevel);
                if (LevelExp == null)
                {
                    break;
                }
                SetlevleUp();
                _LabelLv.SetTextEx("Lv" + CurLevel.ToString());
                LevelUpExp = LevelExp.Exp;
            }
            yield return null;
            // The fill is drawn after the yield, so the bar shows each value one frame late.
            SetSpritefillamount(_SpriteExp, CurExp / LevelUpExp);
        }
    }
    /// <summary>
    /// Fills a sprite linearly from from to to over ScrowTime and ends exactly on to.
    /// </summary>
    IEnumerator ScrowRatio(UISprite _sprite,float from,float to)
	{
	  if(null == _sprite)
	  {
	    yield break;
	  }
      float CurTime = 0.0f;
      float TotaleTime = ScrowTime;
	  while(CurTime <= TotaleTime)
	  {
		_sprite.fillAmount = Mathf.Lerp(from, to, CurTime / TotaleTime);
		CurTime += Time.unscaledDeltaTime;
		yield return null;
	  }
      SetSpritefillamount(_sprite, to);
	}

    /// <summary>
    /// Spawns a copy of the level-up sprite at the template's position under the same parent;
    /// ScrowLevelUp calls it once per level gained.
    /// </summary>
    public void SetlevleUp()
    {
        if(null == _SpriteLevelUp)
        {
            return;
        }
        UISprite ski = Instantiate(_SpriteLevelUp, _SpriteLevelUp.transform.position, _SpriteLevelUp.transform.rotation) as UISprite;
        ski.transform.parent = _SpriteLevelUp.transform.parent;
        ski.transform.localScale = Vector3.one;
        ski.SetActiveEx(true); ;
    }
}
