/*
 * Scripts the tutorial dungeon run, but only when the global dungeon id is 51002; otherwise the
 * component removes itself in Awake. Awake finds the battle camera, dungeon control and novice UI,
 * then hooks the dungeon's enter, fighting and over events. On entry it subscribes to every
 * non-null left role, right role and left leader, locks their ultra and job change, and schedules
 * the comic intro with sounds, captions and a battle pause. During the fight, the MP, ultra, wave
 * and skill callbacks reopen ultras, start numbered guides, trigger battle talk and set flags that
 * Update uses to move the camera. On_Over fades the music, unsubscribes and, after 5 s, clears
 * some player data and loads the novice login scene; OnDestroy restores the volume, resumes the
 * battle and leaves novice mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 新手副本控制器
/// </summary>
public class PSNoviceControl : PauseObject
{    
    /// <summary>
    /// 镜头组件
    /// </summary>
    private PSBattleCamera _battleCamera;
    /// <summary>
    /// 副本控制器
    /// </summary>
    private PSEctypeControl _ectypeControl;
    /// <summary>
    /// 新手UI控制器
    /// </summary>
    private PSNoviceUIControl _noviceUIControl;
    /// <summary>
    /// 新手副本公用类
    /// </summary>
    private PSEctypeCommon _ectypeCommon = CsharpSingleton<PSEctypeCommon>.Instance;

    /// <summary>
    /// 左侧角色列表
    /// </summary>
    private List<PSBattleRole> _listLeftRole;
    /// <summary>
    /// 右侧角色列表
    /// </summary>
    private List<PSBattleRole> _listRightRole;
    /// <summary>
    /// 左侧首领列表
    /// </summary>
    private List<PSBattleLeader> _listLeftLeader;

    /// <summary>
    /// 所有角色是否满怒
    /// </summary>
    private bool _isAllFullUltra = false;

    /// <summary>
    /// 镜头目标位置
    /// </summary>
    private Vector3 _targetPos = new Vector3(-35f, 1.7f, 18.7f);
    /// <summary>
    /// 镜头目标角度
    /// </summary>
    private Vector3 _targetEuler = new Vector3(15f, 170f, 0f);

    /// <summary>
    /// 镜头是否看向一个角色
    /// </summary>
    private bool _isLookAtRole = false;
    /// <summary>
    /// 镜头期望目标位置
    /// </summary>
    private Vector3 _cameraDesPos;
    /// <summary>
    /// 镜头看向角色
    /// </summary>
    private PSBattleRole _lookAtRole;

    /// <summary>
    /// 是否进入音乐渐出播放
    /// </summary>
    private bool _enteredMusicFadeOut = false;
    /// <summary>
    /// 是否退出音乐渐出播放
    /// </summary>
    private bool _exitedMusicFadeOut = false;
    /// <summary>
    /// 初始音量
    /// </summary>
    private float _initMusicVolume;

    /// <summary>
    /// Set the first time skill 21152 exits in group 3, so the ultra for job 20005 is reopened only
    /// once.
    /// </summary>
    private bool _isFirstEnter21152 = false;

    /// <summary>
    /// Counts entries of skill 21156 in group 3; only the first entry starts the change-job guide
    /// and the camera move.
    /// </summary>
    private int _skill21156Count = 0;
    /// <summary>
    /// Built from _targetEuler in StartCameraMove and approached each frame by UpdateCameraMove.
    /// </summary>
    private Quaternion _targetQua;
    /// <summary>
    /// While true, Update calls UpdateCameraMove; StartCameraMove sets it and StopCameraMove clears
    /// it.
    /// </summary>
    private bool _isCameraMove = false;

    private void Awake()
    {
        // For any other dungeon the component is destroyed before any event is hooked; OnDestroy
        // checks the same id, so it skips unhooking.
        if (CsharpSingleton<GlobalSet>.Instance.EctypeId != 51002)
        {
            Destroy(this);
            return;
        }

        // 后续操作跳过新手引导
        if (PSTestSetting.IsSkipGuideForUser)
        {
            CsharpSingleton<PSNoviceCommon>.Instance.SetCanSkipNoviceEctype();
        }
        else
        {
            CsharpSingleton<PSNoviceCommon>.Instance.SetCanSkipNoviceEctype();
        }
        
        // _ectypeControl is dereferenced right away, so the scene must contain a PSEctypeControl,
        // while _noviceUIControl is null-checked wherever this class uses it.
        _battleCamera = FindObjectOfType<PSBattleCamera>();
        _ectypeControl = FindObjectOfType<PSEctypeControl>();
        _noviceUIControl = FindObjectOfType<PSNoviceUIControl>();

        _ectypeControl.On_Over += On_Over;
        _ectypeControl.On_EnterEctype += On_EnterEctype;
        _ectypeControl.On_EnterFighting += On_EnterFighting;

        if(null != _noviceUIControl)
        {
            _noviceUIControl.OpenBlackScreen(true);
        }

        // Music starts silent; IFadeInMusic later raises it to PSBattleSetting.musicVolume.
        PSAudioController.SetMusicVolume(0f);
        _ectypeCommon.autoBattle = false;
    }

    private void OnDestroy()
    {
        if (CsharpSingleton<GlobalSet>.Instance.EctypeId != 51002)
        {
            return;
        }

        if (PSTestSetting.IsSkipGuideForUser)
        {
            // 模拟完成引导
            PlayerData.Instance.SkipGuide();
        }

        _ectypeControl.On_Over -= On_Over;
        _ectypeControl.On_EnterEctype -= On_EnterEctype;
        _ectypeControl.On_EnterFighting -= On_EnterFighting;
        // A coroutine stops when its component is destroyed, so a fade-out that started but did
        // not finish is completed here: the music is stopped and the volume captured at the start
        // of the fade is restored.
        if(_enteredMusicFadeOut && !_exitedMusicFadeOut)
        {
            CsharpSingleton<PSMusicManager>.Instance.Stop();
            PSAudioController.SetMusicVolume(_initMusicVolume);
        }

        // Resumes the battle in case the intro or a guide left it paused; the volume is then set
        // to the battle setting, which replaces the value restored above.
        ResumeBattle();
        PSAudioController.SetMusicVolume(PSBattleSetting.musicVolume);

        CsharpSingleton<GuideAgent>.Instance.Hide();
        CsharpSingleton<PSNoviceCommon>.Instance.ExitNoviceEctype();

        CsharpSingleton<PSNoviceCommon>.Instance.SetCanSkipNoviceEctype();
    }

    protected override void Update()
    {
       base.Update();

       // The lerp factor 2 × deltaTime closes a share of the remaining distance each frame (about
       // 3.3% at 60 fps), so the camera eases toward _cameraDesPos while it keeps facing the role.
       if(_isLookAtRole)
       {
           if (null != _lookAtRole)
           {
               _battleCamera.transform.position = Vector3.Lerp(_battleCamera.transform.position, _cameraDesPos, 2f * Time.deltaTime);
               _battleCamera.transform.LookAt(_lookAtRole.transform);
           }
       } //if(_isLookAtRole)

       // UpdateCameraMove runs in the same frame as the look-at step, so both write the camera
       // transform if both flags are set.
       if (_isCameraMove)
       {
           UpdateCameraMove();
       }
    }

    private void On_EnterEctype()
    {
        // Hooked here and unhooked in On_ExitEctype, so it is active only between dungeon entry
        // and the end of the run.
        _ectypeControl.On_EnterSwitchJobDrawing += On_EnterSwitchJobDrawing;

        // 订阅左侧角色
        _listLeftRole = _ectypeCommon.listLeftRole;
        for (int i = 0; i < _listLeftRole.Count; ++i)
        {
            PSBattleRole role = _listLeftRole[i];
            if(null == role)
            {
                continue;
            }

            // Left roles and leaders start with ultra and job change locked; the guide callbacks
            // reopen them one job at a time.
            role.OpenUltra(false);
            role.ForceOpenChangeJob(false);

            role.On_MpChange += On_MpChange;
            role.On_ExitSkill += On_ExitSkill;
            role.On_EnterSkill += On_EnterSkill;
            role.On_EnableUseUltra += On_EnableUseUltra;
        }
        // 订阅右侧角色
        _listRightRole = _ectypeCommon.listRightRole;
        for (int i = 0; i < _listRightRole.Count; ++i)
        {
            PSBattleRole role = _listRightRole[i];
            if(null == role)
            {
                continue;
            }

            // Right-side roles only report skill enter and exit, which drive the talk and guide
            // steps in group 3.
            role.On_ExitSkill += On_ExitSkill;
            role.On_EnterSkill += On_EnterSkill;
        }

        // 订阅左侧首领
        _listLeftLeader = _ectypeCommon.listLeftLeader;
        for (int i = 0; i < _listLeftLeader.Count; ++i)
        {
            PSBattleLeader leader = _listLeftLeader[i];
            if(null == leader)
            {
                continue;
            }

            leader.OpenUltra(false);
            leader.ForceOpenChangeJob(false);

            leader.On_MpChange += On_MpChange;
            leader.On_ExitSkill += On_ExitSkill;
            leader.On_EnterSkill += On_EnterSkill;
            leader.On_EnableUseUltra += On_EnableUseUltra;
        }

        if(null != _noviceUIControl)
        {

            // Intro timeline: the comics are shown at 0.05 s, the battle is paused at 0.1 s, the
            // comics and text are hidden and the black screen is lifted at 0.25 s, and the battle
            // resumes at 18.9 s.
            GameInvoke(delegate()
            {
                this._noviceUIControl.ShowComics();
            }, 0.05f);


            // MonoBehaviour.Invoke finds methods by their string name, so these strings must keep
            // matching PauseBattle and ResumeBattle.
            Invoke("PauseBattle", 0.1f);
            Invoke("ResumeBattle", 18.9f);

            GameInvoke(delegate()
            {
                this._noviceUIControl.HideComics();
            }, 0.25f);

            GameInvoke(delegate()
            {
                this._noviceUIControl.HideText();
            }, 0.25f);

            GameInvoke(delegate()
            {
                this._noviceUIControl.OpenBlackScreen(false);
            }, 0.25f);

            // 是否能跳过副本
            if(CsharpSingleton<PSNoviceCommon>.Instance.GetCanSkipNoviceEctype())
            {
                _noviceUIControl.ShowSkipButton(true);
            }
        }

        // 声音
        CsharpSingleton<PSMusicManager>.Instance.Pause();
        // The music is paused while the comic sounds are scheduled at 0.05 s, then resumed at 0.2
        // s and faded in over 2 s from silence.
        GameInvoke(delegate()
        {
            this.PlayComicsSound();
        }, 0.05f);
        GameInvoke(delegate()
        {
            CsharpSingleton<PSMusicManager>.Instance.Resume();
        }, 0.2f);

        GameInvoke(delegate()
        {
            StartCoroutine(IFadeInMusic(2f));
        }, 0.2f);
    }

    /// <summary>
    /// 退出副本
    /// </summary>
    private void On_ExitEctype()
    {
        // Mirrors the subscriptions in On_EnterEctype and uses the lists stored there, so it must
        // run only after entry; On_Over is its caller.
        _ectypeControl.On_EnterSwitchJobDrawing -= On_EnterSwitchJobDrawing;

        // 取消订阅左侧角色
        for (int i = 0; i < _listLeftRole.Count; ++i)
        {
            PSBattleRole role = _listLeftRole[i];
            if(null == role)
            {
                continue;
            }

            role.On_MpChange -= On_MpChange;
            role.On_ExitSkill -= On_ExitSkill;
            role.On_EnterSkill -= On_EnterSkill;
            role.On_EnableUseUltra -= On_EnableUseUltra;
        }

        // 取消订阅右侧角色
        for (int i = 0; i < _listRightRole.Count; ++i)
        {
            PSBattleRole role = _listRightRole[i];
            if(null == role)
            {
                continue;
            }

            role.On_ExitSkill -= On_ExitSkill;
            role.On_EnterSkill -= On_EnterSkill;
        }

        // 取消订阅左侧首领
        for (int i = 0; i < _listLeftLeader.Count; ++i)
        {
            PSBattleLeader leader = _listLeftLeader[i];
            if(null == leader)
            {
                continue;
            }

            leader.On_MpChange -= On_MpChange;
            leader.On_ExitSkill -= On_ExitSkill;
            leader.On_EnterSkill -= On_EnterSkill;
            leader.On_EnableUseUltra -= On_EnableUseUltra;
        }
    }

    /// <summary>
    /// 角色灵气改变
    /// </summary>
    /// <param name='role'>
    /// 角色
    /// </param>
    private void On_MpChange(PSBattleRole role)
    {
        // Null slots are counted in max but never in count, so a single null entry keeps
        // _isAllFullUltra false. Example: three left roles with curMp 1000, 1200 and 1000 give
        // count 3 == max 3, and in group 2 the ultra of the job 20001 role is reopened.
        int count = 0;
        int max = _listLeftRole.Count;
        for (int i = 0; i < _listLeftRole.Count; ++i) 
        {
            PSBattleRole roleTmp = _listLeftRole[i];
            if(null == roleTmp)
            {
                continue;
            }

            if (roleTmp.curMp >= 1000)
            {
                ++count;
            }
        }

        _isAllFullUltra = count == max;
        if(_isAllFullUltra && _ectypeControl.groupId == 2)
        {
            PSBattleRole roleTmp = GetRole(20001);
            if(null != roleTmp)
            {
                roleTmp.OpenUltra(true);
            }
        }
    }

    /// <summary>
    /// 可以使用怒气技能事件
    /// </summary>
    /// <param name='role'>
    /// 角色
    /// </param>
    private void On_EnableUseUltra(PSBattleRole role)
    {
        // The battle is paused after one frame for every role, and in group 3 each listed job id
        // starts its own guide; other jobs only pause.
        StartCoroutine(IPauseBattle(Time.deltaTime));
        if (_ectypeControl.groupId == 3)
        {
            if (role.fightInfo.jobId == 20002)
            {
                CsharpSingleton<GuideAgent>.Instance.StartGuide(102, true);
            }
            else if (role.fightInfo.jobId == 20001)
            {
                CsharpSingleton<GuideAgent>.Instance.StartGuide(110, true);
            }
            else if (role.fightInfo.jobId == 20007)
            {
                CsharpSingleton<GuideAgent>.Instance.StartGuide(109, true);
            }
            else if (role.fightInfo.jobId == 20005)
            {
                CsharpSingleton<GuideAgent>.Instance.StartGuide(104, true);
            }
            else if (role.fightInfo.jobId == 20004)
            {
                CsharpSingleton<GuideAgent>.Instance.StartGuide(101, true);
            }
            else if (role.fightInfo.jobId == 20006)
            {
                CsharpSingleton<GuideAgent>.Instance.StartGuide(107, true);
            }
            else if (role.fightInfo.jobId == 20003)
            {
                CsharpSingleton<GuideAgent>.Instance.StartGuide(108, true);
            }
        }
    }

    /// <summary>
    /// 进入战斗
    /// </summary>
    /// <param name='session'>
    /// 波次
    /// </param>
    private void On_EnterFighting(int session)
    {
        // On wave 3, after 0.4 s, the job 20002 role gets its ultra reopened and ChangeMp(900),
        // and the job 20005 role gets ChangeMp(400).
        if (session == 3)
        {
            PSBattleRole mRole = GetRole(20002);
            if (null != mRole)
            {
                GameInvoke(delegate()
                {
                    mRole.OpenUltra(true);
                }, 0.4f);
                GameInvoke(delegate()
                {
                    mRole.ChangeMp(900);
                }, 0.4f);
            }

            PSBattleRole mRole2 = GetRole(20005);
            if (null != mRole2)
            {
                GameInvoke(delegate()
                {
                    mRole2.ChangeMp(400);
                }, 0.4f);
            }
        }
    }

    /// <summary>
    /// 进入武功
    /// </summary>
    /// <param name='skillId'>
    /// 武功编号
    /// </param>
    private void On_EnterSkill(int skillId)
    {
        // When a left role enters its own ultra, that ultra is locked again until a later guide
        // step reopens it; the search stops at the first match.
        for (int i = 0; i < _listLeftRole.Count; ++i)
        {
            if(null == _listLeftRole[i])
            {
                continue;
            }

            if(skillId == _listLeftRole[i].GetUltraId())
            {
                _listLeftRole[i].OpenUltra(false);
                break;
            }
        }

        // 引导战斗说明文字
        if (_ectypeControl.groupId == 3)
        {
            // Only the first entry of skill 21156 runs this sequence: talk 21010, the change-job
            // guide toward 20006 two frames later, talk 21110 about a second later, and a camera
            // move from one frame until 2.4 s.
            if (skillId == 21156)
            {
                _skill21156Count++;
                // 第一波怒气技能
                if (_skill21156Count == 1)
                {
                    _ectypeControl.BattleTalk(21010);
                    GameInvoke(delegate()
                    {
                        EnterChangeJob(20006);
                    }, 2 * Time.deltaTime);
                    GameInvoke(delegate()
                    {
                        _ectypeControl.BattleTalk(21110);
                    }, 1f + 2 * Time.deltaTime);

                    // camera move
                    GameInvoke(StartCameraMove, Time.deltaTime);
                    GameInvoke(StopCameraMove, 2.4f);
                }
            }
            else if (skillId == 21154)
            {
                _ectypeControl.BattleTalk(21005);
            }
        }
    }

    /// <summary>
    /// 战斗讲话角色退出武功
    /// </summary>
    /// <param name='skillId'>
    /// 技能编号
    /// </param>
    private void On_ExitSkill(int skillId)
    {
        // All follow-ups are keyed to group 3: skill 21152 reopens the 20005 ultra, the 20005
        // ultra plays the vanish sequence, and skill 21157 leads to the second job change.
        if (_ectypeControl.groupId == 3)
        {
            if (skillId == 21152)
            {
                if (_isFirstEnter21152)
                {
                    return;
                }
                _isFirstEnter21152 = true;
                PSBattleRole mRole = GetRole(20005);
                if (null != mRole)
                {
                    GameInvoke(delegate()
                    {
                        mRole.OpenUltra(true);
                    }, 0.4f);
                }
            }
            else if (skillId == GetUltraId(20005))
            {
                // Vanish timeline: at 2.4 s the camera turns to the job 20003 role, which
                // vanishes, and a 1.5-scaled effect plays on the job 20005 role; that role
                // vanishes at 2.9 s, talk 21007 plays at 5.4 s and the camera is released at 5.5
                // s.
                PSBattleRole mRole = GetRole(20003);
                if (null != mRole)
                {
                    GameInvoke(delegate()
                    {
                        LookAtRole(mRole);
                    }, 2.4f);
                    GameInvoke(delegate()
                    {
                        mRole.EnterVanish();
                    }, 2.4f);
                    GameInvoke(delegate()
                    {
                        PlayRoleVanish(mRole);
                    }, 2.4f);
                }
                PSBattleRole mRole2 = GetRole(20005);
                if (null != mRole2)
                {
                    GameInvoke(delegate()
                    {
                        mRole2.EnterVanish();
                    }, 2.9f);
                    GameInvoke(delegate()
                    {
                        PlayRoleVanish(mRole2);
                    }, 2.9f);
                    GameInvoke(delegate()
                    {
                        PlayVanishEffect(mRole2, 1.5f);
                    }, 2.4f);
                }
                GameInvoke(UnLookAtRole, 5.5f);
                GameInvoke(delegate()
                {
                    _ectypeControl.BattleTalk(21007);
                }, 5.4f);
            }
            else if (skillId == 21157)
            {
                PSBattleRole mRole = GetRole(20006);
                if (null != mRole)
                {
                    // If the job 20006 role exists, talk 21012 plays at 2.4 s, the change-job
                    // guide toward 20001 starts at 2.5 s and the job 20001 ultra is reopened at
                    // 4.8 s.
                    GameInvoke(delegate()
                    {
                        _ectypeControl.BattleTalk(21012);
                    }, 2.4f);
                    GameInvoke(delegate()
                    {
                        EnterChangeJob(20001);
                    }, 2.5f);

                    GameInvoke(UseUltra20001, 4.8f);
                }
            }
        }
    }

    /// <summary>
    /// 副本结束
    /// 退出副本
    /// </summary>
    /// <param name='isWin'>
    /// 是否胜利
    /// </param>
    private void On_Over(bool isWin)
    {
        // The same outro runs whether the fight was won or lost: a 3 s music fade, talk at 3 s,
        // black screen at 3.2 s and Over at 5 s.
        StartCoroutine(IFadeOutMusic(3f));

        if(null != _noviceUIControl)
        {
            _noviceUIControl.ShowSkipButton(false);
        }

        GameInvoke(delegate()
        {
            _ectypeControl.BattleTalk(21003);
        }, 3f);
        GameInvoke(delegate()
        {
            OpenBalckScreen(true);
        }, 3.2f);
        GameInvoke(Over, 5f);

        // Unsubscribing now keeps further skill or MP events during the outro from starting guides
        // or talk.
        On_ExitEctype();
    }

    /// <summary>
    /// 进入切换职业画面
    /// </summary>
    /// <param name='index'>
    /// 切换画面下标
    /// </param>
    private void On_EnterSwitchJobDrawing(int index)
    {
        // After a 1 s delay the job change of jobs 20001, 20006 and 20007 is locked again; the
        // name string must match DisableAllChangeJob.
        Invoke("DisableAllChangeJob", 1f);
    }

    private void DisableAllChangeJob()
    {
        DisableChangeJob(20001);
        DisableChangeJob(20006);
        DisableChangeJob(20007);
    }

    /// <summary>
    /// 释放20001怒气技能
    /// </summary>
    private void UseUltra20001()
    {
        PSBattleRole role = GetRole(20001);
        if (null != role)
        {
            role.OpenUltra(true);
        }
    }

    /// <summary>
    /// 获取技能ID
    /// </summary>
    /// <param name='jobId'>
    /// 职业编号
    /// </param>
    private int GetUltraId(int jobId)
    {
        // Returns 0 when the job is not found in the loaded data.
        Job jobData = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        if (jobData == null)
        {
            return 0;
        }

        return jobData.UltraSkill;
    }

    /// <summary>
    /// 根据职业获取角色
    /// </summary>
    /// <param name='jobId'>
    /// 职业编号
    /// </param>
    private PSBattleRole GetRole(int jobId)
    {
        // Only left roles are searched; the first non-null role with the job id is returned, or
        // null if none matches.
        for (int i = 0; i < _listLeftRole.Count; ++i)
        {
            if(null == _listLeftRole[i])
            {
                continue;
            }

            if(_listLeftRole[i].fightInfo.jobId == jobId)
            {
                return _listLeftRole[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 打开黑屏
    /// </summary>
    /// <param name='isAlpha'>
    /// 是否产生渐变
    /// </param>
    private void OpenBalckScreen(bool isAlpha)
    {
        _ectypeControl.OpenBlackScreen(isAlpha, string.Empty);
    }

    /// <summary>
    /// 关闭黑屏
    /// </summary>
    /// <param name='delay'>
    /// 关闭延迟（s）
    /// </param>
    private void CloseBlackScreen(float delay)
    {
        // WaitForSeconds counts scaled time before the dungeon control closes the black screen.
        StartCoroutine(ICloseBlackScreen(delay));
    }

    /// <summary>
    /// 关闭黑幕协程
    /// </summary>
    /// <returns>
    /// The close black screen coroutine.
    /// </returns>
    /// <param name='delay'>
    /// 关闭延迟
    /// </param> 
    private IEnumerator ICloseBlackScreen(float delay)
    {
        yield return new WaitForSeconds(delay);
        _ectypeControl.CloseBlackScreen();
    }

    /// <summary>
    /// 音乐渐入
    /// </summary>
    private IEnumerator IFadeInMusic(float duration)
    {
        // Linear ramp from 0 to the battle volume; with duration 2, the volume is half the setting
        // after 1 s. The final set is needed because the loop ends on the last frame before the
        // duration is reached.
        float startTimePoint = Time.time;
        while (Time.time - startTimePoint < duration)
        {
            yield return null;
            float musicVolume = (Time.time - startTimePoint) / duration * PSBattleSetting.musicVolume;
            PSAudioController.SetMusicVolume(musicVolume);
        }
        PSAudioController.SetMusicVolume(PSBattleSetting.musicVolume);
    }

    /// <summary>
    /// 音乐渐出
    /// </summary>
    private IEnumerator IFadeOutMusic(float duration)
    {
        // Set before anything else, so OnDestroy can tell that a fade has started and needs
        // finishing.
        _enteredMusicFadeOut = true;

        _initMusicVolume = PSAudioController.musicVolume;
        float startTimePoint = Time.time;
        while (Time.time - startTimePoint < duration)
        {
            yield return null;
            // Linear ramp down from the captured volume: with an initial volume of 0.8 and a
            // duration of 3 s, the volume is 0.4 at 1.5 s. After the music stops, the old volume
            // is restored for later music.
            float musicVolume = (1f - (Time.time - startTimePoint) / duration) * _initMusicVolume;
            PSAudioController.SetMusicVolume(musicVolume);
        }
        CsharpSingleton<PSMusicManager>.Instance.Stop();
        PSAudioController.SetMusicVolume(_initMusicVolume);

        _exitedMusicFadeOut = true;
    }

    private void Over()
    {
        // Clears the master and array lists and removes retinue ids 20002 to 20005 before loading
        // the novice login scene.
        PlayerData.Instance.MasterList.Clear();
        PlayerData.Instance.m_ArrayList.Clear();
        PlayerData.Instance.RetinueList.Remove(20002);
        PlayerData.Instance.RetinueList.Remove(20003);
        PlayerData.Instance.RetinueList.Remove(20004);
        PlayerData.Instance.RetinueList.Remove(20005);
        SceneCommon.Instance.LoadNoviceLoginScene();
    }

    /// <summary>
    /// 进入切换职业
    /// </summary>
    private void EnterChangeJob(int switchJobId)
    {
        // A switch toward 20006 opens job change (index 0) on the job 20001 role and starts guide
        // 106; a switch toward 20001 opens it on the job 20006 role with guide 111; any other id
        // does nothing. The battle is paused one frame later.
        if (switchJobId == 20006)
        {
            PSBattleRole mRole = GetRole(20001);
            if (null != mRole)
            {
                mRole.ForceOpenChangeJob(true, 0);
            }
            StartCoroutine(IPauseBattle(Time.deltaTime));
            CsharpSingleton<GuideAgent>.Instance.StartGuide(106, true);
        }
        else if (switchJobId == 20001)
        {
            PSBattleRole mRole = GetRole(20006);
            if (null != mRole)
            {
                mRole.ForceOpenChangeJob(true, 0);
            }
            StartCoroutine(IPauseBattle(Time.deltaTime));
            CsharpSingleton<GuideAgent>.Instance.StartGuide(111, true);
        }
    }

    private void DisableChangeJob(int jobId)
    {
        PSBattleRole mRole = GetRole(jobId);
        if (null != mRole)
        {
            mRole.ForceOpenChangeJob(false);
        }
    }

    private IEnumerator IPauseBattle(float delay)
    {
        yield return new WaitForSeconds(delay);
        PauseController.PauseBattle();
    }

    /// <summary>
    /// 镜头看向角色
    /// </summary>
    /// <param name='role'>
    /// </param>
    private void LookAtRole(PSBattleRole role)
    {
        // Stops the battle camera's own movement and sets the destination 36% of the way from the
        // camera to role.behavePos; a camera at (0,0,0) and behavePos (10,0,0) give (3.6,0,0).
        _lookAtRole = role;
        _isLookAtRole = true;
        _battleCamera.stopMove = true;

        // 计算期望位置
        Vector3 curPos = _battleCamera.transform.position;
        Vector3 behPos = role.behavePos;
        _cameraDesPos = 0.64f * curPos + 0.36f * behPos;
    }

    /// <summary>
    /// Gives control back to the battle camera and ends the Update look-at step.
    /// </summary>
    private void UnLookAtRole()
    {
        _lookAtRole = null;
        _isLookAtRole = false;
        _battleCamera.stopMove = false;
    }

    /// <summary>
    /// 播放消失特效
    /// </summary>
    /// <param name='role'>
    /// </param>
    private void PlayVanishEffect(PSBattleRole role, float scale = 1)
    {
        // When the effect manager returns no effect, nothing plays; otherwise the scale is applied
        // and the effect is played with the role's transform.
        PSEffect effectTemp = CsharpSingleton<PSEffectManager>.Instance.GetEffect("Men_heianzhimen", false);
        if(null == effectTemp)
        {
            return;
        }

        effectTemp.transform.SetLocalScale(scale);
        effectTemp.Play(transform, role.transform, 3f, 0f, role.transform);
    }

    private void PlayRoleVanish(PSBattleRole role)
    {
    }

    private IEnumerator IPlayRoleVanish(GameObject objRole)
    {
        float startTimePoint = GameTime.time;
        while (GameTime.time - startTimePoint < 3f)
        {
            yield return null;
            objRole.MulLocalScale(1f - 0.05f * (GameTime.time - startTimePoint) * GameTime.deltaTime);
        }
    }

    #region 战斗
    /// <summary>
    /// These wrappers exist as named methods so that Invoke and GameInvoke can call them.
    /// </summary>
    private void PauseBattle()
    {
        PauseController.PauseBattle();
    }

    private void ResumeBattle()
    {
        PauseController.ResumeBattle();
    }
    #endregion

    #region 漫画音乐
    /// <summary>
    /// 播放漫画音乐
    /// </summary>
    private void PlayComicsSound()
    {
        // Each call starts its own coroutine that waits the given delay in seconds, so all clips
        // below run on one timeline measured from this call.
        PlaySound("manhua-huachu", 1f, 0f);
        PlaySound("manhua-huachu", 1f, 2f);
        PlaySound("manhua-huachu", 1f, 5f);
        PlaySound("manhua-huachu", 1f, 8f);
        PlaySound("manhua-huachu", 1f, 14f);
        PlaySound("manhua-kaimen", 1f, 0.4f);
        PlaySound("manhua-zuoxia", 2f, 2.4f);
        PlaySound("manhua-diannao", 3f, 8.4f);
        PlaySound("manhua-dazi", 2f, 14.4f);

        PlaySound("manhua_01", 2f, 0f);
        PlaySound("manhua_02", 3f, 2f);
        PlaySound("manhua_03", 3f, 5f);
        PlaySound("manhua_04", 3f, 8f);
        PlaySound("manhua_05", 3f, 11f);
        PlaySound("manhua_06", 6f, 14f);

        // 字幕
        System.DateTime dateTime = DateTimeHelper.Now;
        string dateFull = PSFunction.GetNormalDate(dateTime.Year, dateTime.Month, dateTime.Day);

        PlayCaption("Comic1", 0.6f, 0f);
        PlayCaption("Comic2", 0.8f, 2f);
        PlayCaption("Comic3", 0.8f, 5f);
        PlayCaption("Comic4", 0.8f, 8f);
        PlayCaption("Comic5", 0.8f, 11f);
        PlayCaption("Comic6", dateFull, 1.2f, 14f);
    }

    private void PlaySound(string soundName, float duration, float delay)
    {
        StartCoroutine(IPlaySound(soundName, duration, delay));
    }

    private IEnumerator IPlaySound(string soundName, float duration, float delay)
    {
        yield return new WaitForSeconds(delay);

        // A clip that fails to load is skipped without error.
        AudioClip clip = CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip(soundName);
        if(null != clip)
        {
            NGUITools.PlaySound(clip);
        }
    }

    /// <summary>
    /// 漫画播放字幕
    /// </summary>
    private void PlayCaption(string globalTag, float duration, float delay)
    {
        // Caption text comes from the global table by tag; a missing tag shows nothing.
        enumGlobal obj = CsharpSingleton<DataLoad>.Instance.GetEnumGlobal(globalTag);
        if (obj == null)
        {
            return;
        }

        StartCoroutine(IPlayCaption(obj.Text, duration, delay));
    }

    private void PlayCaption(string globalTag, string preContent, float duration, float delay)
    {
        enumGlobal obj = CsharpSingleton<DataLoad>.Instance.GetEnumGlobal(globalTag);
        if (obj == null)
        {
            return;
        }

        // A null prefix also shows nothing, instead of a caption without the date.
        if (preContent == null)
        {
            return;
        }

        StartCoroutine(IPlayCaption(preContent + obj.Text, duration, delay));
    }

    private IEnumerator IPlayCaption(string content, float duration, float delay)
    {
        // Waits the delay in scaled time, then shows the text for the duration if the UI exists.
        yield return new WaitForSeconds(delay);
        if(null != _noviceUIControl)
        {
            _noviceUIControl.ShowText(content, duration);
        }        
    }
    #endregion

    private void StartCameraMove()
    {
        _isCameraMove = true;
        _battleCamera.stopMove = true;

        // Each frame, UpdateCameraMove lerps the position and rotation by 4 × GameTime.deltaTime
        // (about 6.7% at 60 fps), so the camera approaches the target until StopCameraMove is
        // called, not until it arrives.
        _targetQua = Quaternion.Euler(_targetEuler);
    }

    private void UpdateCameraMove()
    {
        _battleCamera.transform.position = Vector3.Lerp(_battleCamera.transform.position, _targetPos, 4f * GameTime.deltaTime);
        _battleCamera.transform.rotation = Quaternion.Lerp(_battleCamera.transform.rotation, _targetQua, 4f * GameTime.deltaTime);
    }

    private void StopCameraMove()
    {
        // Clears the flag and lets the battle camera move on its own again.
        _isCameraMove = false;
        _battleCamera.stopMove = false;
    }
}
