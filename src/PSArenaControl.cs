/*
 * Runs an arena fight between a left and a right team of PSBattleRole objects, building on
 * PSBattleControl and taking the teams, summon lists, center points and map from the PSArenaCommon
 * singleton. Awake copies the shared lists, and Start numbers the battlers, subscribes to each
 * role's events and opens the fight with a first formation. From then on, role events drive the
 * flow: deaths feed the kill-streak events and either re-form the enemy side or end the match,
 * summons re-form their side, and auto-ultras pause everything except the casters for a fixed
 * time. A 90-second countdown ends the match as a left-side loss. Over plays the win and lost
 * states, raises On_Over and, in the Arena ectype, sends a fight record that is resent on network
 * timeout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//竞技场战斗管理类
public class PSArenaControl : PSBattleControl
{
	/// <summary>
	/// Match length in seconds; RefreshTiming subtracts the elapsed GameTime from it and ends the
	/// match with Over(false) when the result reaches zero.
	/// </summary>
	const int TIME_LIMIT = 90;

	/// <summary>
	/// Shared arena data: Awake reads the role lists and center points from it, Start reads the map
	/// info, and RefreshFormation reads the arena center and the way line.
	/// </summary>
	PSArenaCommon	 			_arenaCommon;

	//两边方向
	Vector3							_leftDirection;
	/// <summary>
	/// Unit vectors along the X axis that are passed to PSBattleFormation; the opening formation
	/// offsets the left look-at point along _rightDirection and the right one along _leftDirection.
	/// </summary>
	Vector3							_rightDirection;
	//结束
	bool								_isOver;
	/// <summary>
	/// Set by InitBattler to the list index of the last right role whose roleType is Leader; it
	/// stays 0 when no role is a leader.
	/// </summary>
	int									_rightLeaderNo;
	//相应阵位上的战士是否在潜能状态中
	bool[]							_isRightUltraStates;
	//杀了多少人的个数记录
	List<bool>		_listDieStatistic;
	//封包
	clientmsg.msgPVPFightEnd msgPVPFightEnd;
	#region 事件

	#endregion

	#region Unity内置函数

	/// <summary>
	/// The shared lists must be copied here, before Start runs InitBattler and ConnectDelegate on
	/// them. The ultra-state arrays and attack-distance arrays are sized 10 and are indexed by list
	/// position.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		_arenaCommon				= CsharpSingleton<PSArenaCommon>.Instance;
		_listLeftRole				= _arenaCommon.listLeftRole;
		_listRightRole				= _arenaCommon.listRightRole;
		_listLeftSummon			= _arenaCommon.listLeftCloneSummon;
		_listRightSummon			= _arenaCommon.listRightCloneSummon;
		InitLeftCenterPoint();
		InitRightCenterPoint();
		_isLeftUltraStates			= new bool[10];
		_isRightUltraStates		= new bool[10];

		_leftDirection				= new Vector3(-1, 0, 0);
		_rightDirection			= new Vector3(1, 0, 0);
		_leftAttackDists			= new float[10];
		_rightAttackDists			= new float[10];
		_listDieStatistic			= new List<bool>();

		//错误处理
		MessageDispatcher.msgErrorResult += OnMsgError;
		// Both handlers are removed in OnDestroy; the timeout handler resends the stored fight-end
		// packet.
		SceneCommon.Instance.DelegateOnTimeout += OnNetTimeout;
	}

	protected override void Start()
	{
		base.Start();

		// _mapInfo has to be set before StartBattle, because RefreshFormation reads map heights
		// from it when it places summons.
		_mapInfo = _arenaCommon.mapInfo;
		InitLeftBattlers();
		InitRightBattlers();

		ConnectDelegate();
		StartBattle();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		DisConnectDelegate();
		MessageDispatcher.msgErrorResult -= OnMsgError;
		// SceneCommon.Instance can already be gone during teardown, so its unsubscribe is guarded.
		if (null != SceneCommon.Instance)
		{
			SceneCommon.Instance.DelegateOnTimeout -= OnNetTimeout;
		}
	}

	protected override void Update()
	{
		base.Update();

		// While the battle is paused, base.Update still runs, but the time scale and both team
		// center points are not updated.
		if (_isPaused)
		{
			return;
		}
		UpdateTimeScale();
		UpdateLeftCenterPoint();
		UpdateRightCenterPoint();
	}

	#endregion

	#region Public

	/// <summary>
	/// Signature shared by On_EnterLihui and On_ExitLihui: a team flag and a battler number.
	/// </summary>
	public delegate	void		DrawingHandler(bool isLeft, int battlerNo);
	/// <summary>
	/// 当有人士进大招了会执行此委托
	/// </summary>
	private	DrawingHandler 	_onEnterLihui;
	/// <summary>
	/// The custom accessors take lock(this) so that adding and removing subscribers is serialized;
	/// every event below uses the same pattern.
	/// </summary>
	public 	event DrawingHandler 	On_EnterLihui
	{
		add
		{
			lock (this)
			{
				_onEnterLihui += value;
			}
		}

		remove
		{
			lock (this)
			{
				_onEnterLihui -= value;
			}
		}
	}

	/// <summary>
	/// 当有人士出大招了会执行此委托
	/// </summary>
	private	DrawingHandler 	_onExitLihui;
	public 	event DrawingHandler 	On_ExitLihui
	{
		add
		{
			lock (this)
			{
				_onExitLihui += value;
			}
		}

		remove
		{
			lock (this)
			{
				_onExitLihui -= value;
			}
		}
	}

	/// <summary>
	/// Raised by KillStatistic only when the very first recorded death is on the right side.
	/// </summary>
	private	VoidHandler _onFirstBlood;
	/// <summary>
	/// 第一滴血触发
	/// </summary>
	public event VoidHandler On_FirstBlood
	{
		add
		{
			lock (this)
			{
				_onFirstBlood += value;
			}
		}

		remove
		{
			lock (this)
			{
				_onFirstBlood -= value;
			}
		}
	}

	/// <summary>
	/// Raised by KillStatistic when the trailing run of right-side deaths, counted since the last
	/// left death, is exactly 2.
	/// </summary>
	private	VoidHandler _onDoubleKill;
	/// <summary>
	/// 双杀触发
	/// </summary>
	public event VoidHandler On_DoubleKill
	{
		add
		{
			lock (this)
			{
				_onDoubleKill += value;
			}
		}

		remove
		{
			lock (this)
			{
				_onDoubleKill -= value;
			}
		}
	}

	/// <summary>
	/// Same rule as the double kill, with a trailing run of exactly 3.
	/// </summary>
	private	VoidHandler _onTripleKill;
	/// <summary>
	/// 三杀触发
	/// </summary>
	public event VoidHandler On_TripleKill
	{
		add
		{
			lock (this)
			{
				_onTripleKill += value;
			}
		}

		remove
		{
			lock (this)
			{
				_onTripleKill -= value;
			}
		}
	}

	/// <summary>
	/// Same rule, with a trailing run of exactly 4.
	/// </summary>
	private	VoidHandler _onQuadraKill;
	/// <summary>
	/// 四杀触发
	/// </summary>
	public event VoidHandler On_QuadraKill
	{
		add
		{
			lock (this)
			{
				_onQuadraKill += value;
			}
		}

		remove
		{
			lock (this)
			{
				_onQuadraKill -= value;
			}
		}
	}

	/// <summary>
	/// Same rule, with a trailing run of exactly 5; longer runs raise none of the streak events.
	/// </summary>
	private	VoidHandler _onPentaKill;
	/// <summary>
	/// 五杀触发
	/// </summary>
	public event VoidHandler On_PentaKill
	{
		add
		{
			lock (this)
			{
				_onPentaKill += value;
			}
		}

		remove
		{
			lock (this)
			{
				_onPentaKill -= value;
			}
		}
	}

	#endregion

	#region Private

	//是否是第一次攻击
	private bool _isFirstAttack = true;

	#endregion

	#region 特殊处理

	/// <summary>
	/// Subscribes each non-null role to its own side's handlers, while both sides share
	/// On_EnterPreAttack. DisConnectDelegate removes exactly the same set, so the two must be
	/// changed together.
	/// </summary>
	private void ConnectDelegate()
	{
		foreach (PSBattleRole role in _listLeftRole)
		{
			if (null == role)
			{
				continue;
			}

			role.On_Die += On_LeftBattlerDie;
			role.On_Summon += On_LeftBattlerSummon;
			role.On_SummonDie += On_LeftSummonDie;
			role.On_AutoUseUltra += On_LeftAutoUseUltra;
			role.On_EnterPreAttack += On_EnterPreAttack;
		}

		foreach (PSBattleRole role in _listRightRole)
		{
			if (null == role)
			{
				continue;
			}

			role.On_Die += On_RightBattlerDie;
			role.On_Summon += On_RightBattlerSummon;
			role.On_SummonDie += On_RightSummonDie;
			role.On_AutoUseUltra += On_RightAutoUseUltra;
			role.On_EnterPreAttack += On_EnterPreAttack;
		}
	}

	/// <summary>
	/// Mirrors ConnectDelegate and works on whatever roles the lists hold at destroy time.
	/// </summary>
	private void DisConnectDelegate()
	{
		foreach (PSBattleRole role in _listLeftRole)
		{
			if (null == role)
			{
				continue;
			}

			role.On_Die -= On_LeftBattlerDie;
			role.On_Summon -= On_LeftBattlerSummon;
			role.On_SummonDie -= On_LeftSummonDie;
			role.On_AutoUseUltra -= On_LeftAutoUseUltra;
			role.On_EnterPreAttack -= On_EnterPreAttack;
		}

		foreach (PSBattleRole role in _listRightRole)
		{
			if (null == role)
			{
				continue;
			}

			role.On_Die -= On_RightBattlerDie;
			role.On_Summon -= On_RightBattlerSummon;
			role.On_SummonDie -= On_RightSummonDie;
			role.On_AutoUseUltra -= On_RightAutoUseUltra;
			role.On_EnterPreAttack -= On_EnterPreAttack;
		}
	}

	/// <summary>
	/// A left death is recorded with true. If no left role is still valid the match is lost;
	/// otherwise the dead role's summons are handled and the right team re-forms against the new
	/// front left role, because isLeftDie is true.
	/// </summary>
	private void On_LeftBattlerDie(PSBattleRole role)
	{
		KillStatistic(true);

		if (IsBattlerAllDie(_listLeftRole))
		{
			Over(false);
		}
		else
		{
			SummonDeathWhenOwnerDeath(role);
			RefreshFormation(false, true);
		}
	}

	/// <summary>
	/// Mirror of the left case: if no right role is still valid the left side wins; otherwise the
	/// left team re-forms, because isLeftDie is false.
	/// </summary>
	private void On_RightBattlerDie(PSBattleRole role)
	{
		KillStatistic(false);

		if (IsBattlerAllDie(_listRightRole))
		{
			Over(true);
		}
		else
		{
			SummonDeathWhenOwnerDeath(role);
			RefreshFormation(false, false);
		}
	}

	// 左手自动放潜能时的响应
	private void On_LeftAutoUseUltra(PSBattleRole role)
	{
		// The request is dropped if the caster is not valid or if any right-side ultra state is
		// still set. Because of this, ultras from both sides never overlap, while further ultras
		// from the same side can stack.
		if (!role.Valid())
		{
			return;
		}
		bool b = false;
		foreach (bool qn in _isRightUltraStates)
		{
			if (qn)
			{
				b = true;
				break;
			}
		}
		if (b)
		{
			return;
		}
		// A linear search turns the role into its list index, which EnterUltraState and the state
		// arrays use as battlerNo.
		int i = _listLeftRole.Count;
		for (int j = 0; j < i; j++)
		{
			PSBattleRole _role = _listLeftRole[j];

			if (null == _role)
			{
				continue;
			}

			if (_role == role)
			{
				EnterUltraState(true, j);
				break;
			}
		}
	}

	/// <summary>
	/// Mirror of On_LeftAutoUseUltra: right ultras are blocked while any left ultra state is set.
	/// </summary>
	private void On_RightAutoUseUltra(PSBattleRole role)
	{
		if (!role.Valid())
		{
			return;
		}
		bool b = false;
		foreach (bool qn in _isLeftUltraStates)
		{
			if (qn)
			{
				b = true;
				break;
			}
		}
		if (b)
		{
			return;
		}
		int i = _listRightRole.Count;
		for (int j = 0; j < i; j++)
		{
			PSBattleRole _role = _listRightRole[j];

			if (null == _role)
			{
				continue;
			}

			if (_role == role)
			{
				EnterUltraState(false, j);
				break;
			}
		}
	}

	/// <summary>
	/// Passing isLeftDie = false re-forms the left team, so the new summons join the left
	/// formation. listJustNowSummonRole marks which summons are placed directly on their slots.
	/// </summary>
	private void On_LeftBattlerSummon(PSBattleRole role)
	{
		RefreshFormation(false, false, true, role.listJustNowSummonRole);
	}

	/// <summary>
	/// Passing isLeftDie = true re-forms the right team, so the new summons join the right
	/// formation.
	/// </summary>
	private void On_RightBattlerSummon(PSBattleRole role)
	{
		RefreshFormation(false, true, true, role.listJustNowSummonRole);
	}

	/// <summary>
	/// Once the match is over, summon deaths no longer reshuffle formations. A left summon death
	/// re-forms the right side, as a left battler death does.
	/// </summary>
	private void On_LeftSummonDie(PSBattleRole role)
	{
		if (_isOver)
		{
			return;
		}

		RefreshFormation(false, true);
	}

	private void On_RightSummonDie(PSBattleRole role)
	{
		if (_isOver)
		{
			return;
		}

		RefreshFormation(false, false);
	}

	/// <summary>
	/// The first pre-attack from any role on either side turns on the halo and forced AI for every
	/// valid role on both teams. Later calls return at once because _isFirstAttack is cleared.
	/// </summary>
	private void On_EnterPreAttack(int skillId)
	{
		if (!_isFirstAttack)
		{
			return;
		}

		_isFirstAttack = false;
		for (int i = 0; i < _listLeftRole.Count; i++)
		{
			if (!_listLeftRole[i].Valid())
			{
				continue;
			}

			_listLeftRole[i].OpenHalo();
			_listLeftRole[i].isOpenForceAi = true;
		}

		for (int i = 0; i < _listRightRole.Count; i++)
		{
			if (!_listRightRole[i].Valid())
			{
				continue;
			}

			_listRightRole[i].OpenHalo();
			_listRightRole[i].isOpenForceAi = true;
		}
	}

	#endregion

	#region 流程相关

	/// <summary>
	/// Starts the countdown first. Each role then enters battle state with forced AI off, shows its
	/// declaration and looks at the first valid enemy. RefreshFormation(true) then sends both teams
	/// to their opening slots.
	/// </summary>
	private void StartBattle()
	{
		StartTiming();

		PSBattleRole rightMinRole = GetMinRightBattler();
		for (int i = 0; i < _listLeftRole.Count; i++)
		{
			if (null == _listLeftRole[i])
			{
				continue;
			}

			_listLeftRole[i].isOpenForceAi = false;
			_listLeftRole[i].EnterBattleState();
			_listLeftRole[i].ShowDecharation();
			if (null != rightMinRole)
			{
				_listLeftRole[i].SetLookAtRole(rightMinRole);
			}
		}

		PSBattleRole leftMinRole = GetMinLeftBattler();
		for (int i = 0; i < _listRightRole.Count; i++)
		{
			if (null == _listRightRole[i])
			{
				continue;
			}

			_listRightRole[i].isOpenForceAi = false;
			_listRightRole[i].EnterBattleState();
			_listRightRole[i].ShowDecharation();
			if (null != leftMinRole)
			{
				_listRightRole[i].SetLookAtRole(leftMinRole);
			}
		}

		RefreshFormation(true);
	}

	#endregion

	#region 执行结果


	/// <summary>
	/// Called when time runs out: summon clones are destroyed and every valid role is set to wait
	/// before Over runs one second later.
	/// </summary>
	private void Wait()
	{
		DestroyAllSummonClone();

		for (int i = 0; i < _listLeftRole.Count; i++)
		{
			PSBattleRole role = _listLeftRole[i];
			if (role.Valid())
			{
				role.Wait();
			}
		}

		for (int i = 0; i < _listRightRole.Count; i++)
		{
			PSBattleRole role = _listRightRole[i];
			if (role.Valid())
			{
				role.Wait();
			}
		}
	}

	/// <summary>
	/// Left roles play the win state and right roles the lost state; invalid roles are skipped.
	/// </summary>
	private void Win()
	{
		for (int i = 0; i < _listLeftRole.Count; i++)
		{
			PSBattleRole role = _listLeftRole[i];
			if (role.Valid())
			{
				role.Win();
			}
		}

		for (int i = 0; i < _listRightRole.Count; i++)
		{
			PSBattleRole role = _listRightRole[i];
			if (role.Valid())
			{
				role.Lost();
			}
		}
	}

	/// <summary>
	/// Mirror of Win: left roles lose and right roles win.
	/// </summary>
	private void Lost()
	{
		for (int i = 0; i < _listLeftRole.Count; i++)
		{
			PSBattleRole role = _listLeftRole[i];
			if (role.Valid())
			{
				role.Lost();
			}
		}

		for (int i = 0; i < _listRightRole.Count; i++)
		{
			PSBattleRole role = _listRightRole[i];
			if (role.Valid())
			{
				role.Win();
			}
		}
	}

	/// <summary>
	/// _isOver lets the result run only once, so a timeout and a final death cannot both report.
	/// The steps run in this order: stop the timer, remove the clones, play the result, raise
	/// On_Over, then send the fight-end message.
	/// </summary>
	private void Over(bool isWin)
	{
		if (_isOver)
		{
			return;
		}

		_isOver								= true;
		StopTiming();
		DestroyAllSummonClone();

		if (isWin)
		{
			Win();
		}
		else
		{
			Lost();
		}

		if (null != On_Over)
		{
			On_Over(isWin);
		}
		SendFightEnd(isWin);
	}

	#endregion

	#region 设置相关

	//左边做方初始化
	private void InitLeftBattlers()
	{
		// Fills _leftLeaderNo and _leftAttackDists and numbers the left roles' seq values.
		InitBattler(ref _listLeftRole, ref _leftLeaderNo,ref _leftAttackDists);
	}

	//右方做方初始化
	private void InitRightBattlers()
	{
		InitBattler(ref _listRightRole, ref _rightLeaderNo, ref _rightAttackDists);
	}

	/// <summary>
	/// The starting center point comes from arena data; Update then moves it each frame through
	/// UpdateCenterPoint.
	/// </summary>
	private void InitLeftCenterPoint()
	{
		_leftCenterPoint					= _arenaCommon.leftCenterPoint;
	}

	private void InitRightCenterPoint()
	{
		_rightCenterPoint					= _arenaCommon.rightCenterPoint;
	}

	private void UpdateLeftCenterPoint()
	{
		UpdateCenterPoint(ref _leftCenterPoint, _listLeftRole);
	}

	private void UpdateRightCenterPoint()
	{
		UpdateCenterPoint(ref _rightCenterPoint, _listRightRole);
	}


	//刷新阵型
	private void RefreshFormation(bool isFirst, bool isLeftDie = false, bool isSummon = false, List<PSBattleRole> listSummonRole = null)
	{
		// No one moves when either side has no valid role left, which also covers the moment one
		// team is wiped out.
		PSBattleRole leftRole = GetMinLeftBattler();
		if (null == leftRole)
		{
			return;
		}
		PSBattleRole rightRole = GetMinRightBattler();
		if (null == rightRole)
		{
			return;
		}
		Vector3 leftLookAtPos = Vector3.zero;
		Vector3 rightLookAtPos = Vector3.zero;
		Vector3[] leftFormation = null;
		Vector3[] rightFormation = null;
		bool[] leftDies = GetLeftDies();
		bool[] rightDies = GetRightDies();
		float[] leftDists = GetLeftBaseAttackDists();
		float[] rightDists = GetRightBaseAttackDists();
		// Opening layout: each look-at point lies on the arena center, offset along X by half of
		// (the larger front-role base attack distance minus 1.2). For example, distances 3 and 5
		// give maxDist 3.8, so leftLookAtPos is center +1.9 on X and rightLookAtPos is center
		// -1.9. The left formation is built around rightLookAtPos.
		if (isFirst)
		{
			float leftDist = leftRole.baseAttackDist;
			float rightDist = rightRole.baseAttackDist;
			float maxDist = Mathf.Max(leftDist, rightDist) - 1.2f;
			leftLookAtPos = _arenaCommon.arenaCenterPos + 0.5f * maxDist * _rightDirection;
			rightLookAtPos = _arenaCommon.arenaCenterPos + 0.5f * maxDist * _leftDirection;
			leftFormation = PSBattleFormation.GetWorldLeftFormation(rightLookAtPos, _leftDirection, _leftLeaderNo, _leftLeaderNo, leftDies, leftDists, out _leftAttackDists);
			rightFormation = PSBattleFormation.GetWorldRightFormation(leftLookAtPos, _rightDirection, _rightLeaderNo, _rightLeaderNo, rightDies, rightDists, out _rightAttackDists);

			foreach (PSBattleRole role in _listLeftRole)
			{
				if (!role.Valid())
				{
					continue;
				}
				// Slots are indexed by seq - 1. InitBattler sets seq to 2 + 2*i, so list index 0
				// uses slot 1 and index 2 uses slot 5; a role whose slot is outside the array is
				// skipped.
				int index = role.fightInfo.seq - 1;
				if (index < 0 || index >= leftFormation.Length)
				{
					continue;
				}

				// With isSummon, the role is placed straight onto its slot at the map height
				// before running; otherwise it runs from where it stands.
				if (isSummon)
				{
					role.rolePos = leftFormation[index];
					role.transform.SetLocalPosY(_mapInfo.GetHeight(leftFormation[index]));
				}
				role.SetLookAtRole(rightRole);
				role.RunToAttackPoint(leftFormation[index]);
			}

			foreach (PSBattleRole role in _listRightRole)
			{
				if (!role.Valid())
				{
					continue;
				}
				int index = role.fightInfo.seq - 1;
				if (index < 0 || index >= rightFormation.Length)
				{
					continue;
				}

				if (isSummon)
				{
					role.rolePos = rightFormation[index];
					role.transform.SetLocalPosY(_mapInfo.GetHeight(rightFormation[index]));
				}
				role.SetLookAtRole(leftRole);
				role.RunToAttackPoint(rightFormation[index]);
			}
		}
		else
		{
			// Later re-forms anchor on the opposing front role's hit position, projected onto the
			// arena way line. Only one team moves: isLeftDie re-forms the right team toward the
			// left front role, and otherwise the left team moves toward the right front role.
			Vector3 leftAttackPos = CsharpSingleton<PSArenaCommon>.Instance.wayLine.GetProjectPoint(leftRole.beHitPos);
			Vector3 rightAttackPos = CsharpSingleton<PSArenaCommon>.Instance.wayLine.GetProjectPoint(rightRole.beHitPos);
			if (isLeftDie)
			{
				rightFormation = PSBattleFormation.GetWorldRightFormation(leftAttackPos, _rightDirection, _rightLeaderNo, _rightLeaderNo, rightDies, rightDists, out _rightAttackDists);
				foreach (PSBattleRole role in _listRightRole)
				{
					if (!role.Valid())
					{
						continue;
					}
					int index = role.fightInfo.seq - 1;
					if (index < 0 || index >= rightFormation.Length)
					{
						continue;
					}

					role.SetLookAtRole(leftRole);
					role.RunToAttackPoint(rightFormation[index], isSummon);
				}

				foreach (PSBattleRole role in _listRightSummon)
				{
					if (!role.Valid())
					{
						continue;
					}
					int index = role.fightInfo.seq - 1;
					if (index < 0 || index >= rightFormation.Length)
					{
						continue;
					}

					// A summon counts as new only if it appears in listSummonRole. New summons are
					// placed on their slot at the map height, and the rest keep their position; a
					// null or empty list means none are new.
					bool isNewSummon = false;
					if (!listSummonRole.IsNullOrEmpty())
					{
						foreach (PSBattleRole summon in listSummonRole)
						{
							if (summon == role)
							{
								isNewSummon = true;
								break;
							}
						}
					}

					if (isNewSummon)
					{
						role.rolePos = rightFormation[index];
						role.transform.SetLocalPosY(_mapInfo.GetHeight(rightFormation[index]));
					}

					role.SetLookAtRole(leftRole);
					role.RunToAttackPoint(rightFormation[index], isSummon);
				}
			}
			else
			{
				leftFormation = PSBattleFormation.GetWorldLeftFormation(rightAttackPos, _leftDirection, _leftLeaderNo, _leftLeaderNo, leftDies, leftDists, out _leftAttackDists);
				foreach (PSBattleRole role in _listLeftRole)
				{
					if (!role.Valid())
					{
						continue;
					}
					int index = role.fightInfo.seq - 1;
					if (index < 0 || index >= leftFormation.Length)
					{
						continue;
					}

					role.SetLookAtRole(rightRole);
					role.RunToAttackPoint(leftFormation[index], isSummon);
				}

				foreach (PSBattleRole role in _listLeftSummon)
				{
					if (!role.Valid())
					{
						continue;
					}
					int index = role.fightInfo.seq - 1;
					if (index < 0 || index >= leftFormation.Length)
					{
						continue;
					}

					bool isNewSummon = false;
					if (!listSummonRole.IsNullOrEmpty())
					{
						foreach (PSBattleRole summon in listSummonRole)
						{
							if (summon == role)
							{
								isNewSummon = true;
								break;
							}
						}
					}

					if (isNewSummon)
					{
						role.rolePos = leftFormation[index];
						role.transform.SetLocalPosY(_mapInfo.GetHeight(leftFormation[index]));
					}
					
					role.SetLookAtRole(rightRole);
					role.RunToAttackPoint(leftFormation[index], isSummon);
				}
			}
		}
	}

	/// <summary>
	/// Dead flags for the left roles, one per list index, from GetBattlerDies.
	/// </summary>
	private bool[] GetLeftBattlerDies()
	{
		return GetBattlerDies(_listLeftRole);
	}

	private bool[] GetRightBattlerDies()
	{
		return GetBattlerDies(_listRightRole);
	}

	/// <summary>
	/// Each death is appended in order, with true meaning a left death. The whole history is then
	/// rescanned: a left death resets combom and each right death adds one. For example, the
	/// history right, right, left, right, right gives 2 and raises the double kill.
	/// </summary>
	private void KillStatistic(bool isLeft)
	{
		_listDieStatistic.Add(isLeft);
		int count													= _listDieStatistic.Count;
		if (count == 1 && !isLeft && null != _onFirstBlood)
		{
			_onFirstBlood();
		}
		int combom												= 0;	
		for (int i = 0; i < count; i++)
		{
			if (_listDieStatistic[i])
			{
				combom												= 0;
			}
			else
			{
				combom++;
			}
		}
		switch (combom)
		{
			case 2:
				if (null != _onDoubleKill)
				{
					_onDoubleKill();
				}
				break;
			case 3:
				if (null != _onTripleKill)
				{
					_onTripleKill();
				}
				break;
			case 4:
				if (null != _onQuadraKill)
				{
					_onQuadraKill();
				}
				break;
			case 5:
				if (null != _onPentaKill)
				{
					_onPentaKill();
				}
				break;
		}
	}

	/// <summary>
	/// After checking the index and that the role is a PSBattleBattler, this starts the ultra and
	/// pauses the rest for the battler's ultra pause time. ResumeUnAoyi is scheduled after that
	/// delay on the FixedUpdate timer.
	/// </summary>
	private void EnterUltraState(bool isLeft, int battlerNo)
	{
		if (battlerNo < 0)
		{
			return;
		}
		if (isLeft)
		{
			if (battlerNo >= _listLeftRole.Count)
			{
				return;
			}
		}
		else
		{
			if (battlerNo >= _listRightRole.Count)
			{
				return;
			}
		}

		PSBattleBattler battler						= null;
		if (isLeft)
		{
			battler									= _listLeftRole[battlerNo] as PSBattleBattler;
		}
		else
		{
			battler									= _listRightRole[battlerNo] as PSBattleBattler;
		}
		if (null == battler)
		{
			return;
		}
		
		battler.EnterUltra();
		_ultraPauseTime								= battler.GetUltraPauseTime();
		PauseUnAoyi(isLeft, battlerNo);
		// The lambda captures isLeft and battlerNo, so the resume clears the same slot even if
		// other ultras start in between.
		GameInvoke(() => { ResumeUnAoyi(isLeft, battlerNo); }, _ultraPauseTime, PauseObject.UpdateType.FixedUpdate);
	}

	/// <summary>
	/// On the caster's side, roles flagged in the ultra-state array keep running on layer "Aoyi",
	/// and all other roles and summons are paused. Skill.isMyself picks which team joins the Aoyi
	/// layer: the caster's own team when true, the enemy team when false.
	/// </summary>
	private void PauseUnAoyi(bool isLeft, int battlerNo)
	{
		if (battlerNo < 0)
		{
			return;
		}
		PSBattleRole role																= null;
		if (isLeft)
		{
			if (battlerNo >= _listLeftRole.Count)
			{
				return;
			}
			role															= _listLeftRole[battlerNo];
		}
		else
		{
			if (battlerNo >= _listRightRole.Count)
			{
				return;
			}
			role															= _listRightRole[battlerNo];
		}
		if (null == role)
		{
			return;
		}

		// If the skill data is missing, the method returns before any flag is set or any role is
		// paused.
		_curUltraId														= role.GetUltraId();
		Skill skill														= CsharpSingleton<DataLoad>.Instance.GetSkill(_curUltraId);
		if (skill == null)
		{
			//No Skill Or No Data
			return;
		}
		bool isSelf														= skill.isMyself;

		if (isLeft)
		{
			// The flag is set before the loop so the caster itself is resumed and moved to Aoyi,
			// and casters already in an ultra on this side stay active.
			_isLeftUltraStates[battlerNo]								= true;

			for (int i = 0; i < _listLeftRole.Count; i++)
			{
				if (null == _listLeftRole[i])
				{
					continue;
				}
				if (_isLeftUltraStates[i])
				{
					_listLeftRole[i].ResumeUnUltra();
					_listLeftRole[i].SetLayer("Aoyi");
		  		}
				else
				{
					_listLeftRole[i].PauseUnUltra();
					if (isSelf)
					{
						_listLeftRole[i].SetLayer("Aoyi");
					}
				}
			}

			for (int i = 0; i < _listLeftSummon.Count; i++)
			{
				if (null == _listLeftSummon[i])
				{
					continue;
				}
				_listLeftSummon[i].PauseUnUltra();
				if (isSelf)
				{
					_listLeftSummon[i].SetLayer("Aoyi");
				}
			}

			for (int i = 0; i < _listRightRole.Count; i++)
			{
				if (null == _listRightRole[i])
				{
					continue;
				}
				_listRightRole[i].PauseUnUltra();
				if (!isSelf)
				{
					_listRightRole[i].SetLayer("Aoyi");
				}

			}

			for (int i = 0; i < _listRightSummon.Count; i++)
			{
				if (null == _listRightSummon[i])
				{
					continue;
				}
				_listRightSummon[i].PauseUnUltra();
				if (!isSelf)
				{
					_listRightSummon[i].SetLayer("Aoyi");
				}
			}

		}
		else
		{
			_isRightUltraStates[battlerNo]								= true;

			for (int i = 0; i < _listRightRole.Count; i++)
			{
				if (null == _listRightRole[i])
				{
					continue;
				}
				if (_isRightUltraStates[i])
				{
					_listRightRole[i].ResumeUnUltra();
					_listRightRole[i].SetLayer("Aoyi");
				}
				else
				{
					_listRightRole[i].PauseUnUltra();
					if (isSelf)
					{
						_listRightRole[i].SetLayer("Aoyi");
					}
				}
			}

			for (int i = 0; i < _listRightSummon.Count; i++)
			{
				if (null == _listRightSummon[i])
				{
					continue;
				}
				_listRightSummon[i].PauseUnUltra();
				if (isSelf)
				{
					_listRightSummon[i].SetLayer("Aoyi");
				}
			}

			for (int i = 0; i < _listLeftRole.Count; i++)
			{
				if (null == _listLeftRole[i])
				{
					continue;
				}
				_listLeftRole[i].PauseUnUltra();
				if (!isSelf)
				{
					_listLeftRole[i].SetLayer("Aoyi");
				}
			}

			for (int i = 0; i < _listLeftSummon.Count; i++)
			{
				if (null == _listLeftSummon[i])
				{
					continue;
				}
				_listLeftSummon[i].PauseUnUltra();
				if (!isSelf)
				{
					_listLeftSummon[i].SetLayer("Aoyi");
				}
			}

		}

		// The time scale, the UnUltraTime clock and the global layer switch only after every role
		// has been updated, and On_EnterUltra is raised last.
		StartTimeScale();
		UnUltraTime.Pause();

		PSBattleCommon.curLayer										= "Aoyi";

		if (null != On_EnterUltra)
		{
			On_EnterUltra();
		}
	}

	/// <summary>
	/// Clears the caster's flag. If another battler on the same side is still flagged, nothing else
	/// changes. So only the last of them restores the time scale, the UnUltraTime clock and the
	/// "player" layer on all roles and summons, and raises On_ExitUltra.
	/// </summary>
	private void ResumeUnAoyi(bool isLeft, int battlerNo)
	{
		if (battlerNo < 0)
		{
			return;
		}
		if (isLeft)
		{
			if (battlerNo >= _listLeftRole.Count)
			{
				return;
			}
		}
		else
		{
			if (battlerNo >= _listRightRole.Count)
			{
				return;
			}
		}

		bool isNoUse													= false;
		if (isLeft)
		{
			_isLeftUltraStates[battlerNo]								= false;
			for (int i = 0; i < _isLeftUltraStates.Length; i++)
			{
				if (i == battlerNo)
				{
					continue;
				}
				if (_isLeftUltraStates[i])
				{
					isNoUse												= true;
					break;
				}
			}
		}
		else
		{
			_isRightUltraStates[battlerNo]								= false;
			for (int i = 0; i < _isRightUltraStates.Length; i++)
			{
				if (i == battlerNo)
				{
					continue;
				}
				if (_isRightUltraStates[i])
				{
					isNoUse												= true;
					break;
				}
			}
		}
		if (!isNoUse)
		{
			StopTimeScale();
			UnUltraTime.Resume();

			PSBattleCommon.curLayer										= "player";

			for (int i = 0; i < _listLeftRole.Count; i++)
			{
				if (null == _listLeftRole[i])
				{
					continue;
				}
				_listLeftRole[i].ResumeUnUltra();
				_listLeftRole[i].SetLayer("player");
			}

			for (int i = 0; i < _listLeftSummon.Count; i++)
			{
				if (null == _listLeftSummon[i])
				{
					continue;
				}
				_listLeftSummon[i].ResumeUnUltra();
				_listLeftSummon[i].SetLayer("player");
			}

			for (int i = 0; i < _listRightRole.Count; i++)
			{
				if (null == _listRightRole[i])
				{
					continue;
				}
				_listRightRole[i].ResumeUnUltra();
				_listRightRole[i].SetLayer("player");
			}

			for (int i = 0; i < _listRightSummon.Count; i++)
			{
				if (null == _listRightSummon[i])
				{
					continue;
				}
				_listRightSummon[i].ResumeUnUltra();
				_listRightSummon[i].SetLayer("player");
			}

			if (null != On_ExitUltra)
			{
				On_ExitUltra();
			}
		}
	}

	/// <summary>
	/// Only in the Arena ectype: after CalculateCheckPower, it sums checkMaxBasePower over the
	/// non-null left roles and builds an attacker and defender record from PlayerData and
	/// GlobalSet.PvpPlayer. The returned message is stored so that OnNetTimeout can resend it.
	/// </summary>
	private void SendFightEnd(bool isWin)
	{
		if (PSBattleCommon.ectypeType == EctypeType.Arena)
		{
			CalculateCheckPower();
			int _basePower											= 0;
			foreach (PSBattleRole role in _listLeftRole)
			{
				if (null == role)
				{
					continue;
				}
				else
				{
					_basePower									+= role.checkMaxBasePower;
				}
			}
			var item = new clientmsg.PVPFightRecord();
			item.atk_charid = (uint)PlayerData.Instance.RoleID;
			item.rank_type = clientmsg.CharacterOrder.FivePVPOrder;
			item.atk_win = isWin;
			item.atk_charid = (uint)PlayerData.Instance.RoleID;
			item.atk_name = PlayerData.Instance.Name;
			item.atk_head = (uint)PlayerData.Instance.Head;
			item.atk_headframe = (uint)PlayerData.Instance.HeadFrame;
			item.atk_lv = (uint)PlayerData.Instance.Level;
			item.def_charid = (uint)CsharpSingleton<GlobalSet>.Instance.PvpPlayer.RoleID;
			item.def_name = CsharpSingleton<GlobalSet>.Instance.PvpPlayer.Name;
			item.def_lv = (uint)CsharpSingleton<GlobalSet>.Instance.PvpPlayer.Level;
			item.def_head = (uint)CsharpSingleton<GlobalSet>.Instance.PvpPlayer.Head;
			item.def_headframe = (uint)CsharpSingleton<GlobalSet>.Instance.PvpPlayer.HeadFrame;
			msgPVPFightEnd = NetMsg.Instance.SendMsg_ArenaBattleEnd(item, PlayerData.Instance.FightCheck, _basePower);
		}
	}

	//重复发包
	private void OnNetTimeout(bool repeat, string msgName)
	{
		// Resends only when the timeout is for the fight-end response and a message was stored,
		// and shows the loading overlay again with 15 as its argument.
		if (repeat && typeof(clientmsg.msgPVPFightEndRes).FullName == msgName)
		{
			if (null != msgPVPFightEnd)
			{
				NetMsg.Instance.Send(msgPVPFightEnd);
				SceneCommon.Instance.ShowLoading<clientmsg.msgPVPFightEndRes>(15);
			}
		}
	}

	private void OnMsgError(clientmsg.msgErrorResult msg)
	{
		// Any error result opens a message box with a client tip, and closing it, whatever its
		// value, loads the main city.
		SceneCommon.Instance.OpenMessageBox(
		CsharpSingleton<DataLoad>.Instance.GetClientTips("PSArenaControl1"),
		OnMsgBoxError
		);
	}

	private void OnMsgBoxError(bool value, object param)
	{
		SceneCommon.Instance.LoadMainCity();
	}

	#endregion

	#region 通用函数

	protected PSBattleRole GetMinLeftBattler()
	{
		return GetMinRole(_listLeftRole);
	}

	protected PSBattleRole GetMinRightBattler()
	{
		return GetMinRole(_listRightRole);
	}

	/// <summary>
	/// Returns early for an empty list or a null array and skips null slots, so indices stay tied
	/// to list positions. Each role gets its base attack distance copied while the index fits and
	/// enters the battle scene; seq becomes 2 + 2*i, so five roles get 2, 4, 6, 8 and 10. The last
	/// Leader found sets leaderNo.
	/// </summary>
	protected void InitBattler(ref List<PSBattleRole> listRole, ref int leaderNo, ref float[] attackDists)
	{
		if (listRole.IsNullOrEmpty())
		{
			return;
		}
		if (attackDists == null)
		{
			return;
		}
		for (int i = 0; i < listRole.Count; i++)
		{
			if (null == listRole[i])
			{
				continue;
			}

			if (i < attackDists.Length)
			{
				attackDists[i]								= listRole[i].baseAttackDist;
			}
			if (listRole[i].fightInfo.roleType == RoleType.Leader)
			{
				leaderNo									= i;
			}
			listRole[i].EnterBattleScene();
			listRole[i].fightInfo.seq					= 2 + 2 * i;
		}
	}

	//更新阵中心
	protected void UpdateCenterPoint(ref Transform centerPoint, List<PSBattleRole> listRole)
	{
		// Moves the center transform to PSFunction.GetMinPos of the valid roles' positions; the
		// transform is left unchanged when no role is valid.
		if (null == centerPoint)
		{
			return;
		}
		if (listRole.IsNullOrEmpty())
		{
			return;
		}

		List<Vector3> listPoss							= new List<Vector3>();
		foreach (PSBattleRole role in listRole)
		{
			if (!role.Valid())
			{
				continue;
			}

			listPoss.Add(role.rolePos);
		}
		if (!listPoss.IsNullOrEmpty())
		{
			Vector3 tarPos								= PSFunction.GetMinPos(listPoss.ToArray());
			centerPoint.position						= tarPos;
		}
	}

	/// <summary>
	/// Returns the first valid role in list order, or null; callers use it as the front role for
	/// facing and formation anchors.
	/// </summary>
	protected PSBattleRole GetMinRole(List<PSBattleRole> listRole)
	{
		if (listRole.IsNullOrEmpty())
		{
			return null;
		}
		foreach (PSBattleRole role in listRole)
		{
			if (role.Valid())
			{
				return role;
			}
		}
		return null;
	}

	/// <summary>
	/// True for a null or empty list, and otherwise true only when no role is valid.
	/// </summary>
	protected bool IsBattlerAllDie(List<PSBattleRole> listRole)
	{
		if (listRole.IsNullOrEmpty())
		{
			return true;
		}
		bool res										= true;
		foreach (PSBattleRole role in listRole)
		{
			if (role.Valid())
			{
				res										= false;
			}
		}
		return res;
	}

	protected bool[] GetBattlerDies(List<PSBattleRole> listRole)
	{

		// Holds five entries, one per list index, defaulting to dead. For example, three roles
		// with only the middle one invalid give false, true, false, true, true.
		bool[] res																= new bool[] { true, true, true, true, true };
		if (listRole.IsNullOrEmpty())
		{
			return res;
		}
		for (int i = 0; i < listRole.Count; i++)
		{
			res[i]																= !listRole[i].Valid();
		}
		return res;
	}

	#endregion

	#region 计时相关

	/// <summary>
	/// Guards StartTiming and StopTiming against repeated calls.
	/// </summary>
	private bool _isStartTiming;
	private float _startTimePoint;
	/// <summary>
	/// Remaining seconds, clamped at zero by RefreshTiming.
	/// </summary>
	private float _showTime;

	/// <summary>
	/// Records the start time, then calls RefreshTiming every 0.5 seconds after a 0.5 second delay
	/// on the All update type.
	/// </summary>
	private void StartTiming()
	{
		if (_isStartTiming)
		{
			return;
		}
		_isStartTiming											= true;
		_startTimePoint											= GameTime.time;
		GameInvokeRepeating(RefreshTiming, .5f, .5f, PauseObject.UpdateType.All);
	}

	private void StopTiming()
	{
		if (!_isStartTiming)
		{
			return;
		}
		_isStartTiming											= false;
		CancelGameInvoke(RefreshTiming);
	}

	private void RefreshTiming()
	{
		// Remaining time is 90 minus the elapsed time, and the display rounds up, so 12.3 seconds
		// left shows 13. At zero, the match stops timing, sets everyone to wait and calls
		// Over(false) one second later; Over returns early if a death already ended the match in
		// that second.
		_showTime												= TIME_LIMIT - (GameTime.time - _startTimePoint);
		if (_showTime <= 0)
		{
			_showTime											= 0;
			StopTiming();
			Wait();
			GameInvoke(() => { Over(false); }, 1f, PauseObject.UpdateType.All);
		}

		if (null != On_ShowTime)
		{
			On_ShowTime(Mathf.CeilToInt(_showTime));
		}
	}

	#endregion
}
