/*
 * Binds a cutscene role placeholder to a live battle role, chosen by the role type and position
 * fields. Awake fetches the PSEctypeCommon singleton, and Start uses it to look up the role. The
 * overridden properties expose the role's animation and model transform, falling back to the
 * placeholder's own transform when there is no role or model. Show snaps the placeholder to the
 * role's world pose, and Hide resets the role model's local pose.
 */
using UnityEngine;

public class PSCgAgent : PSCgRole {
    [SerializeField]
    private RoleType _roleType;
    /// <summary>
    /// Index into the left side's retinue, read only for Retinue.
    /// </summary>
    [Range(0, 4)]
    [SerializeField]
    private int _retinueIndex;
    /// <summary>
    /// Group on the right side, read for the boss types and Monster.
    /// </summary>
    [Range(1, 3)]
    [SerializeField]
    private int _defenderGroudId;
    /// <summary>
    /// Position within that group, read only for Monster.
    /// </summary>
    [Range(1, 10)]
    [SerializeField]
    private int _monsterPosId;

	private PSEctypeCommon _ectypeCommon;
    public override PSRoleAnim roleAnim {
        get {
            if (null == _role)
            {
                return null;
            }
            return _role.roleAnim;
        }
    }
    public override Transform roleTrans
    {
        get {
            if (null == _role)
            {
                return _mTrans;
            }
            if (null == _role.model)
            {
                return _mTrans;
            }
            return _role.model.transform;
        }
    }
	
	
	public override void Show () {
        if (null != _role)
        {
            _mTrans.position = _role.transform.position;
            _mTrans.rotation = _role.transform.rotation;
            _mTrans.localScale = _role.transform.localScale;
        }
	}
	
	public override void Hide () {
        if (null != _role && null != _role.model)
        {
            _role.model.transform.localPosition = Vector3.zero;
            _role.model.transform.localRotation = Quaternion.identity;
        }
	}
	
	protected override void Awake(){
        base.Awake();
		_ectypeCommon = CsharpSingleton<PSEctypeCommon>.Instance;
	}
	
    protected override void Start()
    {
        _role = GetRole();
        // With no role found, setup stops before base.Start. The one exception is Monster in
        // editor mode, which continues without a role.
        if (null == _role){
            if(_editorMode){
                if(_roleType != RoleType.Monster){
                    return;
                }
            }else{
                return;
            }
        }

        base.Start();
    }

    private PSBattleRole GetRole()
    {
        PSBattleRole role = null;
        if (_roleType == RoleType.Leader)
        {
            role = _ectypeCommon.GetLeftLeader();
        }else if (_roleType == RoleType.Retinue)
        {
            role = _ectypeCommon.GetLeftRetinue(_retinueIndex);
        }else if (_roleType == RoleType.BossNormal || _roleType == RoleType.BossSilver || _roleType == RoleType.BossGold)
        {
            // All three boss kinds are looked up at position 0 of the chosen group.
            role = _ectypeCommon.GetRightBoss(_defenderGroudId, 0);
        }else if (_roleType == RoleType.Monster)
        {
            role = _ectypeCommon.GetRightMonster(_defenderGroudId, _monsterPosId);
        }
        return role;
    }
}
