/*
 * Connects one battle role's events to the scene's UI_BattleControl singleton. Awake fetches the
 * sibling PSBattleRole and BoxCollider and subscribes a handler to each role event; OnDestroy
 * removes the same handlers. Handlers turn HP, MP, status, skill, speech and ultra events into
 * controller calls. They use the collider's height to place damage numbers, health bars, skill
 * tips and speech above the model. The buff icon holder, name label and health bar are each
 * created on first need, then addressed through the index the controller returned.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Handlers read the parent transform, the PSBattleRole and the BoxCollider, so all three must
/// exist on this object and its parent.
/// </summary>
public class PSRoleUIControl : MonoBehaviour 
{
    /// <summary>
    /// Taken from the same GameObject in Awake; the event subscriptions there go through it, so a
    /// missing PSBattleRole makes Awake fail.
    /// </summary>
    private PSBattleRole    _role;
    /// <summary>
    /// Its bounds height sets where UI sits above the role. Only OnHurtValueShow checks it for null
    /// before use.
    /// </summary>
    private BoxCollider     _boxCollider;    
    
    /// <summary>
    /// Each flag is set once its element has been requested, so each element is created at most
    /// once per component; no code here clears the flags.
    /// </summary>
    private bool			_createdBloodBar = false;
    private bool			_createdBuffIcon = false;
    private bool			_createdPlayerName = false;

    /// <summary>
    /// Indexes returned by the controller when each element is created. They stay at -1 until then
    /// and are passed back to update or destroy that element.
    /// </summary>
    private int				_bloodBarIndex = -1;
    private int				_buffIconIndex = -1;
    private int				_playerNameIndex = -1;

    #region MonoMethod

    /// <summary>
    /// Every subscription here has a matching removal in OnDestroy; a handler added here without
    /// one there would leave the role calling into a destroyed component.
    /// </summary>
    private void Awake()
    {
        _role = GetComponent<PSBattleRole>();
        _boxCollider = GetComponent<BoxCollider>();

        #region Fired Event
        _role.On_EnterPreAttack         += On_EnterPreAttack;
        _role.On_BreakPreAttack         += On_BreakPreAttack;

        _role.On_UIShowHp				+= On_UIShowHp;
        _role.On_UIShowMp				+= On_UIShowMp;
        _role.On_Vanish					+= On_Vanish;
        _role.On_Died					+= On_Died;
        _role.On_EnterShowText			+= On_EnterShowText;
       
        _role.On_ExitShowText			+= On_ExitShowText;   

        _role.On_EnterShowName			+= On_EnterShowName;
        _role.On_ExitShowName			+= On_ExitShowName;    
        _role.On_MpChange               += On_MpChange;
        _role.On_CastSpeak              += On_CastSpeak;
        _role.On_RoleSpeak              += On_RoleSpeak;

		_role.On_EnableUseUltra         += On_EnableUseUltra;
		_role.On_DisableUseUltra        += On_DisableUseUltra;

        _role.On_EnableChangeJob        += On_EnableChangeJob;
        _role.On_DisableChangeJob       += On_DisableChangeJob;

        #endregion
    }

    /// <summary>
    /// Removes exactly the handlers added in Awake, so a role that outlives this component stops
    /// invoking it.
    /// </summary>
    private void OnDestroy()
    {
        #region remove event

        _role.On_EnterPreAttack         -= On_EnterPreAttack;
        _role.On_BreakPreAttack         -= On_BreakPreAttack;       
        _role.On_UIShowHp				-= On_UIShowHp;
        _role.On_UIShowMp				-= On_UIShowMp;
        _role.On_Vanish					-= On_Vanish;
        _role.On_Died					-= On_Died;
        _role.On_EnterShowText			-= On_EnterShowText;
    
        _role.On_ExitShowText			-= On_ExitShowText;

        _role.On_EnterShowName			-= On_EnterShowName;
        _role.On_ExitShowName			-= On_ExitShowName;
        _role.On_MpChange               -= On_MpChange;
        _role.On_CastSpeak              -= On_CastSpeak;
        _role.On_RoleSpeak              -= On_RoleSpeak;

		_role.On_EnableUseUltra         -= On_EnableUseUltra;
		_role.On_DisableUseUltra        -= On_DisableUseUltra;

        _role.On_EnableChangeJob        -= On_EnableChangeJob;
        _role.On_DisableChangeJob       -= On_DisableChangeJob;

        #endregion
    }
    #endregion 
    #region actor event handler

    #region Normal
	/// <summary>
	/// Creates the label only on the first call, at the collider's height. Later calls do nothing,
	/// even with a different name.
	/// </summary>
	private void On_EnterShowName(string Name)
    {
        if (!_createdPlayerName)
        {
            _createdPlayerName = true;
            _playerNameIndex = SceneSingleton<UI_BattleControl>.Instance.OnCreatPlayerName(_role, _boxCollider.bounds.size.y, Name);
        }
    }

    /// <summary>
    /// Destroys the label by its stored index. The created flag stays set, so a later enter-name
    /// event creates no new label.
    /// </summary>
    private void On_ExitShowName()
    {
        SceneSingleton<UI_BattleControl>.Instance.OnDestoryPlayerName(_playerNameIndex);
    }

	/// <summary>
	/// Shows a tip only while the role is valid. OnHurtSkillShow further drops unknown skill ids
	/// and normal attacks.
	/// </summary>
	private void On_EnterPreAttack(int skillId)
	{
        if (_role.Valid())
        {
            OnHurtSkillShow(skillId);
        }
	}

	/// <summary>
	/// Hides this role's skill tip whichever skill was broken; skillId is not used.
	/// </summary>
	private void On_BreakPreAttack(int skillId)
	{
	    SceneSingleton<UI_BattleControl>.Instance.OnHideSkillTip(_role);
	}

	/// <summary>
	/// Removes the buff icon and disconnects this role's slot, found by GetRoleIndex. The handler
	/// uses the cached _role, not the role argument.
	/// </summary>
	private void On_Vanish(PSBattleRole role)
	{
        SceneSingleton<UI_BattleControl>.Instance.DestoryBuffIcon(_buffIconIndex);
        SceneSingleton<UI_BattleControl>.Instance.Disconnect(GetRoleIndex());
	}	

	/// <summary>
	/// Only removes the buff icon; unlike On_Vanish, it does not call Disconnect.
	/// </summary>
	private void On_Died(PSBattleRole role)
	{
        SceneSingleton<UI_BattleControl>.Instance.DestoryBuffIcon(_buffIconIndex);
	}

	/// <summary>
	/// OnHurtValueShow also refreshes the health display when the damage number itself is hidden.
	/// </summary>
	private void On_UIShowHp(int damage, bool crit, bool isShowDamage)
    {        
        OnHurtValueShow(damage, crit, isShowDamage);
    }

	/// <summary>
	/// A zero change shows nothing. The sign picks the add or sub text, and each digit of the
	/// absolute value gets a prefix: mp = -35 gives MpSub text with value "mpSub" + "mp-3mp-5".
	/// </summary>
	private void On_UIShowMp(int mp)
    {

        if (mp == 0)
        {
            return;
        }

        FightShowText showText;
        string addTextValue;
        if (mp > 0)
        {
            showText = CsharpSingleton<DataLoad>.Instance.GetFightShowText(ShowTextType.MpAdd);
            addTextValue = "mpAdd" + ProcessNums(mp.ToString(), "mp+");
        }
        else
        {
            showText = CsharpSingleton<DataLoad>.Instance.GetFightShowText(ShowTextType.MpSub);
            addTextValue = "mpSub" + ProcessNums((-mp).ToString(), "mp-");
        }

        SceneSingleton<UI_BattleControl>.Instance.OnCreateShowText(_role, showText, addTextValue);
    }

    /// <summary>
    /// For a nonzero status whose icon name StringHelper.Valid accepts, it creates the icon holder
    /// once and marks the status shown with that icon. The floating text is created in every case,
    /// including statusId 0.
    /// </summary>
    private void On_EnterShowText(int statusId, FightShowText fightShowText)
    {
        if (statusId != 0 && StringHelper.Valid(fightShowText.buffIcon))
        {
            if (!_createdBuffIcon)
            {
                _createdBuffIcon = true;
                _buffIconIndex = SceneSingleton<UI_BattleControl>.Instance.CreateBuffIcon(_role, _boxCollider.bounds.size.y);

            }
            SceneSingleton<UI_BattleControl>.Instance.UpdateBuffIcon(_buffIconIndex, statusId, true, fightShowText.buffIcon);
        }
        SceneSingleton<UI_BattleControl>.Instance.OnCreateShowText(_role, fightShowText, null);
    }

    /// <summary>
    /// Even on exit, it creates the holder if none exists, so UpdateBuffIcon gets the controller's
    /// index rather than -1. A statusId of 0 is ignored.
    /// </summary>
    private void On_ExitShowText(int statusId)
    {
        if (statusId != 0)
        {
            if (!_createdBuffIcon)
            {
                _createdBuffIcon = true;
                _buffIconIndex = SceneSingleton<UI_BattleControl>.Instance.CreateBuffIcon(_role, _boxCollider.bounds.size.y);

            }
            SceneSingleton<UI_BattleControl>.Instance.UpdateBuffIcon(_buffIconIndex, statusId, false, null);
        }        
    }
    #endregion
	#region for skill

    /// <summary>
    /// Acts on the passed role, not _role. Job energy refreshes for any non-null role, but energy
    /// refreshes only when that role is also valid.
    /// </summary>
    private void On_MpChange(PSBattleRole role)
    {
        if (null == role)
        {
            return;
        }

        OnProfessionSpritShow();
        if (!role.Valid())
        {
            return;
        }

        OnHurtSpritShow();
    }

#endregion

    #region Tip
    private void OnHurtValueShow(int hit, bool crit, bool showDamage)
    {
        // The first point is the role's world position, since the parent's TransformPoint of
        // localPosition equals transform.position. The second is one collider height higher in
        // parent space: with localPosition (1,0,2) and height 1.8, it converts (1,1.8,2).
        Vector3 hitPoint = Vector3.zero;
        Vector3 hitPoint_oU3 = Vector3.zero;

        // Without a collider, both points stay at the world origin and an error is logged.
        if (null != _boxCollider)
        {
            hitPoint = transform.parent.TransformPoint(transform.localPosition);
            hitPoint_oU3 = transform.parent.TransformPoint(transform.localPosition.x, transform.localPosition.y + _boxCollider.bounds.size.y, transform.localPosition.z);
        }
        else
        {
            Debug.LogError("the models had not prepared BoxColider Component");
        }

        // The damage number is optional, but the bar update below runs on every call.
        if (showDamage)
        {
            SceneSingleton<UI_BattleControl>.Instance.OnCreateDamageNums(_role, hit, hitPoint, crit);
        }

        // Gold and silver bosses refresh the shared boss bar. Any other role gets its own bar,
        // created once and then updated with current and max HP at the raised point.
        if (_role.fightInfo.roleType == RoleType.BossGold || _role.fightInfo.roleType == RoleType.BossSilver)
        {
            SceneSingleton<UI_BattleControl>.Instance.UpdataBossBar();
        }
        else
        {
            if (!_createdBloodBar)
            {
                _createdBloodBar = true;
                _bloodBarIndex = SceneSingleton<UI_BattleControl>.Instance.OnCreateDamageBar(hitPoint_oU3, _role.fightInfo.roleType, _role, _boxCollider.bounds.size.y);
            }

            SceneSingleton<UI_BattleControl>.Instance.UpdateDamage(_role.curHp, _role.maxHp, _bloodBarIndex, hitPoint_oU3, _role.fightInfo.roleType, _role);
        }
     
    }

    /// <summary>
    /// Unknown skill ids and normal attacks show no tip. The tip sits 0.4 above the collider top,
    /// and the height argument is clamped to 0 to 3: a 3.2 collider gives 3.6, passed as 3.
    /// </summary>
    private void OnHurtSkillShow(int skillId)
    {
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        if (null == skill)
        {
            return;
        }

        if (skill.attackType == AttackType.Normal)
        {
            return;
        }


        SceneSingleton<UI_BattleControl>.Instance.OnCreateSkillTip(skillId, transform.parent.TransformPoint(new Vector3(transform.localPosition.x, transform.localPosition.y + _boxCollider.bounds.size.y + 0.4f, transform.localPosition.z)), _role, Mathf.Clamp(_boxCollider.bounds.size.y + 0.4f, 0.0f, 3.0f), transform.localPosition.z);
    }

    /// <summary>
    /// Called from On_MpChange only for valid roles; no role data is passed to the controller.
    /// </summary>
    private void OnHurtSpritShow()
    {
        SceneSingleton<UI_BattleControl>.Instance.UpdateEnergy();
    }

    /// <summary>
    /// Called from On_MpChange for any non-null role, before the validity check.
    /// </summary>
    private void OnProfessionSpritShow()
    {
        SceneSingleton<UI_BattleControl>.Instance.UpdateJobEnergy();
    }

    /// <summary>
    /// Forwards the text with no position, unlike On_RoleSpeak.
    /// </summary>
    void On_CastSpeak(string content)
    {
        SceneSingleton<UI_BattleControl>.Instance.OnBatterShout(content);
    }

    /// <summary>
    /// Uses the same 0.4 offset above the collider top as the skill tip, but here the height
    /// argument is not clamped.
    /// </summary>
    void On_RoleSpeak(string content)
    {
        SceneSingleton<UI_BattleControl>.Instance.OnCreateRoleSpeak(content, transform.parent.TransformPoint(new Vector3(transform.localPosition.x, transform.localPosition.y + _boxCollider.bounds.size.y + 0.4f, transform.localPosition.z)), _role, _boxCollider.bounds.size.y + 0.4f, transform.localPosition.z);
    }

    #endregion

	/// <summary>
	/// Enables the ultra control for this role's slot from GetRoleIndex; the role argument is
	/// ignored.
	/// </summary>
	private void On_EnableUseUltra(PSBattleRole role)
    {
		SceneSingleton<UI_BattleControl>.Instance.EnableAoyi(this.GetRoleIndex());
    }

	/// <summary>
	/// Disables the ultra control for the same slot index that On_EnableUseUltra enables.
	/// </summary>
	private void On_DisableUseUltra(PSBattleRole role)
    {
		SceneSingleton<UI_BattleControl>.Instance.DisableAoyi(this.GetRoleIndex());
    }

    /// <summary>
    /// Passes this role's slot and the event's index to the controller; the role argument is
    /// ignored.
    /// </summary>
    private void On_EnableChangeJob(PSBattleRole role, int index)
    {
        SceneSingleton<UI_BattleControl>.Instance.EnableChangeJob(GetRoleIndex(), index);
    }

    private void On_DisableChangeJob(PSBattleRole role, int index)
    {
        SceneSingleton<UI_BattleControl>.Instance.DisableChangeJob(GetRoleIndex(), index);
    }

    /// <summary>
    /// Finds this role's slot. In Arena and Wrestle it is the position in PSArenaCommon's left
    /// list, and in Raid the position in PSEctypeCommon's. Elsewhere the Leader is 0 and retinues
    /// count from 1.
    /// </summary>
    private int GetRoleIndex()
    {
        int roleIndex;
        // When the role is not in the chosen list, the loop ends and the method falls through to
        // return 0, the same as slot 0.
        if ((PSBattleCommon.ectypeType == EctypeType.Arena) || (PSBattleCommon.ectypeType == EctypeType.Wrestle))
        {
            List<PSBattleRole> list = CsharpSingleton<PSArenaCommon>.Instance.listLeftRole;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == _role)
                {
                    return i;
                }
            }
        }
        else if (PSBattleCommon.ectypeType == EctypeType.Raid)
        {
            List<PSBattleRole> list = CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == _role)
                {
                    return i;
                }
            }
        }
        else
        {
            List<PSBattleRole> list = CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole;
            if (_role.fightInfo.roleType == RoleType.Leader)
            {
                return 0;
            }
            else
            {
                roleIndex = 1;
                foreach (var role in list)
                {
                    // Only retinues advance the count: for [Leader, Monster, Retinue A, Retinue
                    // B], A gets 1 and B gets 2.
                    if (role.fightInfo.roleType != RoleType.Retinue)
                    {
                        continue;
                    }

                    if (role == _role)
                    {
                        return roleIndex;
                    }

                    roleIndex += 1;
                }
            }
        }
        return 0;
    }
    #endregion
    /// <summary>
    /// 将数字分割成单个字符的特殊本地化
    /// </summary>
    string ProcessNums(string text, string add)
    {
        // Prefixes each character of text with add: ("12", "mp+") gives "mp+1mp+2", and an empty
        // text gives an empty string.
        string result = string.Empty;

        for (int i = 0; i < text.Length; i++)
        {
            result += add + text[i].ToString();
        }

        return result;
    }
}
