/*
 * Moves one pet along a scripted race. StartRace reads segment times from the race event data and
 * schedules, for each of ten segments, the segment setup, a mid-segment event and commentary, and
 * finally the End state. While in Run, each frame steers speed so the pet reaches the segment's
 * target distance at the segment's end time, scaled by a ratio that events change for a while.
 * Events can throw the pet into a parabolic flight, hold it in Idle, or play effects, which are
 * tracked by name so they can be stopped.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 赛宠
/// </summary>

public class PSRacePet : PauseObject
{
	#region Const

	private const string FLEW_EFFECT = "YYalugao_luanshichuanci";
	private const string LIGHTNING_EFFECT = "tx_fengbaozhaohuan";
	private const string SUB_SPEED_EFFECT = "tx_jiansu_buff";
	private const string ADD_SPEED_EFFECT = "tx_jiasu_buff";
	private const string LOVE_EFFECT = "tx_meinvaixin";
	private const string RUN_EFFECT = "monster_jiaodimaoyan";

	/// <summary>
	/// Split into ten equal segments of 7.6 each; DotDeal hardcodes that 7.6 as its per-segment
	/// distance.
	/// </summary>
	private const float RACE_DISTANCE = 76;									// 跑步距离
	private const float FLEW_INIT_SPEED = 10f;                              // 飞行初始速度
	/// <summary>
	/// With FLEW_INIT_SPEED the height is 10t - 18t², which peaks near 1.39 at t ≈ 0.28 and returns
	/// to zero at t ≈ 0.56.
	/// </summary>
	private const float GRAVITY_ACCELERATION = -36f;                        // 飞行重力加速度
	private const float ANIM_RUN_STANDARD_SPEED = 4f;                       // 跑步动作标准速度
	/// <summary>
	/// Together with the minimum these bound each frame's speed to 0.3–1.8 times the segment
	/// average, except in the last two segments.
	/// </summary>
	private const float MAX_DOT_SPEED_RATIO = 1.8f;							// 一段最大速度倍率
	private const float MIN_DOT_SPEED_RATIO = 0.3f;							// 一段最小速度倍率

	#endregion

	#region 私有成员

	// 组件
	private Transform _mTrans = null;
	private PSRoleAnim _roleAnim = null;

	// 角色信息
	private int _index;
	private int _rank;
	private string _petName;
	public int index { get { return _index; } }
	public int rank { get { return _rank; } }
	public string petName { get { return _petName; } }

	// 竞赛事件
	private RaceEvent _raceEvent = null;
	
	// 速度
	private float _speedRatio = 1f;											// 速度倍率
	private float _dotAverageSpeed = 0f;                                    // 段平均速度
	private float _dotMinSpeed = 0f;                                        // 段最小速度
	private float _dotMaxSpeed = 0f;                                        // 段最大速度

	// 距离
	private float _curRaceDistance = 0f;									// 当前竞赛距离
	private float _dotTargetDistance = 0f;									// 段目标距离

	// 时间
	private float _curRaceTime = 0f;										// 当前竞赛时间
	private float _dotTargetTime = 0f;                                      // 段目标时间

	// 时间点
	private float _startRaceTimePoint = 0f;                                 // 开始竞赛时间点
	private float _startFlewTimePoint = 0f;                                 // 开始飞行时间点

	#endregion

	#region 状态

	// 状态
	public enum State
	{
		Idle,
		Run,
		Flew,
		End,
	}

	// 状态
	private State _state = State.Idle;
	public State state { get { return _state; } }

	// 状态机
	FSM<State> _fsm = null;
	FSM<State>.FSMState _fsmIdle = null;
	FSM<State>.FSMState _fsmRun = null;
	FSM<State>.FSMState _fsmFlew = null;
	FSM<State>.FSMState _fsmEnd = null;

	#endregion

	#region 委托定义

	// 回调函数所使用的委托类型
	public delegate void CommentaryHandler (string content, string petName);
	public delegate void ShowRankHandler(PSRacePet racePet, int rank);

	// 回调事件
	public event CommentaryHandler On_Commentary;
	public event ShowRankHandler On_ShowRank;
	
	#endregion

	#region Effect

	private Dictionary<string, List<PSEffect>> _dicEffect = new Dictionary<string, List<PSEffect>>();

	#endregion

	#region public function

	// 初始化
	public void Init(int index, int rank, int eventId, string petName)
	{
		_index = index;
		_rank = rank;
		_petName = petName;
		_raceEvent = DataLoad.Instance.GetRaceEvent(eventId);
	}

	// 开始跑步
	public void StartRace()
	{
		_startRaceTimePoint = GameTime.time;
		ChangeState(State.Run);
		
		for (int i = 0; i < 10; ++i)
		{
			// Copies of the loop variable, so each scheduled lambda keeps its own segment index
			// and times.
			int dot = i;
			float beganTime = 0;
			if (0 < i)
			{
				// Segment i runs from dotTimes[i-1] (0 for the first) to dotTimes[i], so dotTimes
				// needs ten entries measured from the race start.
				beganTime = _raceEvent.dotTimes[i-1];
			}
			float endedTime = _raceEvent.dotTimes[i];
			
			GameInvoke(()=>
			{
				DotDeal(dot, beganTime, endedTime);
			}, beganTime, PauseObject.UpdateType.All);
			
			// Segments 0 to 8 get an event and commentary at their midpoint, e.g. a segment from 3
			// to 5 fires both at 4; the tenth instead schedules End at its end time.
			if (i < 9)
			{
				int raceEventTypeId = _raceEvent.dots[i];
				GameInvoke(()=>
				{
					DotEvent(raceEventTypeId);
				}, (endedTime + beganTime) / 2, PauseObject.UpdateType.All);
				
				GameInvoke(()=>
				{
					DotCommentary(dot);
				}, (endedTime + beganTime) / 2, PauseObject.UpdateType.All);
			}
			else
			{
				GameInvoke(()=>
				{
					ChangeState(State.End);
				}, endedTime, PauseObject.UpdateType.All);
			}
		}
	}

	#endregion
	
	#region 引擎函数
	
	void Awake()
	{
		_mTrans = transform;
		_roleAnim = GetComponent<PSRoleAnim>();

		InitFSM();
	}

	// Use this for initialization
	void Start()
	{
		AddShadowQuad(gameObject);
	}

	void OnDestroy()
	{
		DestroyFSM();
	}
	
	protected override void Update()
	{
		base.Update();

		if (_isPaused)
			return;
		
		UpdateFSM();
	}
	
	#endregion
	
	#region 计时器

	/// <summary>
	/// 段处理
	/// </summary>
	void DotDeal(int dot, float beganTime, float endedTime)
	{
		float span = endedTime - beganTime;
        // Example: dot 2 spanning 4 to 6 gives target distance 22.8, average 3.8, and bounds 1.14
        // to 6.84.
        _dotTargetTime = endedTime;
		_dotTargetDistance = (dot + 1) * RACE_DISTANCE / 10;
        _dotAverageSpeed = 7.6f / span;
        // Segments 8 and 9 drop the bounds, so near the finish the speed can follow the remaining
        // distance over the remaining time freely.
        if (dot < 8)
        {
            _dotMinSpeed = MIN_DOT_SPEED_RATIO * _dotAverageSpeed;
            _dotMaxSpeed = MAX_DOT_SPEED_RATIO * _dotAverageSpeed;
        }
        else
        {
            _dotMinSpeed = 0;
			_dotMaxSpeed = float.MaxValue;
        }
	}
	
	/// <summary>
	/// 段解说
	/// </summary>
	void DotCommentary(int dot)
	{
		string content = _raceEvent.dotDess[dot];
		// Commentary is raised only for a valid text and when someone is subscribed.
		if (StringHelper.Valid(content) && On_Commentary != null)
		{
			On_Commentary(content, _petName);
		}
	}

    void DotEvent(int raceEventTypeId)
    {
        // Values outside the listed cases match no branch and do nothing.
        RaceEventType raceEventType = (RaceEventType)raceEventTypeId;

        switch (raceEventType)
        {
            case RaceEventType.None:
                DotEventNone();
                break;
            case RaceEventType.Flew:
                DotEventFlew();
                break;
            case RaceEventType.SubSpeed:
                DotEventSubSpeed();
                break;
            case RaceEventType.AddSpeed:
                DotEventAddSpeed();
                break;
            case RaceEventType.Rush:
                DotEventRush();
                break;
            case RaceEventType.Cute:
                DotEventCute();
                break;
            case RaceEventType.AvoidFlew:
                DotEventAvoidFlew();
                break;
            case RaceEventType.Lightning:
                DotEventLightning();
                break;
            case RaceEventType.Eat:
                DotEventEat();
                break;
        }
    }

    void DotEventNone()
    {
    }

    void DotEventFlew()
    {
		PlayEffect(FLEW_EFFECT, false, 4);
		// UpdateFlew returns the pet to Run after landing.
		ChangeState(State.Flew);
    }

    void DotEventSubSpeed()
	{
		PlayEffect(SUB_SPEED_EFFECT, true, 2);
		// The reset sets the ratio back to 1, not to the ratio in effect before, so when events
		// overlap, whichever reset fires first ends both.
		ChangeSpeedRatio(0.5f);
		GameInvoke(()=>
		{
			ChangeSpeedRatio(1f);
		}, 2, PauseObject.UpdateType.All);
    }

    void DotEventAddSpeed()
	{
		PlayEffect(ADD_SPEED_EFFECT, true, 2);
		ChangeSpeedRatio(1.5f);
		GameInvoke(()=>
		{
			ChangeSpeedRatio(1f);
		}, 2, PauseObject.UpdateType.All);
    }

    void DotEventRush()
	{
		PlayEffect(ADD_SPEED_EFFECT, true, 1);
		ChangeSpeedRatio(2f);
		GameInvoke(()=>
		{
			ChangeSpeedRatio(1f);
		}, 1, PauseObject.UpdateType.All);
    }

    void DotEventCute()
	{
		PlayEffect(LOVE_EFFECT, false, 4);
		// Idle stops forward movement for 0.8 before running again; if End is reached first, the
		// later Run is ignored by ChangeState.
		ChangeState(State.Idle);
		GameInvoke(()=>
		{
			ChangeState(State.Run);
		}, 0.8f, PauseObject.UpdateType.All);
    }

    void DotEventAvoidFlew()
	{
		PlayEffect(FLEW_EFFECT, false, 4);
    }

    void DotEventLightning()
	{
		PlayEffect(LIGHTNING_EFFECT, false, 4);
		ChangeSpeedRatio(0.1f);
		GameInvoke(()=>
		{
			ChangeSpeedRatio(1f);
		}, 1, PauseObject.UpdateType.All);
    }

    void DotEventEat()
	{
		ChangeState(State.Idle);
		GameInvoke(()=>
		{
			ChangeState(State.Run);
		}, 1.2f, PauseObject.UpdateType.All);
    }

	#endregion

	#region 状态机函数
	
	// 切换状态
	void ChangeState(State newState)
	{
		// End is final: scheduled switches still pending, such as the Run after Cute or Eat,
		// cannot leave it.
		if (_state == State.End)
			return;
		
		_state = newState;
		_fsm.ChangeState(newState);
	}
	
	// 初始化状态机
	void InitFSM()
	{
		_fsm = new FSM<State>();
		
		_fsmIdle = new FSM<State>.FSMState(
			EnterIdle,
			UpdateIdle,
			ExitIdle
			);
		
		_fsmRun = new FSM<State>.FSMState(
			EnterRun,
			UpdateRun,
			ExitRun
			);
		
		_fsmFlew = new FSM<State>.FSMState(
			EnterFlew,
			UpdateFlew,
			ExitFlew
			);
		
		_fsmEnd = new FSM<State>.FSMState(
			EnterEnd,
			UpdateEnd,
			ExitEnd
			);
		
		_fsm.RegisterState(State.Idle, _fsmIdle);
		_fsm.RegisterState(State.Run, _fsmRun);
		_fsm.RegisterState(State.Flew,_fsmFlew);
		_fsm.RegisterState(State.End, _fsmEnd);
	}

	// 更新状态
	void UpdateFSM()
	{
		_fsm.Update();
	}
	
	// 销毁状态机
	void DestroyFSM()
	{
		_fsm.UnregisterState(State.Idle);
		_fsm.UnregisterState(State.Run);
		_fsm.UnregisterState(State.Flew);
		_fsm.UnregisterState(State.End);
		
		_fsmIdle = null;
		_fsmRun = null;
		_fsmFlew = null;
		_fsmEnd = null;
		
		_fsm = null;
	}	

	// 进入休闲状态
	void EnterIdle()
	{
		_roleAnim.SetSpeed(1f);
		_roleAnim.Play("Idle");
	}
	
	// 更新休闲
	void UpdateIdle()
	{
	}
	
	// 退出休闲
	void ExitIdle()
	{
	}
	
	// 进入跑步状态
	void EnterRun()
	{
		_roleAnim.SetSpeed(1f);
		_roleAnim.Play("Run");

		// Played with an unbounded duration; ExitRun stops every tracked instance, and each
		// re-entry into Run plays a new one.
		PlayEffect(RUN_EFFECT, true, float.MaxValue);
	}
	
	// 更新跑步
	void UpdateRun()
	{
		// Each frame sets speed to remaining distance over remaining time, e.g. 5.2 left with 1 to
		// go gives 5.2. It then clamps that to the segment bounds and applies the ratio, so delays
		// are caught up later.
		_curRaceTime = GameTime.time - _startRaceTimePoint;
		float span = _dotTargetTime - _curRaceTime;
		float disPerFrame = _dotTargetDistance - _curRaceDistance;
		float speed = Mathf.Clamp(disPerFrame / span, _dotMinSpeed, _dotMaxSpeed) * _speedRatio;
		float disPerTime = speed * GameTime.deltaTime;
		// The race runs along negative x; _curRaceDistance tracks progress separately from the
		// position.
		_mTrans.position += disPerTime * Vector3.left;
		_curRaceDistance += disPerTime;
		
		// Animation plays at normal rate at speed 4, twice as fast at 8.
		float animSpeed = speed / ANIM_RUN_STANDARD_SPEED;
		_roleAnim.SetSpeed(animSpeed);
	}
	
	// 退出跑步
	void ExitRun()
	{
		StopEffect(RUN_EFFECT);
	}
	
	// 进入飞行状态
	void EnterFlew()
	{
		// Flight time is measured on GameTime, so a game pause does not advance the arc.
		_startFlewTimePoint = GameTime.time;

		_roleAnim.SetSpeed(1f);
		_roleAnim.Play("Idle");
	}
	
	// 更新飞行
	void UpdateFlew()
	{
		float flewTime = GameTime.time - _startFlewTimePoint;
		float y = GRAVITY_ACCELERATION / 2 * flewTime * flewTime + FLEW_INIT_SPEED * flewTime;

		// The 0.1 guard skips the start, where y is already 0, so landing is detected only on the
		// way down; y is then held at ground level.
		if (flewTime > 0.1f && y < 0)
		{
			y = 0;
			ChangeState(State.Run);
		}

		// Sets an absolute world height, so the flight arc is measured from y = 0.
		_mTrans.SetWorldPosY(y);
	}
	
	// 退出飞行
	void ExitFlew()
	{
	}
	
	// 进入结束状态
	void EnterEnd()
	{
		_roleAnim.SetSpeed(1f);
		_roleAnim.Play("Idle");

		if (null != On_ShowRank)
		{
			// Reports the rank given at Init, not the order of finishing.
			On_ShowRank(this, _rank);
		}
	}
	
	// 更新结束
	void UpdateEnd()
	{
	}
	
	// 退出结束
	void ExitEnd()
	{
	}	

	#endregion

	#region 特效

	// 播放特效
	private void PlayEffect(string name, bool isFollow, float duration)
	{
		PSEffect effect = PSEffectManager.Instance.GetEffect(name);
		if (null == effect)
			return;

		// Every instance played under a name is kept in that name's list, so StopEffect can stop
		// them all.
		if (_dicEffect.ContainsKey(name))
		{
			if (null == _dicEffect[name])
			{
				_dicEffect[name] = new List<PSEffect>();
			}
		}
		else
		{
			_dicEffect[name] = new List<PSEffect>();
		}		
		_dicEffect[name].Add(effect);

		effect.Play(null, isFollow ? _mTrans : null, duration, 0, _mTrans);
	}

	// 停止特效
	private void StopEffect(string name)
	{
		List<PSEffect> listEffect = null;
		_dicEffect.TryGetValue(name, out listEffect);
		// A missing name leaves listEffect null, which this check also covers.
		if (listEffect.IsNullOrEmpty<PSEffect>())
			return;
		
		for (int i = 0; i < listEffect.Count; ++i)
		{
			PSEffect effect = listEffect[i];
			if (null == effect)
				continue;
			
			effect.ForceStop();
		}
		// Cleared so stopped instances are not stopped again next time.
		listEffect.Clear();
	}

	// 添加阴影
	void AddShadowQuad(GameObject objModel)
	{
		PSEffect effect = PSEffectManager.Instance.GetEffect("ShadowQuad");
		if (null == effect)
			return;
		
		// The shadow is scaled to the model's y scale and plays with infinite duration, attached
		// to the model.
		float scaleValue = objModel.transform.localScale.y;
		Transform effectTrans = effect.gameObject.transform;
		effectTrans.SetLocalScale(scaleValue);
		effect.Play(objModel.transform, objModel.transform, float.PositiveInfinity, 0, objModel.transform);
	}

	// 改变速度比例
	private void ChangeSpeedRatio(float ratio)
	{
		_speedRatio = ratio;
	}
	#endregion
}
