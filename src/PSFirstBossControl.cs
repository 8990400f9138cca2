/*
 * Runs a scripted flow for ectype 90001 on top of the generic ectype control, and on any other
 * ectype the component removes itself in Awake. It listens to the ectype's lifecycle events. On
 * entering the ectype it hooks the left roles, right roles and left leaders, hides the role with
 * job 20008 and the right-side gold boss, and closes ultras and job changing. Role skill and death
 * events then drive steps guarded by boolean flags: the first end of skill 25002 brings in role
 * 20008 with dialogue, guides and the job-change button, and a leader about to die is kept alive
 * while 20008 casts 90011. Two camera modes, a look-at zoom and a move to the helper, run from
 * Update while their flags are set, and each holds stopMove on the battle camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PSFirstBossControl : PauseObject
{
	private PSBattleCamera _battleCamera;

	private PSEctypeControl _ectypeControl;

	/// <summary>
	/// Last known helper position; it keeps its old value when _helperRole is null, so the camera
	/// move still has a target.
	/// </summary>
	private Vector3 _helplerPos = Vector3.zero;

	private List<PSBattleRole> _listLeftRole;

	private List<PSBattleRole> _listRightRole;

	private List<PSBattleLeader> _listLeftLeader;

	private PSBattleRole _helperRole;

	/// <summary>
	/// Each of these flags lets its step fire once per component lifetime; nothing resets them.
	/// </summary>
	private bool _isFirstUsedBornSkill;

	private bool _isFirstSkill25002;

	private bool _isFirstSkill90011;

	private bool _isUsedSkill90011;

	private bool _isLookAtRole;

	private Vector3 _cameraDesPos;

	private PSBattleRole _lookAtRole;

	/// <summary>
	/// Offset added to the helper's position to give the camera's destination during the helper
	/// camera move.
	/// </summary>
	private Vector3 _targetAddPos = new Vector3(-0.2f, 3.4f, 8.7f);

	/// <summary>
	/// Camera rotation for that move, turned into _targetQua by StartCameraMove.
	/// </summary>
	private Vector3 _targetEuler = new Vector3(20f, 178f, 0f);

	private Quaternion _targetQua;

	private bool _isCameraMove;

	private void Awake()
	{
		// On every other ectype the component destroys itself before finding the camera and
		// control, so no handler is attached.
		if (CsharpSingleton<GlobalSet>.Instance.EctypeId != 90001)
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
		this._battleCamera = UnityEngine.Object.FindObjectOfType<PSBattleCamera>();
		this._ectypeControl = UnityEngine.Object.FindObjectOfType<PSEctypeControl>();
		// These handlers are removed in OnDestroy, which repeats the ectype check because a
		// component destroyed here never subscribed.
		this._ectypeControl.On_Over += new PSBattleControl.OverHandler(this.On_Over);
		this._ectypeControl.On_EnterEctype += new PSBattleControl.VoidHandler(this.On_EnterEctype);
		this._ectypeControl.On_EnterSession += new PSEctypeControl.SessionHandler(this.On_EnterSession);
		this._ectypeControl.On_ExitSession += new PSEctypeControl.SessionHandler(this.On_ExitSession);
	}

	private IEnumerator Start()
	{
		// Waits at least one frame, then polls each frame until the battle UI singleton exists, so
		// the icons are hidden even when the UI appears later.
		yield return null;
		while (null == SceneSingleton<UI_BattleControl>.Instance)
		{
			yield return null;
		}
		SceneSingleton<UI_BattleControl>.Instance.HideHelperIcons();
		SceneSingleton<UI_BattleControl>.Instance.HideChangeJobIcon(0);
		yield break;
	}

	private void OnDestroy()
	{
		if (CsharpSingleton<GlobalSet>.Instance.EctypeId != 90001)
		{
			return;
		}
		this._ectypeControl.On_Over -= new PSBattleControl.OverHandler(this.On_Over);
		this._ectypeControl.On_EnterEctype -= new PSBattleControl.VoidHandler(this.On_EnterEctype);
		this._ectypeControl.On_EnterSession -= new PSEctypeControl.SessionHandler(this.On_EnterSession);
		this._ectypeControl.On_ExitSession -= new PSEctypeControl.SessionHandler(this.On_ExitSession);
	}

	protected override void Update()
	{
		base.Update();
		// While paused neither camera mode advances; both can be active in the same frame, and
		// then both write the camera transform.
		if (this._isPaused)
		{
			return;
		}
		if (this._isLookAtRole)
		{
			this.UpdateLookAtRole();
		}
		if (this._isCameraMove)
		{
			this.UpdateCameraMove();
		}
	}

	private void On_EnterEctype()
	{
		// The role lists are read from the shared ectype data here, so every method that walks
		// them needs this handler to have run first.
		this._listLeftRole = CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole;
		foreach (PSBattleRole current in this._listLeftRole)
		{
			if (!(null == current))
			{
				current.On_MpChange += new PSBattleRole.RoleHandler(this.On_MpChange);
				current.On_ExitSkill += new PSBattleRole.IntHandler(this.On_ExitSkill);
				current.On_EnterSkill += new PSBattleRole.IntHandler(this.On_EnterSkill);
				current.On_WillDie += new PSBattleRole.RoleHandler(this.On_WillDie);
				current.On_EnableUseUltra += new PSBattleRole.RoleHandler(this.On_EnableUseUltra);
				// Leaders start with job changing forced off; OpenChangeJob turns it back on later
				// in the flow.
				if (current.fightInfo.roleType == RoleType.Leader)
				{
					current.ForceOpenChangeJob(false);
				}
				// The role with job 20008 stays inactive and is kept as the helper until
				// ShowRole20008 activates it.
				if (current.fightInfo.jobId == 20008)
				{
					current.gameObject.SetActive(false);
					this._helperRole = current;
				}
			}
		}
		this._listRightRole = CsharpSingleton<PSEctypeCommon>.Instance.listRightRole;
		foreach (PSBattleRole current2 in this._listRightRole)
		{
			if (!(null == current2))
			{
				// Right-side roles only feed skill events, and the gold boss among them is hidden.
				current2.On_ExitSkill += new PSBattleRole.IntHandler(this.On_ExitSkill);
				current2.On_EnterSkill += new PSBattleRole.IntHandler(this.On_EnterSkill);
				if (current2.fightInfo.roleType == RoleType.BossGold)
				{
					current2.HideRole();
				}
			}
		}
		this._listLeftLeader = CsharpSingleton<PSEctypeCommon>.Instance.listLeftLeader;
		foreach (PSBattleRole current3 in this._listLeftLeader)
		{
			if (!(null == current3))
			{
				current3.On_MpChange += new PSBattleRole.RoleHandler(this.On_MpChange);
				current3.On_ExitSkill += new PSBattleRole.IntHandler(this.On_ExitSkill);
				current3.On_EnterSkill += new PSBattleRole.IntHandler(this.On_EnterSkill);
				current3.On_WillDie += new PSBattleRole.RoleHandler(this.On_WillDie);
				current3.On_EnableUseUltra += new PSBattleRole.RoleHandler(this.On_EnableUseUltra);
			}
		}
		SceneSingleton<UI_BattleControl>.Instance.HideHelperIcons();
		SceneSingleton<UI_BattleControl>.Instance.HideChangeJobIcon(0);
		// Ultras stay closed until Role20008StartBattle opens them.
		this.OpenAllRoleUltra(false);
	}

	private void On_ExitEctype()
	{
		// Removes exactly the handlers added in On_EnterEctype, walking the same three lists; it
		// runs from On_Over.
		foreach (PSBattleRole current in this._listLeftRole)
		{
			if (!(null == current))
			{
				current.On_MpChange -= new PSBattleRole.RoleHandler(this.On_MpChange);
				current.On_ExitSkill -= new PSBattleRole.IntHandler(this.On_ExitSkill);
				current.On_EnterSkill -= new PSBattleRole.IntHandler(this.On_EnterSkill);
				current.On_WillDie -= new PSBattleRole.RoleHandler(this.On_WillDie);
				current.On_EnableUseUltra -= new PSBattleRole.RoleHandler(this.On_EnableUseUltra);
			}
		}
		foreach (PSBattleRole current2 in this._listRightRole)
		{
			if (!(null == current2))
			{
				current2.On_ExitSkill -= new PSBattleRole.IntHandler(this.On_ExitSkill);
				current2.On_EnterSkill -= new PSBattleRole.IntHandler(this.On_EnterSkill);
			}
		}
		foreach (PSBattleRole current3 in this._listLeftLeader)
		{
			if (!(null == current3))
			{
				current3.On_MpChange -= new PSBattleRole.RoleHandler(this.On_MpChange);
				current3.On_ExitSkill -= new PSBattleRole.IntHandler(this.On_ExitSkill);
				current3.On_EnterSkill -= new PSBattleRole.IntHandler(this.On_EnterSkill);
				current3.On_WillDie -= new PSBattleRole.RoleHandler(this.On_WillDie);
				current3.On_EnableUseUltra -= new PSBattleRole.RoleHandler(this.On_EnableUseUltra);
			}
		}
	}

	private void On_EnterSession(int sessionId)
	{
	}

	private void On_ExitSession(int sessionId)
	{
	}

	private void On_Over(bool isWin)
	{
		// The closing dialogue waits one second through GameInvoke, while the role handlers are
		// removed at once.
		this.GameInvoke(delegate
		{
			this._ectypeControl.BattleTalk(43000);
		}, 1f, PauseObject.UpdateType.All);
		this.On_ExitEctype();
	}

	private void On_MpChange(PSBattleRole role)
	{
	}

	private void On_EnterSkill(int skillId)
	{
		// Skill ids without skill data are ignored.
		Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if (skill == null)
		{
			return;
		}
		// The first born-type skill from any watched role, on either side, swings the camera
		// toward the left leader for 2.4 seconds; later born skills do nothing.
		if (skill.attackType == AttackType.Born && !this._isFirstUsedBornSkill)
		{
			this._isFirstUsedBornSkill = true;
			PSBattleRole leader = this.GetLeader();
			if (null != leader)
			{
				this.LookAtRole(leader);
				this.GameInvoke(delegate
				{
					this.UnLookAtRole();
				}, 2.4f, PauseObject.UpdateType.All);
			}
		}
	}

	private void On_ExitSkill(int skillId)
	{
		// The first end of skill 25002 starts a delayed chain: show 20008 after one frame, talk
		// and guides 1.5 s after that, reopen job changing one frame later, then let 20008 fight
		// one more frame on. With a 1/60 s frame that is about 0.017, 1.517, 1.533 and 1.55 s.
		if (skillId == 25002)
		{
			if (!this._isFirstSkill25002)
			{
				this._isFirstSkill25002 = true;
				this._ectypeControl.BattleTalk(41001);
				this.GameInvoke(new PauseObject.InvokeHander(this.ShowRole20008), Time.deltaTime, PauseObject.UpdateType.All);
				this.GameInvoke(new PauseObject.InvokeHander(this.StartTalkAndGuides), Time.deltaTime + 1.5f, PauseObject.UpdateType.All);
				this.GameInvoke(new PauseObject.InvokeHander(this.OpenChangeJob), 2f * Time.deltaTime + 1.5f, PauseObject.UpdateType.All);
				this.GameInvoke(new PauseObject.InvokeHander(this.Role20008StartBattle), 3f * Time.deltaTime + 1.5f, PauseObject.UpdateType.All);
			}
		}
		else if (skillId == 90011 && !this._isFirstSkill90011)
		{
			// The first end of skill 90011 brings a dialogue two seconds later.
			this._isFirstSkill90011 = true;
			this.GameInvoke(delegate
			{
				this._ectypeControl.BattleTalk(42002);
			}, 2f, PauseObject.UpdateType.All);
		}
	}

	private void On_WillDie(PSBattleRole role)
	{
		// A leader or helper about to die is put back to a tenth of max hp, for example 100 of
		// 1000. A leader also calls UseSkill90011 every time, not just the first.
		if (role.fightInfo.roleType == RoleType.Leader)
		{
			role.curHp = role.maxHp / 10;
			this.UseSkill90011();
		}
		else if (role.fightInfo.roleType == RoleType.Helper)
		{
			role.curHp = role.maxHp / 10;
		}
	}

	private void On_EnableUseUltra(PSBattleRole role)
	{
	}

	private void OpenChangeJob()
	{
		// Only leaders in the left role list are reopened; the left leader list is not walked
		// here.
		foreach (PSBattleRole current in this._listLeftRole)
		{
			if (!(null == current))
			{
				if (current.fightInfo.roleType == RoleType.Leader)
				{
					current.ForceOpenChangeJob(true);
				}
			}
		}
	}

	private void ShowRole20008()
	{
		// Brings the hidden helper in: it shows the helper and job-change icons, activates the
		// role aimed at the right-side role from GetRightMinRole, switches the left formation,
		// plays two effects and moves the camera to it for 2.2 seconds.
		PSBattleRole role = this.GetRole(20008);
		if (null == role)
		{
			return;
		}
		SceneSingleton<UI_BattleControl>.Instance.ShowChangeJobIcon(0);
		SceneSingleton<UI_BattleControl>.Instance.ShowHelperIcons();
		role.gameObject.SetActive(true);
		role.EnterBattleScene();
		role.SetLookAtRole(CsharpSingleton<PSEctypeCommon>.Instance.GetRightMinRole());
		this._ectypeControl.SwitchLeftFormation();
		role.PlayLifeEffect("qiehuan", 1f);
		PSEffect effect = CsharpSingleton<PSEffectManager>.Instance.GetEffect("duiwuchuxian", true);
		// If the effect lookup returns null, only that effect is skipped.
		if (null != effect)
		{
			effect.transform.SetLocalScale(4f);
			effect.Play(base.transform, null, 2f, 0f, role.transform);
		}
		this.StartCameraMove();
		this.GameInvoke(new PauseObject.InvokeHander(this.StopCameraMove), 2.2f, PauseObject.UpdateType.All);
	}

	private void Role20008StartBattle()
	{
		PSBattleRole role = this.GetRole(20008);
		if (null == role)
		{
			return;
		}
		// Battle state and the attack cooldown reset come one frame after job changing reopens,
		// and ultras for all left roles and leaders open here.
		role.EnterBattleState();
		role.InitAttackCD();
		this.OpenAllRoleUltra(true);
	}

	private void OpenAllRoleUltra(bool isOpen)
	{
		foreach (PSBattleRole current in this._listLeftRole)
		{
			if (!(null == current))
			{
				current.OpenUltra(isOpen);
			}
		}
		foreach (PSBattleRole current2 in this._listLeftLeader)
		{
			if (!(null == current2))
			{
				current2.OpenUltra(isOpen);
			}
		}
	}

	private void StartTalkAndGuides()
	{
		this._ectypeControl.BattleTalk(41004);
		// The guides are queued in the order 120 to 123 with the same one-frame delay, and the
		// job-change effect one frame after them.
		this.GameInvoke(delegate
		{
			this.StartGuideWithPause(120);
		}, Time.deltaTime, PauseObject.UpdateType.All);
		this.GameInvoke(delegate
		{
			this.StartGuideWithPause(121);
		}, Time.deltaTime, PauseObject.UpdateType.All);
		this.GameInvoke(delegate
		{
			this.StartGuideWithPause(122);
		}, Time.deltaTime, PauseObject.UpdateType.All);
		this.GameInvoke(delegate
		{
			this.StartGuideWithPause(123);
		}, Time.deltaTime, PauseObject.UpdateType.All);
		this.GameInvoke(delegate
		{
			SceneSingleton<UI_BattleControl>.Instance.SetChangeJobEffect(true);
		}, 2f * Time.deltaTime, PauseObject.UpdateType.All);
	}

	private void StartGuideWithPause(int index)
	{
		// Nothing happens when the player skips guides, and the battle pauses only when GuideAgent
		// reports that the guide started.
		if (PlayerData.Instance.IsSkipGuide)
		{
			return;
		}
		if (CsharpSingleton<GuideAgent>.Instance.StartGuide(index, false))
		{
			PauseController.PauseBattle();
		}
	}

	private void UseSkill90011()
	{
		// The dialogue and the camera move to the helper, which starts after one frame and stops
		// at 2.4 s, happen once. The forced 90011 cast repeats on every later call while role
		// 20008 exists.
		if (!this._isUsedSkill90011)
		{
			this._isUsedSkill90011 = true;
			this._ectypeControl.BattleTalk(42001);
			this.GameInvoke(new PauseObject.InvokeHander(this.StartCameraMove), Time.deltaTime, PauseObject.UpdateType.All);
			this.GameInvoke(new PauseObject.InvokeHander(this.StopCameraMove), 2.4f, PauseObject.UpdateType.All);
		}
		PSBattleRole role = this.GetRole(20008);
		if (null == role)
		{
			return;
		}
		role.ForceUseSkill(90011);
	}

	private PSBattleRole GetRole(int jobId)
	{
		// Returns the first non-null left role with that job id, or null; the left leader list is
		// not searched.
		foreach (PSBattleRole current in this._listLeftRole)
		{
			if (!(null == current))
			{
				if (current.fightInfo.jobId == jobId)
				{
					return current;
				}
			}
		}
		return null;
	}

	private PSBattleRole GetLeader()
	{
		for (int i = 0; i < this._listLeftRole.Count; i++)
		{
			if (!(null == this._listLeftRole[i]))
			{
				if (this._listLeftRole[i].fightInfo.roleType == RoleType.Leader)
				{
					return this._listLeftRole[i];
				}
			}
		}
		return null;
	}

	private void OpenBalckScreen(bool isAlpha)
	{
		this._ectypeControl.OpenBlackScreen(isAlpha, string.Empty);
	}

	private void CloseBlackScreen(float delay)
	{
		// The delay runs on a Unity coroutine with WaitForSeconds, which counts scaled time.
		base.StartCoroutine(this.ICloseBlackScreen(delay));
	}

	private IEnumerator ICloseBlackScreen(float delay)
	{
		yield return new WaitForSeconds(delay);
		this._ectypeControl.CloseBlackScreen();
		yield break;
	}

	private void LookAtRole(PSBattleRole role)
	{
		// Fixes the destination once, 45% of the way from the camera to the role in x and z but
		// only 8% in height. For example, a camera at (0,10,0) and a role at (10,0,0) give
		// (4.5,9.2,0).
		this._lookAtRole = role;
		this._isLookAtRole = true;
		this._battleCamera.stopMove = true;
		Vector3 position = this._battleCamera.transform.position;
		Vector3 position2 = role.behavePos;
		this._cameraDesPos = 0.55f * position + 0.45f * position2;
		this._cameraDesPos.y = 0.92f * position.y + 0.08f * position2.y;
	}

	private void UpdateLookAtRole()
	{
		if (null != this._lookAtRole)
		{
			// Covers 4·deltaTime of the remaining distance each frame, about 6.7% at 60 fps, so
			// the camera eases in and never quite arrives.
			this._battleCamera.transform.position = Vector3.Lerp(this._battleCamera.transform.position, this._cameraDesPos, 4f * Time.deltaTime);
			this._battleCamera.transform.LookAt(this._lookAtRole.transform);
		}
	}

	private void UnLookAtRole()
	{
		this._lookAtRole = null;
		this._isLookAtRole = false;
		this._battleCamera.stopMove = false;
	}

	private void StartCameraMove()
	{
		// stopMove is shared with the look-at mode; whichever mode ends first clears it for both.
		this._isCameraMove = true;
		this._battleCamera.stopMove = true;
		this._targetQua = Quaternion.Euler(this._targetEuler);
	}

	private void UpdateCameraMove()
	{
		if (null != this._helperRole)
		{
			this._helplerPos = this._helperRole.behavePos;
		}
		// Eases toward the helper position plus _targetAddPos at 5·GameTime.deltaTime per frame,
		// while the look-at mode uses Time.deltaTime.
		this._battleCamera.transform.position = Vector3.Lerp(this._battleCamera.transform.position, this._helplerPos + this._targetAddPos, 5f * GameTime.deltaTime);
		this._battleCamera.transform.rotation = Quaternion.Lerp(this._battleCamera.transform.rotation, this._targetQua, 5f * GameTime.deltaTime);
	}

	private void StopCameraMove()
	{
		this._isCameraMove = false;
		this._battleCamera.stopMove = false;
	}
}
