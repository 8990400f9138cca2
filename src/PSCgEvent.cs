/*
 * Plays one cutscene step. Excute shows the roles for each role entry, starts their animation
 * chains and schedules their timed methods. It then shows the camera, sets its clip speed and
 * schedules its look-at and forward calls. When a self way line is set, it also arms a way-line
 * flight that Update drives frame by frame. Role entries find their scene objects through the
 * shared cgInfo's GetCgRoleList on every call. The first role entry's duration is the time base
 * for every delay and for the camera clip, and End hides what Excute showed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CG事件控制,一个CG事件包含若干角色事件和一个摄像机运镜
/// </summary>
public class PSCgEvent : MonoBehaviour
{

	#region 类型

	/// <summary>
	/// Inspector-set camera setup; Excute shows the camera if a clip name, a non-empty method list
	/// or a self way line is set.
	/// </summary>
	[Serializable]
	/// <summary>
	/// 摄像机事件信息
	/// </summary>
	public class CgCameraEventInfo
	{

		[SerializeField]
		PSCgCamera	_cgCamera = null;
		public	PSCgCamera		cgCamera { get { return _cgCamera; } }

		[SerializeField]
		string	_animName = string.Empty;
		public string	animName { get { return _animName; } }

		[SerializeField]
		CgCameraMethodInfo[]	_methodInfos = null;
		public CgCameraMethodInfo[]	methodInfos
		{
			get { return _methodInfos; }
		}

		/// <summary>
		/// Path the camera position follows over elapsed seconds; when set, Update overwrites the
		/// camera position every frame until the path's duration passes.
		/// </summary>
		[SerializeField]
		BezierWayLine	_selfWayLine = null;
		public BezierWayLine	selfWayLine
		{
			get { return _selfWayLine; }
		}

		/// <summary>
		/// Sampled at the same elapsed time as the self line to give the point the camera faces; it
		/// is read whenever the self line is set.
		/// </summary>
		[SerializeField]
		BezierWayLine _targetWayLine = null;
		public BezierWayLine	targetWayLine
		{
			get { return _targetWayLine; }
		}

	}

	[Serializable]
	/// <summary>
	/// 角色事件信息
	/// </summary>
	public class CgRoleEventInfo
	{
		[SerializeField]
		CgRoleType	_cgRoleType = default(CgRoleType);
		public	CgRoleType		cgRoleType { get { return _cgRoleType; } }

		/// <summary>
		/// Seconds this role step lasts, exposed as eventTime; each method's timeRatio scales it,
		/// and the first entry's value times the whole event.
		/// </summary>
		[SerializeField]
		float	_duration = 0;
		public	float		eventTime { get { return _duration; } }

		/// <summary>
		/// Played in order on every matched role: the first replaces the current clip and the rest
		/// queue behind it.
		/// </summary>
		[SerializeField]
		AnimationType[] _animTypes = null;

		[SerializeField]
		CgRoleMethodInfo[]	_methodInfos = null;

		/// <summary>
		/// Each role method resolves its targets anew from the shared role lookup; entries are null
		/// when an id has no registered role, hence the skip.
		/// </summary>
		public void	ShowRole()
		{
			List<PSCgRole> list = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(_cgRoleType);
			foreach (PSCgRole role in list)
			{
				if (null == role)
				{
					continue;
				}
				role.Show();
			}
		}

		public void	HideRole()
		{
			List<PSCgRole> list = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(_cgRoleType);
			foreach (PSCgRole role in list)
			{
				if (null == role)
				{
					continue;
				}
				role.Hide();
			}
		}

		public void	PlayAnims()
		{
			if (ArrayHelper.IsNullOrEmpty(_animTypes))
			{
				return;
			}

			List<PSCgRole> list = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(_cgRoleType);
			foreach (PSCgRole role in list)
			{
				if (null == role)
				{
					continue;
				}
				PSRoleAnim	anim = role.roleAnim;
				if (null == anim)
				{
					continue;
				}

				// With three types A, B and C, A starts at once, then B and then C follow as each
				// ends; this repeats for every role in the list.
				for (int i = 0; i < _animTypes.Length; i++)
				{
					string name = AnimationName.GetAnimationName(_animTypes[i]);
					if (0 == i)
					{
						anim.Play(name);
						continue;
					}
					anim.PlayQueued(name);
				}
			}
		}

		public void	ExcuteMethod()
		{
			List<PSCgRole> list = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(_cgRoleType);
			foreach (PSCgRole role in list)
			{
				if (null == role)
				{
					continue;
				}
				// Each method fires eventTime * timeRatio seconds later, so a 4-second step with
				// ratio 0.25 calls it after 1 second; the same schedule is set on every non-null
				// role.
				foreach (CgRoleMethodInfo info in _methodInfos)
				{
					role.Invoke(info.methodName, eventTime * info.timeRatio);
				}
			}
		}

	}

	[Serializable]
	public class CgRoleMethodInfo
	{

		/// <summary>
		/// Fraction of the owning step's duration before the call fires: 0 fires at once and 1
		/// fires at the end.
		/// </summary>
		[SerializeField, Range(0, 1)]
		float	_timeRatio = 0;
		public	float	timeRatio { get { return _timeRatio; } }

		[SerializeField]
		PSCgRole.MethodType	_methodtype = default(PSCgRole.MethodType);


		/// <summary>
		/// Converts the enum to a method name on each read so it can be passed to Invoke.
		/// </summary>
		public string	methodName { get { return PSCgRole.GetMethodName(_methodtype); } }
	}

	[Serializable]
    public class CgCameraMethodInfo
    {

		/// <summary>
		/// Fraction of the main event time (the first role entry's duration) at which Excute
		/// schedules this camera call.
		/// </summary>
		[SerializeField, Range(0, 1)]
		float	_timeRatio = 0;
		public	float	timeRatio { get { return _timeRatio; } }

		[SerializeField]
        PSCgCamera.MethodType	_methodtype = default(PSCgCamera.MethodType);
		public	PSCgCamera.MethodType	methodType { get { return _methodtype; } }

		/// <summary>
		/// Both offsets go to LookAtRole together with the target transform, and only for the
		/// LookAt method types; other types ignore them.
		/// </summary>
		[SerializeField]
		Vector3	_targetOffset = Vector3.zero;
		public	Vector3	targetOffset { get { return _targetOffset; } }

		[SerializeField]
		Vector3 _cameraOffset = Vector3.zero;
		public Vector3	cameraOffset { get { return _cameraOffset; } }

		/// <summary>
		/// Read only by StartForward.
		/// </summary>
		[SerializeField]
		float	_speed = 0;
		public	float	speed { get { return _speed; } }

    }

    /// <summary>
    /// Keys for GetCgRoleList: the Npc, Leader and Boss types map to one fixed id each, Retinues to
    /// five ids, each Monsters group to ten ids, and None to an empty list.
    /// </summary>
    public enum CgRoleType
    {
        Npc1,
        Npc2,
        Npc3,
        Leader,
        Retinues,
        BossGroup1,
        BossGroup2,
        BossGroup3,
		MonstersGroup1,
		MonstersGroup2,
		MonstersGroup3,
        None
    }

	#endregion


    /// <summary>
    /// Compared against the event ids PSCgInfo collects in Awake; only events whose number matches
    /// are registered.
    /// </summary>
    [SerializeField]
    int _eventNo = 0;
	public	int	eventNo	{ get { return _eventNo; } }

    [SerializeField]
    CgRoleEventInfo[] _roleEventInfos = null;

    [SerializeField]
    CgCameraEventInfo _cameraEventInfo = null;

	/// <summary>
	/// Way-line flight length in seconds, taken from selfWayLine; it is separate from the role step
	/// duration.
	/// </summary>
	private float	_duration = 0;

	private float	_expendTime = 0;	// 花费时间

	/// <summary>
	/// Time.time at which Excute armed the way line; elapsed time is measured from it.
	/// </summary>
	private float	_startTimePoint = 0;

	/// <summary>
	/// Set by Excute and cleared by UpdateWayLine once the flight ends; it gates the per-frame
	/// work.
	/// </summary>
	private bool	_isUpdateWayLine = false;


	/// <summary>
	/// 播放事件动画
	/// </summary>
	public void	Excute()
	{
		// 播放所有角色动画
		foreach (CgRoleEventInfo roleEventInfo in _roleEventInfos)
		{
			roleEventInfo.ShowRole();

			roleEventInfo.PlayAnims();	// 播放动画

			roleEventInfo.ExcuteMethod();
		}

		// 播放摄像机（场景）动画、设置镜头视角
		float cameraTime = GetMainEventTime();
		// cameraTime is the first role entry's duration. The camera is shown only if it has a
		// clip, any scheduled method or a way line to fly.
		if (StringHelper.Valid(_cameraEventInfo.animName) || (_cameraEventInfo.methodInfos.Length > 0) || (null != _cameraEventInfo.selfWayLine))
		{
			_cameraEventInfo.cgCamera.Show();
		}
		if (StringHelper.Valid(_cameraEventInfo.animName))
		{
			// Speed 1/cameraTime stretches the clip so a 1-second clip spans the whole event: with
			// cameraTime 5 the speed is 0.2 and the clip runs 5 seconds.
			_cameraEventInfo.cgCamera.animation[_cameraEventInfo.animName].speed = 1.0f / cameraTime;
			_cameraEventInfo.cgCamera.animation.Play(_cameraEventInfo.animName);
		}
		foreach (CgCameraMethodInfo methodInfo in _cameraEventInfo.methodInfos)
		{
			// Example: cameraTime 6 and ratio 0.5 schedule the call 3 seconds in.
			float	delay = cameraTime * methodInfo.timeRatio;
			Transform	target = null;

			// LookAt types take element 0 of the role list, the single entry those role types map
			// to; method types with no case here are skipped.
			switch (methodInfo.methodType)
			{
				// 频繁调用的放在前面
				case PSCgCamera.MethodType.LookAtLeader:	target = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(CgRoleType.Leader)[0].transform;	_cameraEventInfo.cgCamera.LookAtRole(delay, target, methodInfo.targetOffset, methodInfo.cameraOffset);	break;
				case PSCgCamera.MethodType.LookAtNpc1:	target = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(CgRoleType.Npc1)[0].transform;	_cameraEventInfo.cgCamera.LookAtRole(delay, target, methodInfo.targetOffset, methodInfo.cameraOffset);	break;
				case PSCgCamera.MethodType.LookAtNpc2: target = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(CgRoleType.Npc2)[0].transform; _cameraEventInfo.cgCamera.LookAtRole(delay, target, methodInfo.targetOffset, methodInfo.cameraOffset); break;
				case PSCgCamera.MethodType.LookAtNpc3: target = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(CgRoleType.Npc3)[0].transform; _cameraEventInfo.cgCamera.LookAtRole(delay, target, methodInfo.targetOffset, methodInfo.cameraOffset); break;
				case PSCgCamera.MethodType.LookAtBoss1: target = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(CgRoleType.BossGroup1)[0].transform; _cameraEventInfo.cgCamera.LookAtRole(delay, target, methodInfo.targetOffset, methodInfo.cameraOffset); break;
				case PSCgCamera.MethodType.LookAtBoss2: target = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(CgRoleType.BossGroup2)[0].transform; _cameraEventInfo.cgCamera.LookAtRole(delay, target, methodInfo.targetOffset, methodInfo.cameraOffset); break;
				case PSCgCamera.MethodType.LookAtBoss3: target = CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.GetCgRoleList(CgRoleType.BossGroup3)[0].transform; _cameraEventInfo.cgCamera.LookAtRole(delay, target, methodInfo.targetOffset, methodInfo.cameraOffset); break;

				case PSCgCamera.MethodType.UnLookAt:	_cameraEventInfo.cgCamera.UnLookAt(delay);	break;
				case PSCgCamera.MethodType.StartForward:	_cameraEventInfo.cgCamera.StartForward(delay, methodInfo.speed);	break;
				case PSCgCamera.MethodType.StopForward:	_cameraEventInfo.cgCamera.StopForward(delay);	break;
			}
		}

		// 走场景路线镜头，设置镜头参数，如果这个字段不为空，可以覆盖LookAtRole动作
		if (null != _cameraEventInfo.selfWayLine)
		{
			// Only arms the flight; Update does the moving, and arming again restarts the clock.
			_isUpdateWayLine = true;
			_startTimePoint = Time.time;

			_duration = _cameraEventInfo.selfWayLine.duration;
		}
	}


	/// <summary>
	/// 事件动画终止
	/// </summary>
	public void	End()
	{
		// Called by PSCgInfo once the main event time has passed; hides every role type this event
		// used, then the camera.
		foreach (CgRoleEventInfo roleEventInfo in _roleEventInfos)
		{
			roleEventInfo.HideRole();
		}

		_cameraEventInfo.cgCamera.Hide();	// 隐藏镜头
	}

	/// <summary>
	/// 获得主角动画长度，这个长度可作为整个事件的长度
	/// </summary>
	/// <returns>The event time.</returns>
	public float GetMainEventTime()
	{
		// Only the first role entry counts, so inspector order decides the event length; PSCgInfo
		// also uses this value to delay End.
		return _roleEventInfos[0].eventTime;
	}

	/// <summary>
	/// 是否有对应角色类型的事件
	/// </summary>
	/// <returns><c>true</c>, if need was ised, <c>false</c> otherwise.</returns>
	/// <param name="cgRoleType">Cg role type.</param>
	public bool	IsNeed(CgRoleType cgRoleType)
	{
		// Linear scan that returns true on the first role entry of the given type.
		foreach (CgRoleEventInfo roleEventInfo in _roleEventInfos)
		{
			if (cgRoleType == roleEventInfo.cgRoleType)
			{
				return true;
			}
		}
		return false;
	}


	void	Update()
	{
		if (_isUpdateWayLine)
		{
			UpdateWayLine();
		}
	}

	void	UpdateWayLine()
	{
		// Elapsed seconds since Excute armed the flight; once past the way line duration, the flag
		// is cleared and the camera keeps its last pose.
		_expendTime = Time.time - _startTimePoint;

		if (_expendTime > _duration)
		{
			_isUpdateWayLine = false;
			return;
		}

		// Both lines are sampled at the same elapsed time, so the camera moves along one path
		// while facing a point moving along the other.
		_cameraEventInfo.cgCamera.transform.position = _cameraEventInfo.selfWayLine.GetPosition(_expendTime);
		_cameraEventInfo.cgCamera.transform.LookAt(_cameraEventInfo.targetWayLine.GetPosition(_expendTime));
	}


}
