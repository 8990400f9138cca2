/*
 * Defines the per-dungeon behaviours. The base class hides the helper role on entry, shows it
 * again in the session named by the guide record, flies the battle camera to a role, starts
 * tutorial guides that pause the battle, and can toggle ultras for all left-side roles. Each
 * numbered subclass loads the guide record matching its number in its constructor. A few override
 * the hooks: 1 sends a message on a win, 2 runs a timed camera tour with guides in session 1, 3
 * and 4 start one guide each, 5 and 6 play an effect on the left leader, and 6 also sends the
 * helper away in session 3. Camera motion advances only when the owning control calls Update each
 * frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 特色副本特殊控制器
/// </summary>
public partial class PSSpecialEctypeControl
{
    /// <summary>
    /// 特色副本信息
    /// </summary>
    private class SpecialEctypeInfo
    {
        #region 字段
        /// <summary>
        /// _control is set by subclass constructors and schedules the subclass timelines.
        /// _ectypeControl and _battleCamera arrive later through SetEctypeControl.
        /// </summary>
        protected PSSpecialEctypeControl _control;
        protected PSEctypeControl _ectypeControl;
        protected PSBattleCamera _battleCamera;

        /// <summary>
        /// Null when DataLoad has no record for the id; On_EnterFighting then never schedules the
        /// helper.
        /// </summary>
        protected SpecialEctypeGuide _specialEctypeGuide;
        /// <summary>
        /// Found in On_EnterEctype. It stays null when no left role is a Helper, and ShowHelper and
        /// the helper methods in SpecialEctypeInfo6 then return early.
        /// </summary>
        protected PSBattleRole _roleHelper;
        /// <summary>
        /// While non-null, _targetPos is refreshed from this role every frame. While null, the
        /// camera keeps heading to the last stored _targetPos.
        /// </summary>
        private PSBattleRole _targetRole;
        private Vector3 _targetPos;
        private Quaternion _targetQua;
        /// <summary>
        /// Offset from the role's position to the camera. Example: a role at (10, 0, 5) puts the
        /// camera target at (9.8, 3.4, 13.7).
        /// </summary>
        private Vector3 _targetAddPos = new Vector3(-0.2f, 3.4f, 8.7f);
        /// <summary>
        /// Turned into _targetQua by StartCameraMove, so every move ends at the same fixed rotation
        /// whichever role is targeted.
        /// </summary>
        private Vector3 _targetEuler = new Vector3(20F, 178F, 0F);
        /// <summary>
        /// Gates UpdateCameraMove; only StartCameraMove and StopCameraMove change it.
        /// </summary>
        private bool _isCameraMove;
        #endregion 字段

        #region 方法
        /// <summary>
        /// Called once by the control in Awake, after construction and before any event hook.
        /// </summary>
        public void SetEctypeControl(PSEctypeControl ectypeControl, PSBattleCamera battleCamera)
        {
            this._ectypeControl = ectypeControl;
            this._battleCamera = battleCamera;
        }

        public virtual void Awake()
        {
        }

        /// <summary>
        /// Called from the control's Start coroutine only after UI_BattleControl exists, so the
        /// singleton is non-null here.
        /// </summary>
        public virtual void Start()
        {
            SceneSingleton<UI_BattleControl>.Instance.HideHelperIcons();
        }

        /// <summary>
        /// Subclasses that override this must call base, or their camera moves will never advance.
        /// </summary>
        public virtual void Update()
        {
            UpdateCameraMove();
        }

        /// <summary>
        /// Hides the helper icons and takes the first non-null left role whose roleType is Helper;
        /// the break keeps the first match. That role is deactivated until ShowHelper turns it back
        /// on.
        /// </summary>
        public virtual void On_EnterEctype()
        {
            SceneSingleton<UI_BattleControl>.Instance.HideHelperIcons();

            // 隐藏助战
            foreach (PSBattleRole role in CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole)
            {
                if (null == role)
                {
                    continue;
                }

                if (role.fightInfo.roleType == RoleType.Helper)
                {
                    _roleHelper = role;
                    break;
                }
            }

            if (null != _roleHelper)
            {
                _roleHelper.gameObject.SetActive(false);
            }
        }

        public virtual void On_EnterSession(int session)
        {
        }

        /// <summary>
        /// Runs only for the session equal to HelperSessionId. Example: with HelperSessionId 2,
        /// HelperDelay 1.5, HelperTalkId 10 and HelperTalkDelay 3, entering the fight of session 2
        /// shows the helper after 1.5 s and starts talk 10 after 3 s. A talk id of 0 or below skips
        /// the talk. These are scheduled on _ectypeControl, whereas subclass timelines use
        /// _control.
        /// </summary>
        public virtual void On_EnterFighting(int session)
        {
            if (null != _specialEctypeGuide)
            {
                if (_specialEctypeGuide.HelperSessionId == session)
                {
                    float delay = _specialEctypeGuide.HelperDelay;
                    _ectypeControl.GameInvoke(ShowHelper, delay);

                    // The id and delay are copied into locals so the lambda captures fixed values
                    // rather than reading _specialEctypeGuide later.
                    int talkId = _specialEctypeGuide.HelperTalkId;

                    if (talkId > 0)
                    {
                        float delay1 = _specialEctypeGuide.HelperTalkDelay;
                        _ectypeControl.GameInvoke(() =>
                        {
                            _ectypeControl.BattleTalk(talkId);
                        }, delay1);
                    }
                }
            }
        }

        public virtual void On_ExitSession(int session)
        {
        }

        public virtual void On_Over(bool isWin)
        {
        }
        #endregion 方法
        
        #region 功能方法
        /// <summary>
        /// May store null, and On_EnterFighting checks for that.
        /// </summary>
        protected void GenerateSpecialEctypeGuide(int id)
        {
            _specialEctypeGuide = CsharpSingleton<DataLoad>.Instance.GetSpecialEctypeGuide(id);
        }

        /// <summary>
        /// 开启/关闭我方所有英雄必杀
        /// </summary>
        /// <param name="isOpen"></param>
        protected void OpenAllRoleUltra(bool isOpen)
        {
            // Covers both ordinary left roles and left leaders, skipping empty (null) slots in
            // each list.
            foreach (var role in CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole)
            {
                if (null == role)
                {
                    continue;
                }

                role.OpenUltra(isOpen);
            }

            foreach (var role in CsharpSingleton<PSEctypeCommon>.Instance.listLeftLeader)
            {
                if (null == role)
                {
                    continue;
                }

                role.OpenUltra(isOpen);
            }
        }

        /// <summary>
        /// Sets the battle camera's stopMove while this class drives its transform; StopCameraMove
        /// clears it. With a null role the target position is not refreshed, so the camera heads to
        /// the previous _targetPos plus the offset.
        /// </summary>
        protected void StartCameraMove(PSBattleRole role)
        {
            _isCameraMove = true;
            _battleCamera.stopMove = true;
            _targetRole = role;
            _targetQua = Quaternion.Euler(_targetEuler);
        }

        /// <summary>
        /// Leaves the camera wherever the last lerp step put it.
        /// </summary>
        protected void StopCameraMove()
        {
            _targetRole = null;
            _isCameraMove = false;
            _battleCamera.stopMove = false;
        }

        /// <summary>
        /// Does nothing unless a move is active. Each step lerps with t = 5 * deltaTime. At a 0.02
        /// s frame t is 0.1, so the camera covers 10% of the remaining gap per frame and approaches
        /// the target smoothly. Both Lerp calls clamp t to 1, so at deltaTime of 0.2 s or more the
        /// camera snaps straight to the target.
        /// </summary>
        private void UpdateCameraMove()
        {
            if (!_isCameraMove)
            {
                return;
            }

            if (null != _targetRole)
            {
                _targetPos = _targetRole.behavePos;
            }

            _battleCamera.transform.position = Vector3.Lerp(_battleCamera.transform.position, _targetPos + _targetAddPos, 5 * GameTime.deltaTime);
            _battleCamera.transform.rotation = Quaternion.Lerp(_battleCamera.transform.rotation, _targetQua, 5 * GameTime.deltaTime);
        }

        /// <summary>
        /// Returns early when no helper was found. Otherwise it shows the icons and reactivates the
        /// helper, makes it look at the right-side role returned by GetRightMinRole, and switches
        /// the left formation. It then plays the two effects, puts the helper into battle state and
        /// resets its attack cooldown.
        /// </summary>
        protected void ShowHelper()
        {
            if (null == _roleHelper)
            {
                return;
            }

            SceneSingleton<UI_BattleControl>.Instance.ShowHelperIcons();            
            _roleHelper.gameObject.SetActive(true);
            _roleHelper.SetLookAtRole(CsharpSingleton<PSEctypeCommon>.Instance.GetRightMinRole());
            _ectypeControl.SwitchLeftFormation();

            _roleHelper.PlayLifeEffect("qiehuan", 1f);

            // The effect may be null and is then skipped. When present it is scaled by 4 and
            // played at the helper's transform.
            PSEffect effect = CsharpSingleton<PSEffectManager>.Instance.GetEffect("duiwuchuxian", true);
            if (null != effect)
            {
                effect.transform.SetLocalScale(4f);
                effect.Play(_ectypeControl.transform, null, 2f, 0f, _roleHelper.transform);
            }

            _roleHelper.EnterBattleState();
            _roleHelper.InitAttackCD();
        }

        /// <summary>
        /// 开始指引
        /// </summary>
        /// <param name="index"></param>
        protected void StartGuide(int index)
        {
            // Does nothing when the player skips guides. Otherwise it starts the guide and then
            // pauses the battle through PauseController, so every guide in these timelines also
            // pauses the battle.
            if (PlayerData.Instance.IsSkipGuide)
            {
                return;
            }

            CsharpSingleton<GuideAgent>.Instance.StartGuide(index, true);
            PauseController.PauseBattle();
        }
        #endregion 功能方法
    }

    /// <summary>
    /// Adds one rule to the base behaviour: it reacts only at the end of the dungeon.
    /// </summary>
    private class SpecialEctypeInfo1 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo1(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(1);
        }

        public override void On_Over(bool isWin)
        {
            base.On_Over(isWin);

            if (PlayerData.Instance.IsSkipGuide)
            {
                return;
            }

            // Only a win sends the message. A loss, or a player who skips guides, sends nothing.
            if (true == isWin)
            {
                NetMsg.Instance.SendEctypeOnArray(1, PlayerData.Instance.PvEArray, 1, false);
            }
        }
    }

    private class SpecialEctypeInfo2 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo2(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(2);
        }

        /// <summary>
        /// Reacts only to session 1 and only when guides are not skipped. It first looks for a
        /// Physical role, then schedules one of two timelines of guides and camera tours; guide 207
        /// fires at 14 s in both.
        /// </summary>
        public override void On_EnterSession(int session)
        {
            base.On_EnterSession(session);

            if (PlayerData.Instance.IsSkipGuide)
            {
                return;
            }

            if (1 == session)
            {
                // Chooses the timeline: the Physical branch adds a tour of that role, and the
                // other branch tours only Defend, Cure and Magic.
                bool isHaveMyPhysical = null != GetRoleFromJobLocation(JobLocationType.Physical) ? true : false;

                if (isHaveMyPhysical)
                {
                    // A delay of one frame's duration puts guide 200 just after session entry
                    // rather than in the same call.
                    _control.GameInvoke(() =>
                    {
                        this.StartGuide(200);
                    }, Time.deltaTime);

                    PSBattleRole roleDef = GetRoleFromJobLocation(JobLocationType.Defend);
                    // In this branch the tours start 3.4 s apart, at 0, 3.4, 6.8 and 10.2 s, with
                    // no extra delay. Guides 212, 203 and 205 fire as each later tour begins.
                    CameraMoveAndGuide(roleDef, 201, 0F, 0F);

                    _control.GameInvoke(() =>
                    {
                        this.StartGuide(212);
                    }, 3.4F);

                    PSBattleRole rolePhy = GetRoleFromJobLocation(JobLocationType.Physical);
                    CameraMoveAndGuide(rolePhy, 213, 3.4F, 0F);

                    _control.GameInvoke(() =>
                    {
                        this.StartGuide(203);
                    }, 6.8F);

                    PSBattleRole roleCur = GetRoleFromJobLocation(JobLocationType.Cure);
                    CameraMoveAndGuide(roleCur, 204, 6.8F, 0F);

                    _control.GameInvoke(() =>
                    {
                        this.StartGuide(205);
                    }, 10.2F);

                    PSBattleRole roleMag = GetRoleFromJobLocation(JobLocationType.Magic);
                    CameraMoveAndGuide(roleMag, 206, 10.2F, 0F);
                }
                else
                {
                    _control.GameInvoke(() =>
                    {
                        this.StartGuide(200);
                    }, Time.deltaTime);

                    PSBattleRole roleDef = GetRoleFromJobLocation(JobLocationType.Defend);
                    // Without a Physical role, each tour gets extraDelay 1, so its guide and
                    // camera stop come one second later. For Defend: camera starts at 0.2 s, Win
                    // plays at 1.1, guide 201 at 3.4, stop at 3.6, Idle at 3.8.
                    CameraMoveAndGuide(roleDef, 201, 0F, 1F);

                    _control.GameInvoke(() =>
                    {
                        this.StartGuide(202);
                    }, 4.6F);

                    _control.GameInvoke(() =>
                    {
                        this.StartGuide(203);
                    }, 4.8F);

                    PSBattleRole roleCur = GetRoleFromJobLocation(JobLocationType.Cure);
                    CameraMoveAndGuide(roleCur, 204, 4.8F, 1F);

                    _control.GameInvoke(() =>
                    {
                        this.StartGuide(205);
                    }, 9.2F);

                    PSBattleRole roleMag = GetRoleFromJobLocation(JobLocationType.Magic);
                    CameraMoveAndGuide(roleMag, 206, 9.2F, 1F);
                }

                // Scheduled for 14 s whichever branch ran, after the last tour has ended.
                _control.GameInvoke(() =>
                {
                    this.StartGuide(207);
                }, 14F);
            }
        }

        /// <summary>
        /// 摄像机并移动并显示指引
        /// </summary>
        /// <param name="role"></param>
        /// <param name="guideIndex"></param>
        /// <param name="initDelay"></param>
        /// <param name="extraDelay"></param>
        private void CameraMoveAndGuide(PSBattleRole role, int guideIndex, float initDelay, float extraDelay)
        {
            // A null role skips its whole tour, including its own guide, but the branch's
            // standalone guides still fire on time. Only the guide, the stop and Idle move by
            // extraDelay. Example: initDelay 3.4 and extraDelay 0 give camera 3.6, Win 4.5, guide
            // 5.8, stop 6.0, Idle 6.2.
            if (null == role)
            {
                return;
            }

            _control.GameInvoke(() =>
            {
                StartCameraMove(role);
            }, 0.2F + initDelay);

            _control.GameInvoke(() =>
            {
                role.roleAnim.Play("Win");
            }, 1.1F + initDelay);

            _control.GameInvoke(() =>
            {
                this.StartGuide(guideIndex);
            }, 2.4F + initDelay + extraDelay);

            _control.GameInvoke(StopCameraMove, 2.6F + initDelay + extraDelay);

            _control.GameInvoke(() =>
            {
                role.roleAnim.Play("Idle");
            }, 2.8F + initDelay + extraDelay);
        }

        /// <summary>
        /// 从战位中得到对应这种职业(防、输 、辅、法)的角色对象
        /// </summary>
        /// <param name="jobLocationType"></param>
        /// <returns></returns>
        private PSBattleRole GetRoleFromJobLocation(JobLocationType jobLocationType)
        {
            // Returns the first non-null left role with the requested job location, or null when
            // none matches.
            List<PSBattleRole> listRole = CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole;

            for (int i = 0; i < listRole.Count; ++i)
            {
                if (null == listRole[i])
                {
                    continue;
                }

                if (listRole[i].jobLocationType == jobLocationType)
                {
                    return listRole[i];
                }
            }

            return null;
        }
    }

    private class SpecialEctypeInfo3 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo3(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(3);
        }

        /// <summary>
        /// Only for session 1, and not when guides are skipped: starts guide 300 after one frame's
        /// duration.
        /// </summary>
        public override void On_EnterSession(int session)
        {
            base.On_EnterSession(session);

            if (PlayerData.Instance.IsSkipGuide)
            {
                return;
            }

            if (1 == session)
            {
                _control.GameInvoke(() =>
                {
                    this.StartGuide(300);
                }, Time.deltaTime);
            }
        }
    }

    private class SpecialEctypeInfo4 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo4(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(4);
        }

        /// <summary>
        /// Starts guide 401 1.5 s after session 3 ends, unless guides are skipped.
        /// </summary>
        public override void On_ExitSession(int session)
        {
            base.On_ExitSession(session);

            if (session == 3 && !PlayerData.Instance.IsSkipGuide)
            {
                _control.GameInvoke(() =>
                {
                    this.StartGuide(401);
                }, 1.5F);
            }
        }
    }

    private class SpecialEctypeInfo5 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo5(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(5);
        }

        /// <summary>
        /// After the base hides the helper, plays the named effect on the left leader if there is
        /// one.
        /// </summary>
        public override void On_EnterEctype()
        {
            base.On_EnterEctype();

            PSBattleRole roleLeader = CsharpSingleton<PSEctypeCommon>.Instance.GetLeftLeader();

            if (null != roleLeader)
            {
                roleLeader.PlayUnLifeEffect("aoyizhuangtai", 1f);
            }
        }
    }

    private class SpecialEctypeInfo6 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo6(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(6);
        }

        public override void On_EnterEctype()
        {
            base.On_EnterEctype();

            PSBattleRole roleLeader = CsharpSingleton<PSEctypeCommon>.Instance.GetLeftLeader();

            if (null != roleLeader)
            {
                roleLeader.PlayUnLifeEffect("aoyizhuangtai", 1f);
            }
        }

        /// <summary>
        /// Session 3 runs whether or not guides are skipped; only guide 501 depends on that
        /// setting. Removes skill entry 99996 from the leader and stops the effect started on
        /// entry. The helper runs off, the camera follows it from 1.4 s, it vanishes at 3.4 s,
        /// guide 501 fires at 3.6 s and the camera is released at 3.8 s.
        /// </summary>
        public override void On_EnterSession(int session)
        {
            base.On_EnterSession(session);

            if (session == 3)
            {
                PSBattleRole roleLeader = CsharpSingleton<PSEctypeCommon>.Instance.GetLeftLeader();

                if (null != roleLeader)
                {
                    roleLeader.dicAllSkillInfo.Remove(99996);
                    roleLeader.StopUnLifeEffect("aoyizhuangtai");
                }

                HelperRunAway();

                _control.GameInvoke(() =>
                {
                    StartCameraMove(_roleHelper);
                }, 1.4F);

                _control.GameInvoke(HelperVanish, 3.4F);

                if (!PlayerData.Instance.IsSkipGuide)
                {
                    _control.GameInvoke(() =>
                    {
                        this.StartGuide(501);
                    }, 3.6F);
                }

                _control.GameInvoke(this.StopCameraMove, 3.8F);
            }
        }

        private void HelperRunAway()
        {
            if (null == _roleHelper)
            {
                return;
            }

            // The run target is 40 units along the helper's current facing direction.
            Vector3 targetPos = _roleHelper.transform.position + 40 * _roleHelper.transform.forward;
            
            _roleHelper.EnterNoneState();
            _roleHelper.RunToAttackPoint(targetPos, false);
            // The state lock taken after the run order stays until HelperVanish calls UnLockState.
            _roleHelper.LockState();
        }

        /// <summary>
        /// The effect is optional. The helper is unlocked before ForceDie and then deactivated,
        /// leaving it hidden for the rest of the dungeon.
        /// </summary>
        private void HelperVanish()
        {
            if (null == _roleHelper)
            {
                return;
            }

            PSEffect effect = CsharpSingleton<PSEffectManager>.Instance.GetEffect("qiehuan", true);
            if (null != effect)
            {
                effect.Play(_ectypeControl.transform, null, 2f, 0f, _roleHelper.transform);
            }

            _roleHelper.UnLockState();
            _roleHelper.ForceDie();
            _roleHelper.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Like the classes up to 30, it only loads its own guide record. The helper appearance
    /// configured there is its only difference from the base behaviour.
    /// </summary>
    private class SpecialEctypeInfo7 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo7(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(7);
        }
    }

    private class SpecialEctypeInfo8 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo8(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(8);
        }
    }

    private class SpecialEctypeInfo9 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo9(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(9);
        }
    }

    private class SpecialEctypeInfo10 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo10(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(10);
        }
    }

    private class SpecialEctypeInfo11 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo11(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(11);
        }
    }

    private class SpecialEctypeInfo12 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo12(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(12);
        }
    }

    private class SpecialEctypeInfo13 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo13(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(13);
        }
    }

    private class SpecialEctypeInfo14 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo14(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(14);
        }
    }

    private class SpecialEctypeInfo15 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo15(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(15);
        }
    }

    private class SpecialEctypeInfo16 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo16(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(16);
        }
    }

    private class SpecialEctypeInfo17 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo17(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(17);
        }
    }

    private class SpecialEctypeInfo18 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo18(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(18);
        }
    }

    private class SpecialEctypeInfo19 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo19(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(19);
        }
    }

    private class SpecialEctypeInfo20 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo20(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(20);
        }
    }

    private class SpecialEctypeInfo21 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo21(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(21);
        }
    }

    private class SpecialEctypeInfo22 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo22(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(22);
        }
    }

    private class SpecialEctypeInfo23 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo23(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(23);
        }
    }

    private class SpecialEctypeInfo24 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo24(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(24);
        }
    }

    private class SpecialEctypeInfo25 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo25(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(25);
        }
    }

    private class SpecialEctypeInfo26 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo26(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(26);
        }
    }

    private class SpecialEctypeInfo27 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo27(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(27);
        }
    }

    private class SpecialEctypeInfo28 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo28(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(28);
        }
    }

    private class SpecialEctypeInfo29 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo29(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(29);
        }
    }

    /// <summary>
    /// The highest id the factory switch handles. A new numbered behaviour needs both a class here
    /// and a matching case in GetSpecialEctypeInfoFromId.
    /// </summary>
    private class SpecialEctypeInfo30 : SpecialEctypeInfo
    {
        public SpecialEctypeInfo30(PSSpecialEctypeControl control)
        {
            this._control = control;
            this.GenerateSpecialEctypeGuide(30);
        }
    }
}
