/*
 * A debug MonoBehaviour that lets keyboard input force battle roles to act. Each frame,
 * UpdateSelectRole reads keys that choose a side and a role index, then UpdateOrder reads an
 * action key, finds the role through GetRole and issues the order. The selection fields
 * (_isSelectRole, _isLeft, _curRoleNo) persist across frames, so a chosen role stays chosen until
 * another number key is pressed. The F key sets _isForceSetOrder so UpdateOrder skips reading an
 * action key and issues Die directly. The comma and period keys halve or double the game speed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Random = UnityEngine.Random;

public class PSToolBattleGM : MonoBehaviour
{
    private enum RoleOrderType
    {
        None,
        Die,
        Drawing,
        Ultra,
        Attack,
        Skill1,
        Skill2,
        Skill3,
        BeHit,
    }

    private bool _isPvp;
    private PSArenaCommon _arenaCommon;
    private PSEctypeCommon _ectypeCommon;
    private PSEctypeControl _ecyteControl;

    private List<PSBattleRole> _listLeftRole;
    private List<PSBattleRole> _listRightRole;

    private bool _isLeft;
    private int _curRoleNo;

    private bool _isSelectRole;

    // 强制设置顺序, F键让角色死亡时用
    private bool _isForceSetOrder;

    private RoleOrderType _roleOrderType;

    private string _inputStr;
    private bool _isOpenInputPool;

    void Awake()
    {
        // Arena and Wrestle count as PvP. Role lists come from the arena singleton in PvP and from
        // the ectype singleton otherwise; only the non-PvP path finds the PSEctypeControl that
        // Drawing orders need.
        _isPvp = PSBattleCommon.ectypeType == EctypeType.Arena || PSBattleCommon.ectypeType == EctypeType.Wrestle;

        if (_isPvp)
        {
            _arenaCommon = CsharpSingleton<PSArenaCommon>.Instance;
            _listLeftRole = _arenaCommon.listLeftRole;
            _listRightRole = _arenaCommon.listRightRole;
        }
        else
        {
            _ectypeCommon = CsharpSingleton<PSEctypeCommon>.Instance;
            _listLeftRole = _ectypeCommon.listLeftRole;
            _listRightRole = _ectypeCommon.listRightRole;
            _ecyteControl = FindObjectOfType<PSEctypeControl>();
        }
    }

	void Update ()
	{
        // Selection runs first, so a number key and an action key pressed in the same frame act on
        // the newly chosen role.
        UpdateSelectRole();
        UpdateOrder();
    }

    // 选择角色阶段
    void UpdateSelectRole()
    {
        // Reset every frame so a forced order lasts only for the frame in which F was pressed.
        _isForceSetOrder = false;

        // 小键盘0-9
        for (var keyCode = KeyCode.Keypad0; keyCode <= KeyCode.Keypad9; keyCode++)
        {
            if (Input.GetKeyDown(keyCode))
            {
                _isLeft = true;
                // Keypad keys choose the left side with a direct index, e.g. Keypad3 gives index
                // 3.
                _curRoleNo = keyCode - KeyCode.Keypad0;
                _isSelectRole = true;
            }
        }

        // 数字键盘1-0
        for (var keyCode = KeyCode.Alpha0; keyCode <= KeyCode.Alpha9; keyCode++)
        {
            if (Input.GetKeyDown(keyCode))
            {
                _isLeft = false;
                // Alpha keys choose the right side with Alpha1 as index 0, e.g. Alpha5 gives 4;
                // Alpha0 gives -1, which is remapped to 10.
                _curRoleNo = keyCode - KeyCode.Alpha1;
                if (_curRoleNo < 0)
                {
                    _curRoleNo = 10;
                }
                _isSelectRole = true;
            }
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            _isLeft = false;
            _isSelectRole = true;
            _isForceSetOrder = true;
            _roleOrderType = RoleOrderType.Die;
            // Walks right-side indices 0 to 9 with the forced Die order; GetRole returns null past
            // the end of the list, so absent roles are skipped.
            for (var i = 0; i < 10; i++)
            {
                _curRoleNo = i;
                UpdateOrder();
            }

        }
        if (Input.GetKeyDown(KeyCode.Comma))
        {
            float gameSpeed = PauseController.gameSpeed;
            // Halving stops once speed is at or below 0.1, e.g. 1 → 0.5 → 0.25 → 0.125 → 0.0625,
            // then no further change.
            if (gameSpeed > 0.1f)
            {
                gameSpeed *= 0.5f;
                PauseController.ChangeGameSpeed(gameSpeed);
            }
        }
        else if (Input.GetKeyDown(KeyCode.Period))
        {
            float gameSpeed = PauseController.gameSpeed;
            // Doubling stops once speed reaches 10 or more, e.g. 1 → 2 → 4 → 8 → 16, then no
            // further change.
            if (gameSpeed < 10.0f)
            {
                gameSpeed *= 2f;
                PauseController.ChangeGameSpeed(gameSpeed);
            }
        }
    }

    // 指派角色行为阶段
    void UpdateOrder()
    {
        if (!_isSelectRole)
        {
            return;
        }

        var role = GetRole(_isLeft, _curRoleNo);
        if (null == role)
        {
            return;
        }

        // On the normal path the action key is read in this frame; if no action key is down, the
        // result is None and nothing is ordered.
        if (!_isForceSetOrder)
        {
            _roleOrderType = GetRoleOrderType();
        }
        if (_roleOrderType == RoleOrderType.None)
        {
            return;
        }
        if (_roleOrderType == RoleOrderType.Die)
        {
            role.ForceDie();
        }
        else if (_roleOrderType == RoleOrderType.Drawing)
        {
            // Drawing is issued only for the left side outside PvP, because _ecyteControl is set
            // only in that case.
            if (!_isPvp && _isLeft)
            {
                _ecyteControl.EnterUltraDrawing(_curRoleNo);
            }
        }
        else if (_roleOrderType == RoleOrderType.Ultra)
        {
            role.ForceUseSkill(SkillActType.Ultra);
        }
        else if (_roleOrderType == RoleOrderType.Attack)
        {
            role.ForceUseSkill(SkillActType.Attack);
        }
        else if (_roleOrderType == RoleOrderType.Skill1)
        {
            role.ForceUseSkill(SkillActType.Skill1);
        }
        else if (_roleOrderType == RoleOrderType.Skill2)
        {
            role.ForceUseSkill(SkillActType.Skill2);
        }
        else if (_roleOrderType == RoleOrderType.Skill3)
        {
            role.ForceUseSkill(SkillActType.Skill3);
        }
        else if (_roleOrderType == RoleOrderType.BeHit)
        {
            role.EnterBeHitState();
        }
    }

    /// <summary>
    /// Returns null when the index is past the end of the list. On the right side outside PvP,
    /// roleNo counts only roles whose groupId equals the current _ectypeCommon.groupId. For
    /// example, with groups [1, 2, 2], current group 2 and roleNo 1, the third role is returned.
    /// </summary>
    PSBattleRole GetRole(bool isLeft, int roleNo)
    {
        if (isLeft)
        {
            int count = _listLeftRole.Count;
            if (roleNo >= count)
            {
                return null;
            }
            return _listLeftRole[roleNo];
        }
        else
        {
            if (_isPvp)
            {
                int count = _listRightRole.Count;
                if (roleNo >= count)
                {
                    return null;
                }
                return _listRightRole[roleNo];
            }
            else
            {
                int index = 0;
                var groupId = _ectypeCommon.groupId;
                foreach (var role in _listRightRole)
                {
                    if (role.groupId != groupId)
                    {
                        continue;
                    }
                    if (roleNo == index)
                    {
                        return role;
                    }
                    ++index;
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Keys are checked in the order T, R, D, A, Q, W, E, B, so if several are pressed together the
    /// first one in this order wins.
    /// </summary>
    RoleOrderType GetRoleOrderType()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            return RoleOrderType.Drawing;
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            return RoleOrderType.Ultra;
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            return RoleOrderType.Die;
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            return RoleOrderType.Attack;
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            return RoleOrderType.Skill1;
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            return RoleOrderType.Skill2;
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            return RoleOrderType.Skill3;
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            return RoleOrderType.BeHit;
        }

        // 默认无动作
        return RoleOrderType.None;
    }

    #region 输入池相关
    /// <summary>
    /// Starts a fresh capture by clearing the buffer; UpdateInputPool appends letters only while
    /// the pool is open.
    /// </summary>
    void OpenInputPool()
    {
        _isOpenInputPool = true;
        _inputStr = string.Empty;
        Debug.Log("开始输入");
    }
    void CloseInputPool()
    {
        _isOpenInputPool = false;
        // Only logs the collected string; nothing else is done with it.
        Debug.Log("执行: " + _inputStr);
    }

    void UpdateInputPool()
    {
        if (!_isOpenInputPool)
        {
            return;
        }

        for (var keyCode = KeyCode.A; keyCode <= KeyCode.Z; keyCode++)
        {
            if (Input.GetKeyDown(keyCode))
            {
                // Unity letter KeyCodes share their values with lowercase ASCII, so the cast
                // appends lowercase letters, e.g. KeyCode.A adds "a".
                _inputStr += ((char)keyCode).ToString();
            }
        }
    }
    #endregion
}
