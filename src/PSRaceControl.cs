/*
 * Drives a race through four stages, PreRun, Run, PreEnd and End, with a state machine updated
 * each frame unless paused. On Start it enters PreRun and schedules Run after a delay of 2.
 * Entering Run starts every pet from the shared list, the first pet to reach its End state moves
 * the race to PreEnd, and once all non-null pets have ended the race enters End. Each stage entry
 * raises an event, and pet commentary is relayed through On_Commentary.
 */
using UnityEngine;
using System.Collections.Generic;

public class PSRaceControl : PauseObject
{
	#region 私有成员

	// 状态
	public enum State
	{
		PreRun,
		Run,
		PreEnd,
		End,
	}

	// 赛宠
	private List<PSRacePet> _listRacePet;

	// 状态
	private State _state = State.PreRun;
	public State state { get { return _state; } }

	// 状态机
	FSM<State> _fsm = null;
	FSM<State>.FSMState _fsmPreRun = null;
	FSM<State>.FSMState _fsmRun = null;
	FSM<State>.FSMState _fsmPreEnd = null;
	FSM<State>.FSMState _fsmEnd = null;
	#endregion

	#region 委托定义

	// 回调函数所使用的委托类型
	public delegate void VoidHandler();
	public delegate void CommentaryHandler(string content, string petName);

	// 回调事件
	public event VoidHandler On_PreRun;
	public event VoidHandler On_Run;
	public event VoidHandler On_PreEnd;
	public event VoidHandler On_End;
	public event CommentaryHandler On_Commentary;

	#endregion

	#region 引擎函数

	private void Awake()
	{
		// Takes the list object itself from PSRaceCommon, so pets added to it later are also seen
		// here.
		_listRacePet = PSRaceCommon.Instance.listRacePet;

		// 注册消息
		MessageDispatcher.ClientInit += OnMsgClientInit;
		
		// Built in Awake so the state machine exists before Start calls ChangeState.
		InitFSM();
	}

	void Start()
	{
		for (int i = 0; i < _listRacePet.Count; ++i)
		{
			PSRacePet temp = _listRacePet[i];
			if (null == temp)
				continue;
			
			temp.On_Commentary += OnCommentary;
		}
		
		ChangeState(State.PreRun);
		// The switch to Run is scheduled through GameInvoke with a delay of 2 instead of happening
		// here.
		GameInvoke(()=>
		{
			ChangeState(State.Run);
		}, 2, PauseObject.UpdateType.All);
	}

	private void OnDestroy()
	{
		for (int i = 0; i < _listRacePet.Count; ++i)
		{
			PSRacePet temp = _listRacePet[i];
			if (null == temp)
				continue;
			
			temp.On_Commentary -= OnCommentary;
		}

		// 解除注册消息
		MessageDispatcher.ClientInit -= OnMsgClientInit;

		DestroyFSM();
	}

	protected override void Update()
	{
		base.Update();

		// _isPaused comes from PauseObject; base.Update still runs, but while paused no state
		// update happens, so no stage can advance.
		if (_isPaused)
			return;
		
		UpdateFSM();
	}

	#endregion

	#region 消息回调

	private void OnCommentary(string content, string petName)
	{
		if (null != On_Commentary)
		{
			On_Commentary(content, petName);
		}
	}

	// 客户端初始化消息
	private void OnMsgClientInit(clientmsg.ClientInit msg)
	{
		// 隐藏指引小人
		CsharpSingleton<GuideAgent>.Instance.Hide();

		// A missing or empty character list sends the player to the login scene; otherwise the
		// main city loads.
		if (msg.allinfo.charallproinfo == null || msg.allinfo.charallproinfo.all_pro_info.Count == 0)
		{
			SceneCommon.Instance.LoadScene("LoginScene");
		}
		else
		{
			// 加载主场景
			SceneCommon.Instance.LoadMainCity();
		}
	}

	#endregion

	#region 状态机函数

	// 切换状态
	void ChangeState(State newState)
	{
		// _state is written before the FSM change, so handlers run during the change already see
		// the new state.
		_state = newState;
		_fsm.ChangeState(newState);
	}

	// 初始化状态机
	void InitFSM()
	{
		_fsm = new FSM<State>();
		
		_fsmPreRun = new FSM<State>.FSMState(
			EnterPreRun,
			UpdatePreRun,
			ExitPreRun
			);
		
		_fsmRun = new FSM<State>.FSMState(
			EnterRun,
			UpdateRun,
			ExitRun
			);
		
		_fsmPreEnd = new FSM<State>.FSMState(
			EnterPreEnd,
			UpdatePreEnd,
			ExitPreEnd
			);
		
		_fsmEnd = new FSM<State>.FSMState(
			EnterEnd,
			UpdateEnd,
			ExitEnd
			);
		
		_fsm.RegisterState(State.PreRun, _fsmPreRun);
		_fsm.RegisterState(State.Run, _fsmRun);
		_fsm.RegisterState(State.PreEnd, _fsmPreEnd);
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
		_fsm.UnregisterState(State.PreRun);
		_fsm.UnregisterState(State.Run);
		_fsm.UnregisterState(State.PreEnd);
		_fsm.UnregisterState(State.End);
		
		_fsmPreRun = null;
		_fsmRun = null;
		_fsmPreEnd = null;
		_fsmEnd = null;
		
		_fsm = null;
	}

	// 进入开跑前状态
	void EnterPreRun()
	{
		if (null != On_PreRun)
		{
			On_PreRun();
		}
	}

	// 更新开跑前状态
	void UpdatePreRun()
	{
	}

	// 退出开跑前状态
	void ExitPreRun()
	{
	}

	// 进入跑步中状态
	void EnterRun()
	{		
		CsharpSingleton<PSSoundManager>.Instance.PlaySound(transform, "cwsp-kaishi");

		for (int i = 0; i < _listRacePet.Count; ++i)
		{
			_listRacePet[i].StartRace();
		}

		if (null != On_Run)
		{
			On_Run();
		}
	}

	// 更新跑步中状态
	void UpdateRun()
	{
		for (int i = 0; i < _listRacePet.Count; ++i)
		{
			PSRacePet temp = _listRacePet[i];
			if (null == temp)
				continue;
			
			// The first pet found in End moves the race on; break stops the scan so the change
			// happens once per frame.
			if (temp.state == PSRacePet.State.End)
			{
				ChangeState(State.PreEnd);
				break;
			}
		}
	}
	
	// 退出跑步中状态
	void ExitRun()
	{
	}

	// 进入结束前状态
	void EnterPreEnd()
	{
		CsharpSingleton<PSSoundManager>.Instance.PlaySound(transform, "cwsp-jieshu-1");

		if (null != On_PreEnd)
		{
			On_PreEnd();
		}
	}

	// 更新结束前状态
	void UpdatePreEnd()
	{
		// Starts true, so an empty list or one holding only nulls also ends the race on the next
		// update.
		bool ret = true;

		for (int i = 0; i < _listRacePet.Count; ++i)
		{
			PSRacePet temp = _listRacePet[i];
			if (null == temp)
				continue;
			
			if (temp.state != PSRacePet.State.End)
			{
				ret = false;
				break;
			}
		}
		if(ret)
		{
			ChangeState(State.End);
		}
	}

	// 退出结束前状态
	void ExitPreEnd()
	{
	}

	// 进入结束状态
	void EnterEnd()
	{
		CsharpSingleton<PSSoundManager>.Instance.PlaySound(transform, "cwsp-jieshu-2");

		if (null != On_End)
		{
			On_End();
		}
	}

	// 更新结束状态
	void UpdateEnd()
	{
	}

	// 退出结束状态
	void ExitEnd()
	{
	}

	#endregion
}
