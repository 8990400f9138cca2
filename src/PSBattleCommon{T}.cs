/*
 * Keeps the shared state of one battle in a generic singleton: the left and right combatant lists,
 * loaded summon templates and their in-battle clones, a pool of halo entries, and per-side job ids
 * for kizuna skills. Halo entries go through AddHaloToPool, which stores them and at once buffs
 * the matching side; AddHaloToRole replays the pool for a role added later, and RemoveHaloToPool
 * undoes one source's entries. Summons are registered as templates by AddSummonLoad and then
 * instantiated by GetSummonClone, whose public wrappers add the clone to that side's clone list.
 * The seq helpers find free formation slots and score them to place a summon. ClearAllData empties
 * every list and the dictionary but leaves timeLimit, the ectype value and the center point
 * transforms.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// バトルに関するシーンやキャラクターに必要な情報を保持します。
/// </summary>
public class PSBattleCommon<T> : CsharpSingleton<T> where T : PSBattleCommon<T> {

	/// <summary>
	/// Bounds that GetBestSummonSeq clamps the returned repairAttackDist to.
	/// </summary>
	private const float	MIN_ATTACK_DIST	= 1.2f;
	private const float	MAX_ATTACK_DIST	= 7.8f;

	protected int		_timeLimit;

	/// <summary>
	/// Created lazily by the matching properties, so they exist only after first access.
	/// </summary>
	protected Transform	_leftCenterPoint;
	protected Transform	_rightCenterPoint;

	public PSCgInfo cgInfo;

	public PSMapInfo mapInfo;

	public PSWayLine wayLine;

	public PSToolCurve toolCurve;

	public PSSceneInfo sceneInfo;

	public PSDefenderInfo defenderInfo;

	#region ヘイロー
	/// <summary>
	/// Halo entry whose buff status and target side are resolved once, in the constructor, from the
	/// skill data; if the skill is unknown, status is null and isLeftTarget is false.
	/// </summary>
	public class HaloInfo {
		private int _roleFightId;
		private int _skillId;
		private int _level;
		private Status _status;
		private bool _isleftTarget;

		public	HaloInfo( int roleFightId, int skillId, int level, bool isleftRole ) {
			this._roleFightId	= roleFightId;
			this._skillId		= skillId;
			this._level			= level;
			this._status		= GetHaloStatus( skillId );
			// Target side follows skill.isMyself relative to the owner: a left owner with isMyself
			// targets left, and a right owner without isMyself also targets left (false, false
			// gives true).
			this._isleftTarget	= IsLeftTarget( skillId, isleftRole );
		}
		public int roleFightId { get { return _roleFightId; } }
		public int skillId { get { return _skillId; } }
		public int level { get { return _level; } }
		public Status status { get { return _status; } }
		public bool isLeftTarget { get { return _isleftTarget; } }


		/// <summary>
		/// A null result here is what makes AddHaloToPool reject the entry.
		/// </summary>
		private	Status	GetHaloStatus( int skillId ) {
			Skill skill	= CsharpSingleton<DataLoad>.Instance.GetSkill( skillId );
			if ( skill == null ) {
				return	null;
			}

			return	CsharpSingleton<DataLoad>.Instance.GetStatus( skill.statusTriggerId );
		}

		private	bool	IsLeftTarget( int skillId, bool isLeftRole ) {
			Skill skill	= CsharpSingleton<DataLoad>.Instance.GetSkill( skillId );
			if ( skill == null ) {
				return	false;
			}

			if ( isLeftRole ) {
				return	skill.isMyself;
			}

			return	!skill.isMyself;
		}
	}
	#endregion


	#region データキャッシュ
	protected	EctypeType	_ectypeType;
	#endregion
	/// <summary>
	/// May hold several entries with the same roleFightId; RemoveHaloToPool drops all of them
	/// together.
	/// </summary>
	protected List<HaloInfo>		_listHaloInfo	= new List<HaloInfo>();
	protected List<PSBattleRole>	_listLeftRole	= new List<PSBattleRole>();
	protected List<PSBattleRole>	_listRightRole	= new List<PSBattleRole>();

	/// <summary>
	/// Load lists hold templates that are cloned; the clone lists hold the summons actually
	/// fighting, and only those are used for halos, seq sorting and owner lookups.
	/// </summary>
	protected List<PSBattleRole>	_listLeftLoadSummon		= new List<PSBattleRole>();
	protected List<PSBattleRole>	_listRightLoadSummon	= new List<PSBattleRole>();

	protected List<PSBattleRole>	_listLeftCloneSummon	= new List<PSBattleRole>();
	protected List<PSBattleRole>	_listRightCloneSummon	= new List<PSBattleRole>();

	protected Dictionary<int, LoadParams>	_dicLeftBattler	= new Dictionary<int, LoadParams>();

    //絆技用//
    private List<int> _listLeftJobId = new List<int>();
    /// <summary>
    /// Per-side job ids for the kizuna calculation; duplicates are kept and each counts as a
    /// separate job.
    /// </summary>
    private List<int> _listRightJobId = new List<int>();

	public PSBattleCommon()
	{
	}

	#region Properties
	public Transform	leftCenterPoint {
		get {
			// Unity reports a destroyed object as null, so a new point object is built again if
			// the previous one was destroyed.
			if ( null == _leftCenterPoint ) {
				GameObject obj	= new GameObject( "LeftCenterPoint" );
				_leftCenterPoint	= obj.transform;
			}

			return	_leftCenterPoint;
		}
	}

	public Transform	rightCenterPoint {
		get {
			if ( null == _rightCenterPoint ) {
				GameObject obj	= new GameObject( "RightCenterPoint" );
				_rightCenterPoint	= obj.transform;
			}

			return	_rightCenterPoint;
		}
	}

	public List<PSBattleCommon<T>.HaloInfo>	listHaloInfo {
		get { return _listHaloInfo; }
	}

	public List<PSBattleRole>	listLeftRole { get { return _listLeftRole; } }
	public List<PSBattleRole>	listRightRole { get { return _listRightRole; } }
	// ロードした召喚獣を記録
	public List<PSBattleRole>	listLeftLoadSummon { get { return _listLeftLoadSummon; } }
	public List<PSBattleRole>	listRightLoadSummon { get { return _listRightLoadSummon; } }
	// 召喚獣のクローンを記録
	public List<PSBattleRole>	listLeftCloneSummon { get { return _listLeftCloneSummon; } }
	public List<PSBattleRole>	listRightCloneSummon { get { return _listRightCloneSummon; } }

	public Dictionary<int,LoadParams>	dicLeftBattler { get { return _dicLeftBattler; } }

	public int	timeLimit { get { return _timeLimit; } set { _timeLimit	= value; } }
	/// <summary>
	/// Write-only; the value is mirrored into the static PSBattleCommon.ectypeType so non-generic
	/// code reads the same setting.
	/// </summary>
	public EctypeType	ectypeType {
		set {
			_ectypeType				= value;
			PSBattleCommon.ectypeType	= value;
		}
	}
	#endregion


	public virtual void ClearAllData()
	{
		_listHaloInfo.Clear();
		_listLeftRole.Clear();
		_listRightRole.Clear();
		_listLeftLoadSummon.Clear();
		_listRightLoadSummon.Clear();
		_listLeftCloneSummon.Clear();
		_listRightCloneSummon.Clear();
		_dicLeftBattler.Clear();
        //絆技用//
        _listLeftJobId.Clear();
        _listRightJobId.Clear();
    }

	#region アーマースキル用処理(ヘイロー)
	// 戦闘スタート時にハローを付与
	public void		AddHaloToRole( PSBattleRole role )
	{
		// Applies every pooled halo aimed at the role's side. Unlike AddHaloToPool, it does not
		// check Valid or isOpenHalo on the role.
		int i;
		for ( i = 0 ; i < _listHaloInfo.Count ; i++ )
		{
			HaloInfo info	= _listHaloInfo[i];

			// 付与対象じゃなかったら無視
			if ( info.isLeftTarget != role.isLeftRole ) continue;

			// When the source role can no longer be found (or its fight id is 0), the target
			// triggers the buff on itself instead.
			PSBattleRole	triggerRole	= GetRoleFormFightId( info.roleFightId );
			if ( null == triggerRole )
			{
				role.TriggerBuff( info.status, info.level, info.skillId, 0, role );
			}
			else
			{
				triggerRole.TriggerBuff( info.status, info.level, info.skillId, 0, role );
			}
		}
	}

	// プールにハロー用のデータ追加
	public void		AddHaloToPool( int roleFightId, int skillId, int level, bool isLeft )
	{
		// Levels of zero or below are dropped before any skill lookup.
		if ( level <= 0 ) return;

		HaloInfo haloInfo	= new HaloInfo( roleFightId, skillId, level, isLeft );

		// ステータスが取れなかったら登録しない
		if ( null == haloInfo.status ) return;

		// Stored before being applied so that roles added later receive it through AddHaloToRole.
		_listHaloInfo.Add( haloInfo );

		// Source role, or null, decides who triggers the buff in each loop below.
		PSBattleRole	role	= GetRoleFormFightId( haloInfo.roleFightId );

		if ( haloInfo.isLeftTarget )
		{
			int i;
			// プレイヤーたちに付与
			for ( i = 0 ; i < _listLeftRole.Count ; i++ )
			{
				PSBattleRole target	= _listLeftRole[i];

				// Invalid or halo-closed targets are skipped and are not revisited when they later
				// become eligible.
				if ( !target.Valid() ) continue;
				if ( !target.isOpenHalo ) continue;

				if ( null == role )
				{
					target.TriggerBuff( haloInfo.status, level, skillId, 0, target );
				}
				else
				{
					role.TriggerBuff( haloInfo.status, level, skillId, 0, target );
				}
			}
			// 召喚獣たちに付与
			for ( i = 0 ; i < _listLeftCloneSummon.Count ; i++ )
			{
				PSBattleRole target	= _listLeftCloneSummon[i];

				if ( !target.Valid() ) continue;
				if ( !target.isOpenHalo ) continue;

				if ( null == role )
				{
					target.TriggerBuff( haloInfo.status, level, skillId, 0, target );
				}
				else
				{
					role.TriggerBuff( haloInfo.status, level, skillId, 0, target );
				}
			}
		}
		else
		{
			int i;
			// プレイヤーたちに付与
			for ( i = 0 ; i < _listRightRole.Count ; i++ )
			{
				PSBattleRole target	= _listRightRole[i];

				if ( !target.Valid() ) continue;
				if ( !target.isOpenHalo ) continue;

				if ( null == role )
				{
					target.TriggerBuff( haloInfo.status, level, skillId, 0, target );
				}
				else
				{
					role.TriggerBuff( haloInfo.status, level, skillId, 0, target );
				}
			}
			// 召喚獣たちに付与
			for ( i = 0 ; i < _listRightCloneSummon.Count ; i++ )
			{
				PSBattleRole target	= _listRightCloneSummon[i];

				if ( !target.Valid() ) continue;
				if ( !target.isOpenHalo ) continue;

				if ( null == role )
				{
					target.TriggerBuff( haloInfo.status, level, skillId, 0, target );
				}
				else
				{
					role.TriggerBuff( haloInfo.status, level, skillId, 0, target );
				}
			}
		}
	}

	/// <summary>
	/// For each entry from this source, deletes its buff status id from every valid player and
	/// clone summon on the target side, then removes the entries. status is never null here because
	/// AddHaloToPool refuses entries without it.
	/// </summary>
	public void		RemoveHaloToPool( int roleFightId )
	{
		int i;
		for ( i = 0 ; i < _listHaloInfo.Count ; i++ )
		{
			HaloInfo haloInfo	= _listHaloInfo[i];

			if ( haloInfo.roleFightId != roleFightId ) continue;

			if ( haloInfo.isLeftTarget )
			{
				int j;
				for ( j = 0 ; j < _listLeftRole.Count ; j++ )
				{
					PSBattleRole	target	= _listLeftRole[j];

					if ( !target.Valid() ) continue;

					target.DeleteBuff( haloInfo.status.id );
				}

				for ( j = 0 ; j < _listLeftCloneSummon.Count ; j++ )
				{
					PSBattleRole	target	= _listLeftCloneSummon[j];
					if ( !target.Valid() ) continue;

					target.DeleteBuff( haloInfo.status.id );
				}
			}
			else
			{
				int j;
				for ( j = 0 ; j < _listRightRole.Count ; j++ )
				{
					PSBattleRole	target	= _listRightRole[j];

					if ( !target.Valid() ) continue;

					target.DeleteBuff( haloInfo.status.id );
				}

				for ( j = 0 ; j < _listRightCloneSummon.Count ; j++ )
				{
					PSBattleRole	target	= _listRightCloneSummon[j];
					if ( !target.Valid() ) continue;

					target.DeleteBuff( haloInfo.status.id );
				}
			}
		}

		// Removal happens after the loop so the index-based iteration above is not disturbed.
		_listHaloInfo.RemoveAll(
			info	=>
			{
				return	info.roleFightId == roleFightId;
			}
		);
	}
	#endregion


	#region 敵の状況取得

	/// <summary>
	/// Zero means both "first in the list" and "not found"; see GetRoleNo.
	/// </summary>
	public int	GetLeftRoleNo( PSBattleRole role )
	{
		return	GetRoleNo( role, _listLeftRole );
	}

	public int	GetRightRoleNo( PSBattleRole role )
	{
		return	GetRoleNo( role, _listRightRole );
	}

	/// <summary>
	/// Valid player or clone summon with the lowest seq on the side, or null if none are valid.
	/// </summary>
	public PSBattleRole	GetLeftMinRole()
	{
		return	GetMinRole( _listLeftRole, _listLeftCloneSummon );
	}

	public PSBattleRole GetRightMinRole()
	{
		return	GetMinRole( _listRightRole, _listRightCloneSummon );
	}

	/// <summary>
	/// Same merged list as the Min variant, but the last (highest seq) element.
	/// </summary>
	public PSBattleRole	GetLeftMaxRole()
	{
		return	GetMaxRole( _listLeftRole, _listLeftCloneSummon );
	}

	public PSBattleRole	GetRightMaxRole()
	{
		return	GetMaxRole( _listRightRole, _listRightCloneSummon );
	}
	#endregion


	#region 召喚獣(ロードした元モデル用。)周りのメソッド
	public GameObject	AddLeftSummonLoad( GameObject obj, int id, bool isPlayer = false, CPlayer cPlayer = null, bool isPvp = false )
	{
		// Registers a loaded summon model as a left-side template for later cloning.
		return	AddSummonLoad( ref _listLeftLoadSummon, true, obj, id, isPlayer, cPlayer, isPvp );
	}

	public GameObject	AddRightSummonLoad( GameObject obj, int id, bool isPlayer = false, CPlayer cPlayer = null,  bool isPvp = false )
	{
		return	AddSummonLoad( ref _listRightLoadSummon, false, obj, id, isPlayer, cPlayer, isPvp );
	}

	// idと入力ルートは合致しないと面倒なのでremovedがあるとき注意
	public PSBattleRole	GetLeftSummonClone( int summonId, int level, float attackDist, CPlayer cPlayer = null )
	{
		// Returns null if no left template has fightInfo.id equal to summonId; on success the
		// clone is forced to the left side and recorded in the left clone list.
		PSBattleRole summon	= GetSummonClone( _listLeftLoadSummon, summonId, level, attackDist,cPlayer );
		if ( null != summon )
		{
			summon.isLeftRole	= true;
			_listLeftCloneSummon.Add( summon );
		}

		return	summon;
	}

	public PSBattleRole	GetRightSummonClone( int summonId, int level, float attackDist, CPlayer cPlayer = null )
	{
		PSBattleRole	summon	= GetSummonClone( _listRightLoadSummon, summonId, level, attackDist, cPlayer );
		if ( null != summon )
		{
			summon.isLeftRole	= false;
			_listRightCloneSummon.Add( summon );
		}

		return	summon;
	}

	/// <summary>
	/// First valid clone on the owner's side whose roleOwner is roleOwner, or null; clone list
	/// entries are read as PSBattleSummoner.
	/// </summary>
	public	PSBattleRole	GetOwnSummon( PSBattleRole roleOwner )
	{
		if ( roleOwner.isLeftRole )
		{
			int i;
			for ( i = 0 ; i < _listLeftCloneSummon.Count ; i++ )
			{
				PSBattleSummoner summon	= _listLeftCloneSummon[i] as PSBattleSummoner;
				if ( !summon.Valid() ) continue;

				if ( summon.roleOwner == roleOwner )
				{
					return	summon;
				}
			}
		}
		else
		{
			int i;
			for ( i = 0; i < _listRightCloneSummon.Count; i++ )
			{
				PSBattleSummoner summon	= _listRightCloneSummon[i] as PSBattleSummoner;
				if ( !summon.Valid() ) continue;

				if ( summon.roleOwner == roleOwner )
				{
					return	summon;
				}
			}
		}

		return	null;
	}

	/// <summary>
	/// 所有主の所持する召喚獣数を返す
	/// </summary>
	/// <returns>The own summon num.</returns>
	/// <param name="roleOwner">Role owner.</param>
	public	int		GetOwnSummonNum( PSBattleRole roleOwner )
	{
		// Counts valid clones on the owner's side whose roleOwner matches, so dead summons are
		// excluded.
		int num	= 0;

		if ( roleOwner.isLeftRole )
		{
			int i;
			for ( i = 0 ; i < _listLeftCloneSummon.Count ; i++ )
			{
				PSBattleSummoner summon	= _listLeftCloneSummon[i] as PSBattleSummoner;
				if ( !summon.Valid() ) continue;

				if ( summon.roleOwner == roleOwner ) num++;
			}
		}
		else
		{
			int i;
			for ( i = 0 ; i < _listRightCloneSummon.Count ; i++ )
			{
				PSBattleSummoner summon	= _listRightCloneSummon[i] as PSBattleSummoner;
				if ( !summon.Valid() ) continue;

				if ( summon.roleOwner == roleOwner ) num++;
			}
		}
		return	num;
	}
	#endregion


	#region 配列No周りのメソッド
	/// <summary>
	/// Index of role in listRole by reference; returns 0 for a null role, an empty list or no
	/// match, so callers cannot tell those from index 0.
	/// </summary>
	protected int	GetRoleNo( PSBattleRole role, List<PSBattleRole> listRole )
	{
		if ( null == role ) return	0;
		if ( ListHelper.IsNullOrEmpty<PSBattleRole>( listRole ) ) return 0;

		int num	= listRole.Count;
		int i;
		for ( i = 0 ; i < num ; i++ )
		{
			if ( listRole[i] == role ) return	i;
		}

		return 0;
	}

	protected PSBattleRole GetMinRole( List<PSBattleRole> listRole, List<PSBattleRole> listSummon )
	{
		List<PSBattleRole> lstRole	= GetSortRoleList( listRole, listSummon );
		if ( ListHelper.IsNullOrEmpty<PSBattleRole>( lstRole ) ) return	null;

		return	lstRole[0];
	}

	protected PSBattleRole GetMaxRole( List<PSBattleRole> listRole, List<PSBattleRole> listSummon )
	{
		List<PSBattleRole> lstRole	= GetSortRoleList( listRole, listSummon );
		if ( ListHelper.IsNullOrEmpty<PSBattleRole>( lstRole ) ) return	null;

		return	lstRole[lstRole.Count-1];
	}

	/// <summary>
	/// Merges players then summons, drops invalid ones and orders them by fightInfo.seq. Example:
	/// players at seq 3 and 1 with a summon at seq 2 give [seq 1, seq 2, seq 3].
	/// </summary>
	protected List<PSBattleRole>	GetSortRoleList( List<PSBattleRole> listRole, List<PSBattleRole> listSummon )
	{
		List<PSBattleRole>	listPlayerAndSummon	= new List<PSBattleRole>();
		if ( !ListHelper.IsNullOrEmpty<PSBattleRole>( listRole ) )
		{
			listPlayerAndSummon.AddRange( listRole );
		}
		if ( !ListHelper.IsNullOrEmpty<PSBattleRole>( listSummon ) )
		{
			listPlayerAndSummon.AddRange( listSummon );
		}

		int num	= listPlayerAndSummon.Count;

		List<CommonSort> listIndexWithSeq = new List<CommonSort>();
		int i;
		for ( i = 0 ; i < num ; i++ )
		{
			if ( !listPlayerAndSummon[i].Valid() ) continue;

			// CommonSort pairs the index into the merged list with the seq; Sort uses CommonSort's
			// own comparison, and the index maps each result back to its role.
			listIndexWithSeq.Add( new CommonSort( i, listPlayerAndSummon[i].fightInfo.seq ) );
		}

		listIndexWithSeq.Sort();

		List<PSBattleRole> lstRole	= new List<PSBattleRole>();
		int j;
		for ( j = 0 ; j < listIndexWithSeq.Count ; j++ )
		{
			CommonSort sort = listIndexWithSeq[j];
			lstRole.Add( listPlayerAndSummon[sort.index] );
		}

		return	lstRole;
	}
	#endregion


	/// <summary>
	/// Wraps obj in a new empty parent that takes obj's name, world position, rotation and local
	/// scale, then zeroes obj's local transform so it keeps its place. Any BoxCollider moves to the
	/// parent with the same isTrigger, center and size, so collisions are reported on the object
	/// that receives the role scripts. Returns null for a null obj.
	/// </summary>
	protected GameObject GetNewParent( GameObject obj )
	{
		if ( null == obj ) return	null;

		// 新規親オブジェクト作成
		GameObject parent	= new GameObject();
		parent.name			= obj.name;

		// 新規親の座標と角度取得
		parent.transform.position	= obj.transform.position;
		parent.transform.rotation	= obj.transform.rotation;
		parent.transform.localScale	= obj.transform.localScale;

		// 新規親に召喚獣登録
		obj.transform.parent	= parent.transform;
		obj.transform.localPosition	= Vector3.zero;
		obj.transform.localRotation	= Quaternion.identity;
		obj.transform.localScale	= Vector3.one;

		// コライダー周り処理
		BoxCollider collider	= obj.GetComponent<BoxCollider>();
		if ( null != collider )
		{
			bool	isTrigger	= collider.isTrigger;
			Vector3	center		= collider.center;
			Vector3	size		= collider.size;

			// Object.Destroy is deferred to the end of the frame, so the copied values are read
			// first.
			UnityEngine.Object.Destroy( collider );

			collider	= parent.AddComponent<BoxCollider>();
			collider.isTrigger	= isTrigger;
			collider.center		= center;
			collider.size		= size;
		}

		return	parent;
	}


	#region 戦闘キャラ
	// AddSummonLoadと同じく、モデルを新規親に入れてスクリプトを付ける（Initは呼び出し側）
	protected R	CreateRole<R>( GameObject obj, bool isLeft, bool isPvp ) where R : PSBattleRole
	{
		// Init is not called here; the caller must Init the role before passing it to
		// AddRoleControl.
		R role	= GetNewParent( obj ).AddComponent<R>();
		role.isPVP		= isPvp;
		role.isLeftRole	= isLeft;
		return	role;
	}

	// Init後に表示周りのスクリプトを付けてリストに登録（listRoleがnullなら登録しない）
	protected GameObject	AddRoleControl( PSBattleRole role, List<PSBattleRole> listRole )
	{
		// Adds effect, sound and statistic components, plus the UI control only under
		// CustomUpdate; a null listRole leaves the role unregistered.
		GameObject obj	= role.gameObject;
		obj.AddComponent<PSRoleEffectControl>();
		obj.AddComponent<PSRoleSoundControl>();
		// 戦闘UIはバトルシーン（PSBattleStart）にだけある：その外で作るキャラ（キャラ作成のモデル）には付けない
		if ( PSBattleCommon.updateType == PauseObject.UpdateType.CustomUpdate ) obj.AddComponent<PSRoleUIControl>();
		obj.AddComponent<PSBattleStatistic>();
		if ( null != listRole ) listRole.Add( role );
		return	obj;
	}
	#endregion


	#region 召喚獣
	/// <summary>
	/// Same reparenting as CreateRole, but it picks PSBattleSummonPlayer or PSBattleSummonMonster
	/// by isPlayer, calls Init before the role is added to the template list, and always adds the
	/// UI control. A null cPlayer falls back to PlayerData.Instance.
	/// </summary>
	protected GameObject AddSummonLoad( ref List<PSBattleRole> listRole, bool isLeft, GameObject obj, int id, bool isPlayer, CPlayer cPlayer, bool isPvp )
	{
		if ( cPlayer == null )
		{
			cPlayer = PlayerData.Instance;
		}

		GameObject newParent	= GetNewParent( obj );

		// Script対応
		PSBattleSummoner	summoner	= null;
		if ( isPlayer )
		{
			summoner	= newParent.AddComponent<PSBattleSummonPlayer>();
		}
		else
		{
			summoner	= newParent.AddComponent<PSBattleSummonMonster>();
		}
		summoner.isPVP		= isPvp;
		summoner.isLeftRole	= isLeft;
		summoner.Init( id, cPlayer );

		listRole.Add( summoner );

		newParent.AddComponent<PSRoleEffectControl>();
		newParent.AddComponent<PSRoleSoundControl>();
		newParent.AddComponent<PSRoleUIControl>();

		return	newParent;
	}

	/// <summary>
	/// Looks up the first template whose fightInfo.id equals summonId and returns null if none
	/// exists.
	/// </summary>
	protected PSBattleRole	GetSummonClone( List<PSBattleRole> listSummon, int summonId, int level, float attackDist, CPlayer cPlayer )
	{
		if ( cPlayer == null )
		{
			cPlayer = PlayerData.Instance;
		}

		PSBattleRole	summonTemplate	= null;
		int i;
		for ( i = 0 ; i < listSummon.Count ; i++ )
		{
			PSBattleRole summon	= listSummon[i];
			if ( summon.fightInfo.id == summonId )
			{
				summonTemplate	= summon;
				break;
			}
		}

		if ( null == summonTemplate ) return null;

		// Instantiating a component clones its whole GameObject and returns the matching component
		// on the copy; the name is reset to drop Unity's "(Clone)" suffix, and the copy is
		// activated in case the template is inactive.
		PSBattleSummoner	summonClone	= GameObject.Instantiate( summonTemplate ) as PSBattleSummoner;
		summonClone.transform.name		= summonTemplate.transform.name;
		summonClone.gameObject.SetActive( true );

		summonClone.isPVP		= summonTemplate.isPVP;
		summonClone.isLeftRole	= summonTemplate.isLeftRole;
		// The clone is re-initialised for cPlayer; only monster summons take level and attackDist,
		// while player summons ignore both.
		summonClone.Init( summonId, cPlayer );

		if ( RoleType.SummonMonster == summonClone.fightInfo.roleType )
		{
			PSBattleSummonMonster	summonMonster	= summonClone as PSBattleSummonMonster;
			summonMonster.SetLevel( level );
			summonMonster.SetAttackDist( attackDist );
		}

		return	summonClone;
	}
	#endregion


	/// <summary>
	/// Fight id 0 means "no source" and returns null. The search covers left players, right
	/// players, left clones and then right clones, and returns the first match; load templates are
	/// not searched, and Valid is not checked.
	/// </summary>
	protected PSBattleRole GetRoleFormFightId( int roleFightId )
	{
		if ( roleFightId == 0 ) return	null;

		int i;
		// プレイヤーから探す
		for ( i = 0 ; i < _listLeftRole.Count ; i++ )
		{
			PSBattleRole target	= _listLeftRole[i];
			if ( null == target ) continue;

			if ( roleFightId == target.fightId ) return	target;
		}
		for ( i = 0 ; i < _listRightRole.Count ; i++ )
		{
			PSBattleRole target	= _listRightRole[i];
			if ( null == target ) continue;

			if ( roleFightId == target.fightId ) return	target;
		}

		// 召喚獣から探す
		for ( i = 0 ; i < _listLeftCloneSummon.Count ; i++ )
		{
			PSBattleRole target	= _listLeftCloneSummon[i];
			if ( null == target ) continue;

			if ( roleFightId == target.fightId ) return	target;
		}
		for ( i = 0 ; i < _listRightCloneSummon.Count ; i++ )
		{
			PSBattleRole target	= _listRightCloneSummon[i];
			if ( null == target ) continue;

			if ( roleFightId == target.fightId ) return	target;
		}

		return	null;
	}

	/// <summary>
	/// True when GetVacantSeq leaves at least one free seq.
	/// </summary>
	public	bool	IsExistVacantSeq( bool isMonster, List<PSBattleRole> listMine )
	{
		List<int> listVacant	= GetVacantSeq( isMonster, listMine );
		return	listVacant.Count > 0;
	}

	/// <summary>
	/// Scores each free seq for a summon with reach summonAttackDist. It returns 0 with
	/// repairAttackDist unchanged when nothing is free; otherwise it returns the chosen seq and
	/// sets repairAttackDist to that slot's table distance clamped to 1.2..7.8.
	/// </summary>
	public	int		GetBestSummonSeq( bool isMonster, List<PSBattleRole> listMine, float summonAttackDist, out float repairAttackDist )
	{
		List<int> listVacant	= GetVacantSeq( isMonster, listMine );

		repairAttackDist	= summonAttackDist;

		int vacantMax	= listVacant.Count;
		if ( 0 == vacantMax ) return	0;

		int[] vacant	= listVacant.ToArray();

		float[] point	= new float[vacantMax];

		// Ten slots, or twenty for a non-monster summon in a guild battle; the array is sized num
		// + 1 so it can be indexed directly by seq.
		int num	= !PSBattleCommon.isGuild || isMonster ? 10 : 20;
		float[] attackDist	= new float[num + 1];

		int i;
		for ( i = 0 ; i < listMine.Count ; i++ )
		{
			PSBattleRole target	= listMine[i];
			if ( !target.Valid() ) continue;

			int seq	= target.fightInfo.seq;
			// Allies whose seq is 0 or outside the table are left out.
			if ( seq > 0 && seq < attackDist.Length )
			{
				attackDist[seq]	= target.fightAttackDist;
			}
		}

		// ０では一番うしろの距離がわからないので１から入れる
		PSFunction.FillingData( ref attackDist, 1.8f );
		for ( i = 0 ; i < vacantMax ; i++ )
		{
			// +1 when the summon's reach is no more than the slot behind it (seq + 1), clamped at
			// the table end.
			int		clampSeqForward	= Mathf.Clamp( vacant[i] + 1, 0, attackDist.Length - 1 );

			if ( summonAttackDist <= attackDist[clampSeqForward] )
			{
				point[i]++;
			}
		}
		for ( i = 0 ; i < vacantMax ; i++ )
		{
			// +1 when the reach exceeds the slot in front (seq - 1).
			int	clampSeqBack	= Mathf.Clamp( vacant[i] - 1, 0, attackDist.Length - 1 );

			if ( summonAttackDist > attackDist[clampSeqBack] )
			{
				point[i]++;
			}
		}

		for ( i = 0 ; i < vacantMax ; i++ )
		{
			int clampSeq	= Mathf.Clamp( vacant[i], 0, attackDist.Length - 1 );

			// Closeness bonus below 1. Example after filling: reach 3, vacant [2, 4], distances
			// [1]=2, [2]=2.5, [3]=3.5, [4]=4, [5]=5, last=6. Seq 2 scores 1 + 1 + (1 - 0.5/9) ≈
			// 2.94; seq 4 scores 1 + 0 + (1 - 1/9) ≈ 1.89, so seq 2 wins with repair distance 2.5.
			point[i]	+= 1f - ( Mathf.Abs( summonAttackDist - attackDist[clampSeq] ) / ( summonAttackDist + attackDist[attackDist.Length - 1] ) );
		}

		int pointWinner	= 0;
		float pointLast	= 0;
		for ( i = 0 ; i < vacantMax ; i++ )
		{
			// Strict comparison keeps the earlier slot on a tie; if no score is above 0, the first
			// vacant seq is chosen.
			if ( point[i] > pointLast )
			{
				pointWinner	= i;
				pointLast	= point[i];
			}
		}

		int ret	= vacant[pointWinner];

		if ( ret > 0 && ret < attackDist.Length )
		{
			repairAttackDist	= Mathf.Clamp( attackDist[ret], MIN_ATTACK_DIST, MAX_ATTACK_DIST );
		}

		// A vacant seq beyond the table, possible when battler seqs exceed num, is reported as 0.
		if ( ret >= attackDist.Length )
		{
			ret	= 0;
		}

		return	ret;
	}

	/// <summary>
	/// Starts from the candidate range and removes occupied seqs. For monsters, only valid allies
	/// occupy a seq. Otherwise a PSBattleBattler keeps its seq even when it is not valid, and null
	/// entries are skipped.
	/// </summary>
	protected List<int> GetVacantSeq( bool isMonster, List<PSBattleRole> listMine )
	{
		List<int>	listValid	= GetValidSeq( isMonster, listMine );

		int i;
		if ( isMonster )
		{
			for ( i = 0 ; i < listMine.Count; i++ )
			{
				PSBattleRole target	= listMine[i];
				if ( target.Valid() )
				{
					listValid.Remove( target.fightInfo.seq );
				}
			}
		}
		else
		{
			for ( i = 0 ; i < listMine.Count; i++ )
			{
				PSBattleRole target	= listMine[i];

				if ( null == target ) continue;

				if ( ( target.Valid() ) || ( target is PSBattleBattler ) )
				{
					listValid.Remove( target.fightInfo.seq );
				}
			}
		}

		return	listValid;
	}

	/// <summary>
	/// Inclusive range from GetMinSeq to GetMaxSeq; it is empty if the minimum exceeds the maximum.
	/// </summary>
	private	List<int>	GetValidSeq( bool isMonster, List<PSBattleRole> listMine )
	{
		List<int> listSeq	= new List<int>();

		int minSeq	= GetMinSeq( isMonster, listMine );
		int maxSeq	= GetMaxSeq( isMonster, listMine );

		int i;
		for ( i = minSeq ; i <= maxSeq ; i++ )
		{
			listSeq.Add( i );
		}

		return	listSeq;
	}

	/// <summary>
	/// For monsters, one below the lowest valid ally seq, but not pushed below 1 (lowest 4 gives 3,
	/// lowest 1 stays 1). For others, and when no valid ally exists, it is 1.
	/// </summary>
	private int GetMinSeq( bool isMonster, List<PSBattleRole> listMine )
	{
		int seq	= 100;
		if ( isMonster )
		{
			int i;
			for ( i = 0 ; i < listMine.Count; i++ )
			{
				PSBattleRole target	= listMine[i];
				if ( target.Valid() )
				{
					if ( target.fightInfo.seq < seq ) seq = target.fightInfo.seq;
				}
			}

			if ( seq != 100 )
			{
				if ( seq > 1 ) seq--;
			}
		}
		else
		{
			seq	= 1;
		}

		if ( seq == 100 ) seq	= 1;

		return	seq;
	}

	/// <summary>
	/// For monsters, always 10. Otherwise it is the highest seq among PSBattleBattler entries,
	/// valid or not (battlers at 3 and 7 give 7), falling back to 10 when there are none.
	/// </summary>
	private int GetMaxSeq( bool isMonster, List<PSBattleRole> listMine )
	{
		int seq	= 0;
		if ( isMonster )
		{
			seq	= 10;
		}
		else
		{
			int i;
			for ( i = 0 ; i < listMine.Count ; i++ )
			{
				PSBattleRole target	= listMine[i];

				if ( null == target ) continue;
				if ( !( target is PSBattleBattler ) ) continue;

				if ( target.fightInfo.seq > seq ) seq	= target.fightInfo.seq;
			}
		}

		if ( seq == 0 ) seq	= 10;

		return	seq;
	}

    #region 絆技関係

    /// <summary>
    /// Appends without a duplicate check.
    /// </summary>
    public void	AddLeftKizuan( int jobId )
    {
        _listLeftJobId.Add( jobId );
    }

    public void	AddRightKizuan( int jobId )
    {
        _listRightJobId.Add( jobId );
    }

    /// <summary>
    /// Routes to the left or right job list by isLeft.
    /// </summary>
    public Dictionary<int, int> GetKizunaSkillDic( bool isLeft, int jobId )
    {
        if ( isLeft ) {
            return	GetLeftKizunaSkillDic( jobId );
        }

        return	GetRightKizunaSkillDic( jobId );
    }

    public Dictionary<int, int> GetLeftKizunaSkillDic( int jobId )
    {
        return	GetKizunaSkillDic( _listLeftJobId, jobId );
    }

    public Dictionary<int, int> GetRightKizunaSkillDic( int jobId )
    {
        return	GetKizunaSkillDic( _listRightJobId, jobId );
    }

    /// <summary>
    /// Empty when jobId is not registered on the side or its proindex has no kizuna data. Each
    /// kizuna satisfied by the side's jobs gives the skills in jobId's own proindex slot its level.
    /// A skill found in several kizuna sums them: levels 2 and 3 give 5.
    /// </summary>
    Dictionary<int, int> GetKizunaSkillDic( List<int> listJobId, int jobId )
    {
        Dictionary<int,int>	dicSkillAndLevel	= new Dictionary<int, int>();

        if ( !listJobId.Contains( jobId ) ) return	dicSkillAndLevel;

        int	kizunaProIndex	= GetKizunaProIndex( jobId );

        List<KizunaData> listKizunaData	= CsharpSingleton<DataLoad>.Instance.GetKizunaDataByProindex( kizunaProIndex );
        if ( ListHelper.IsNullOrEmpty<KizunaData>( listKizunaData ) ) {
            return	dicSkillAndLevel;
        }

        foreach ( KizunaData kizunaData in listKizunaData ) {

            if ( kizunaData == null ) continue;

            List<int> tmpListSkillId	= GetSingleKizunaSkillList( kizunaData, kizunaProIndex );
            if ( IsValidKizuna( listJobId, kizunaData ) ) {
                int lvKizuna	= GetKizunaLevel( listJobId, kizunaData );
                foreach ( int skillId in tmpListSkillId ) {
                    if ( !dicSkillAndLevel.ContainsKey( skillId ) ) {
                        dicSkillAndLevel[skillId]	= lvKizuna;
                    } else {
                        dicSkillAndLevel[skillId]	+= lvKizuna;
                    }
                }
            }
        }

        return	dicSkillAndLevel;
    }

    /// <summary>
    /// Checks multiset containment: each nonzero Proindex slot must be matched by a distinct job,
    /// since a matched proindex is removed. Two slots with proindex 4 therefore need two such jobs.
    /// Jobs unknown to DataLoad contribute nothing.
    /// </summary>
    bool IsValidKizuna( List<int> listJobId, KizunaData kizunaData )
    {
        if ( kizunaData == null ) return false;

        List<int> tmplistKizunaProIndex	= new List<int>( GetKizunaProIndexList( listJobId ) );

        List<int> listNeedCheckProIndex	= new List<int>();
        if ( kizunaData.Proindex1 > 0 ) {
            listNeedCheckProIndex.Add( kizunaData.Proindex1 );
        }
        if ( kizunaData.Proindex2 > 0 ) {
            listNeedCheckProIndex.Add( kizunaData.Proindex2 );
        }
        if ( kizunaData.Proindex3 > 0 ) {
            listNeedCheckProIndex.Add( kizunaData.Proindex3 );
        }
        if ( kizunaData.Proindex4 > 0 ) {
            listNeedCheckProIndex.Add( kizunaData.Proindex4 );
        }
        if ( kizunaData.Proindex5 > 0 ) {
            listNeedCheckProIndex.Add( kizunaData.Proindex5 );
        }

        bool result	= true;
        foreach ( int proIndex in listNeedCheckProIndex ) {
            if ( !tmplistKizunaProIndex.Contains( proIndex ) ) {
                result	= false;
                break;
            }
            tmplistKizunaProIndex.Remove( proIndex );
        }

        return	result;
    }

    /// <summary>
    /// For each required slot, it takes the highest-star remaining job with that proindex and uses
    /// star + 1 as that slot's level. It returns the lowest across slots and removes each used job
    /// so a repeated proindex takes another one. It relies on IsValidKizuna having passed, and
    /// returns 99 when no slot is set.
    /// </summary>
    int GetKizunaLevel( List<int> listJobId, KizunaData kizunaData )
    {
        int result	= 99;

        List<int> listNeedCheckProIndex	= new List<int>();
        if ( kizunaData.Proindex1 > 0 ) {
            listNeedCheckProIndex.Add( kizunaData.Proindex1 );
        }
        if ( kizunaData.Proindex2 > 0 ) {
            listNeedCheckProIndex.Add( kizunaData.Proindex2 );
        }
        if ( kizunaData.Proindex3 > 0 ) {
            listNeedCheckProIndex.Add( kizunaData.Proindex3 );
        }
        if ( kizunaData.Proindex4 > 0 ) {
            listNeedCheckProIndex.Add( kizunaData.Proindex4 );
        }
        if ( kizunaData.Proindex5 > 0 ) {
            listNeedCheckProIndex.Add( kizunaData.Proindex5 );
        }

        List<int> tmpListJobId	= new List<int>( listJobId );
        for ( int i = 0 ; i < listNeedCheckProIndex.Count ; ++i ) {
            int checkProIndex	= listNeedCheckProIndex[i];

            // 一番星が高いjobidを調べる
            int hitJobStar	= -1;
            int hitIndex	= 0;
            for ( int j = 0 ; j < tmpListJobId.Count ; ++j ) {
                int jobId	= tmpListJobId[j];
                int proIndex	= GetKizunaProIndex( jobId );
                if ( checkProIndex != proIndex ) continue;

                int jobStar	= GetJobStar( jobId );
                // Strict comparison keeps the first job found among equal stars. Example: slots 2
                // and 5 with jobs (proindex 2, star 3), (proindex 2, star 1) and (proindex 5, star
                // 2) give levels 4 and 3, so the result is 3.
                if ( jobStar > hitJobStar ) {
                    hitJobStar	= jobStar;
                    hitIndex	= j;
                }
            }

            // 星１つにつきLvが１でる仕様。
            int tmpLv	= hitJobStar + 1;
            if ( tmpLv < result ) {
                result	= tmpLv;
            }

            tmpListJobId.RemoveAt( hitIndex );
        }

        return	result;
    }

    /// <summary>
    /// ProIndex values above 100 are folded down by 100, so 104 and 4 count as the same; an unknown
    /// job gives 0, which never matches a set slot.
    /// </summary>
    int GetKizunaProIndex( int jobId )
    {
        Job job	= CsharpSingleton<DataLoad>.Instance.GetJob( jobId );
        if ( job == null ) {
            return	0;
        }

        int proIndex	= job.ProIndex;
        if ( proIndex > 100 ) {
            proIndex	-= 100;
        }

        return	proIndex;
    }

    /// <summary>
    /// Unknown jobs count as 0 stars.
    /// </summary>
    int GetJobStar( int jobId )
    {
        Job job	= CsharpSingleton<DataLoad>.Instance.GetJob( jobId );
        if ( job == null ) {
            return	0;
        }

        return	job.Star;
    }

    /// <summary>
    /// Same folding as GetKizunaProIndex, but unknown jobs are omitted, so the result can be
    /// shorter than listJobId.
    /// </summary>
    List<int> GetKizunaProIndexList( List<int> listJobId )
    {
        List<int>	result	= new List<int>();

        for ( int i = 0 ; i < listJobId.Count ; ++i ) {
            Job job	= CsharpSingleton<DataLoad>.Instance.GetJob( listJobId[i] );
            if ( job == null ) {
                continue;
            }

            int proIndex	= job.ProIndex;
            if ( proIndex > 100 ) {
                proIndex	-= 100;
            }

            result.Add( proIndex );
        }

        return	result;
    }

    /// <summary>
    /// Skill list of the first set slot whose proindex equals proIndex, or a new empty list when
    /// none matches.
    /// </summary>
    List<int>	GetSingleKizunaSkillList( KizunaData kizunaData, int proIndex ) 
    {
        if ( kizunaData.Proindex1 > 0 && kizunaData.Proindex1 == proIndex ) {
            return	kizunaData.SkillID1;
        }

        if ( kizunaData.Proindex2 > 0 && kizunaData.Proindex2 == proIndex ) {
            return	kizunaData.SkillID2;
        }

        if ( kizunaData.Proindex3 > 0 && kizunaData.Proindex3 == proIndex ) {
            return	kizunaData.SkillID3;
        }

        if ( kizunaData.Proindex4 > 0 && kizunaData.Proindex4 == proIndex ) {
            return	kizunaData.SkillID4;
        }

        if ( kizunaData.Proindex5 > 0 && kizunaData.Proindex5 == proIndex ) {
            return	kizunaData.SkillID5;
        }

        return	new List<int>();
    }

    #endregion

}
