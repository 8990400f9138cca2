/*
 * Drives the battle camera by moving an invisible target pair it creates in Start and then placing
 * the camera behind that pair each frame. Update picks one of three modes: race, arena or wrestle
 * PvP, or the normal ectype. The chosen mode moves the "CameraTarget" transform and its child, and
 * the ectype and arena modes also rewrite _distance and _height. LateUpdate then eases the camera
 * toward those values, behind the child, and aims it at the child. Until Start creates the target,
 * Update and LateUpdate return early on the null target.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 战斗镜头。
/// </summary>
public class PSBattleCamera : MonoBehaviour 
{
	/// <summary>
	/// Distance behind the target child. Start copies it into _curDistance, and the ectype and
	/// arena modes overwrite it every frame.
	/// </summary>
	[SerializeField]
	private float _distance = 16.0f;
	
	[SerializeField]
	private float _height = 6.0f; 
	
	/// <summary>
	/// The damping factors are multiplied by Time.deltaTime and used as the Lerp t. For example,
	/// 0.2 at 60 fps gives t of about 0.0033 per frame.
	/// </summary>
	[SerializeField]
	private float _heightDamping = 0.2f;
	
	[SerializeField]
	private float _rotationDamping = 0.2f;
	
	[SerializeField]
	private float _distanceDamping = 0.8f;
	
	/// <summary>
	/// Cap on the camera's yaw change in LateUpdate, in degrees per second.
	/// </summary>
	[SerializeField]
	private float _maxRotateAngle = 10.0f;
	
	/// <summary>
	/// Cap on the camera's height change in LateUpdate, in units per second.
	/// </summary>
	[SerializeField]
	private float _maxRotateHeight = 2.0f;
	
	/// <summary>
	/// When set, Start takes the race branch and skips the PvP and ectype lookups.
	/// </summary>
	[SerializeField]
	private bool _isRace = false;
	
	/// <summary>
	/// While true, both Update and LateUpdate return without moving anything.
	/// </summary>
	[SerializeField]
	private bool _stopMove = false;
	
	/// <summary>
	/// 自身TRANSFORM。
	/// </summary>
	private Transform _mTrans = null;
	
	/// <summary>
	/// 目标TRANSFORM。
	/// </summary>
	private Transform _target = null;
	
	/// <summary>
	/// 目标子TRANSFORM。
	/// </summary>
	private Transform _targetChild = null;
	
	/// <summary>
	/// 摄像机。
	/// </summary>
	private Camera _camera = null;
	
	/// <summary>
	/// NGUI摄像机。
	/// </summary>
	private Camera _ultraCamera = null;
	
	/// <summary>
	/// 活动DRAMA的动画。
	/// </summary>
	private Animation _animation = null;
	
	/// <summary>
	/// 摄像机震动组件。
	/// </summary>
	private ThinksquirrelSoftware.Utilities.CameraShake _cameraShake = null;
	
	/// <summary>
	/// 副本路线。
	/// </summary>
	private PSWayLine _wayLine = null;
	
	/// <summary>
	/// 副本开始。
	/// </summary>
	private PSEctypeStart _ectypeStart = null;
	
	/// <summary>
	/// 副本控制。
	/// </summary>
	private PSEctypeControl _ectypeControl = null;
	
	/// <summary>
	/// 竞速开始。
	/// </summary>
	private PSRaceStart _raceStart = null;
	
	/// <summary>
	/// 竞速控制。
	/// </summary>
	private PSRaceControl _raceControl = null;
	
	/// <summary>
	/// True for the Arena or Wrestle ectype types. It selects the arena update and the arena way
	/// line.
	/// </summary>
	private bool _isPvp = false;
	
	/// <summary>
	/// 晚于UPDATE执行。
	/// </summary>
	private bool _isLateUpdate = false;
	
	/// <summary>
	/// 当前的距离。
	/// </summary>
	private float _curDistance = 0.0f;
	
	/// <summary>
	/// 副本中左侧中心点。
	/// </summary>
	private Vector3 _ectypeLeftCenterPos = Vector3.zero;
	
	/// <summary>
	/// The generated CameraTarget, which is null until Start runs.
	/// </summary>
	public Transform target 
	{
		get
		{
			return _target;
		}
	}
	
	public bool stopMove
	{
		get
		{
			return _stopMove;
		}
		
		set
		{
			_stopMove = value;
		}
	}
	
	/// <summary>
	/// 显示。
	/// </summary>
	public void Show()
	{
		if(null != _camera)
		{
			_camera.enabled = true;
		}
		
		if(null != _ultraCamera)
		{
			_ultraCamera.enabled = true;
		}
	}
	
	/// <summary>
	/// 隐藏。
	/// </summary>
	public void Hide()
	{
		if(null != _camera)
		{
			_camera.enabled = false;
		}
		
		if(null != _ultraCamera)
		{
			_ultraCamera.enabled = false;
		}
	}
	
	/// <summary>
	/// 修正高度。
	/// </summary>
	public void ReapirHeight()
	{
		// Snaps the camera's world Y to the target's Y plus _height, with no damping. It uses the
		// target rather than the child, so the child's offsets are not included.
		_mTrans.SetWorldPosY(_target.GetWorldPosY() + _height);
	}
	
	private void Awake()
	{
		_mTrans = transform;
		_camera = GetComponent<Camera>();
		// The UI camera is the first direct child that carries a Camera.
		_ultraCamera = GetChildCamera();
		_animation = GetComponent<Animation>();
	}
	
	private void Start()
	{
		// Arena mode clears this flag while the animation plays, and the race and arena updates
		// set it again.
		_isLateUpdate = true;
		_curDistance = _distance;
		
		if(_isRace)
		{
			_raceStart = FindObjectOfType<PSRaceStart>() as PSRaceStart;
			_raceControl = FindObjectOfType<PSRaceControl>() as PSRaceControl;
		}
		else
		{
			_isPvp = (PSBattleCommon.ectypeType == EctypeType.Arena) || (PSBattleCommon.ectypeType == EctypeType.Wrestle);
			_wayLine = (_isPvp) ? CsharpSingleton<PSArenaCommon>.Instance.wayLine : CsharpSingleton<PSEctypeCommon>.Instance.wayLine;
			
			if(!_isPvp)
			{
				// These are found only in non-PvP ectype mode. In PvP both stay null, so
				// GenerateCameraTarget falls back to its default position.
				_ectypeStart = FindObjectOfType<PSEctypeStart>() as PSEctypeStart;
				_ectypeControl = FindObjectOfType<PSEctypeControl>() as PSEctypeControl;
			}
		}
		
		InitShake();
		InitUltraCamera();
		// This must come after the lookups above, because it positions the target from
		// _ectypeStart or _raceStart.
		GenerateCameraTarget();
	}
	
	private void Update()
	{
		if(_stopMove)
		{
			return;
		}
		
		if(null == _target)
		{
			return;
		}
		
		if(_isRace)
		{
			UpdateRaceCamera();	
		}
		else if(_isPvp)
		{
			UpdateArenaCamera();
		}
		else
		{
			UpdateEctypeCamera();
		}
	}
	
	private void LateUpdate()
	{
		if(_stopMove)
		{
			return;
		}
		
		if(!_isLateUpdate)
		{
			return;
		}
		
		if(null == _target)
		{
			return;
		}
		
		// The wanted yaw and height come from the child, which the mode updates move.
		float wantedAngle = _targetChild.eulerAngles.y;
		float wantedHeight = _targetChild.position.y + _height;
		
		float currentAngle = _mTrans.eulerAngles.y;
		float currentHeight = _mTrans.position.y;
		
		float oldAngle = currentAngle;
		float oldHeight = currentHeight;
		
		currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, _rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, _heightDamping * Time.deltaTime);
		
		// Clamps the per-frame yaw step. For example, with _maxRotateAngle 10 and deltaTime 0.02,
		// the yaw moves at most 0.2 degrees this frame, however far the Lerp wanted to go.
		if (Mathf.Abs(currentAngle - oldAngle) > (_maxRotateAngle * Time.deltaTime))
		{
			if (currentAngle > oldAngle)
			{
				currentAngle = oldAngle + (_maxRotateAngle * Time.deltaTime);
			}
			else 
			{
				currentAngle = oldAngle - (_maxRotateAngle * Time.deltaTime);
			}
		}
		
		// Applies the same clamp to height. With the default 2.0 and deltaTime 0.02, the height
		// moves at most 0.04 units per frame.
		if (Mathf.Abs(currentHeight - oldHeight) > (_maxRotateHeight * Time.deltaTime))
		{
			if (currentHeight > oldHeight)
			{
				currentHeight = oldHeight + (_maxRotateHeight * Time.deltaTime);
			}
			else
			{
				currentHeight = oldHeight - (_maxRotateHeight * Time.deltaTime);
			}
		}
		
		// Eases _curDistance toward _distance, so the jumps the mode updates make to _distance
		// blend in over time.
		_curDistance = Mathf.Lerp(_curDistance, _distance, _distanceDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0.0f, currentAngle, 0.0f);
		
		// Places the camera _curDistance behind the child along the damped yaw. It then replaces Y
		// with the damped height, which is why LookAt tilts the camera down.
		Vector3 pos = _targetChild.position - currentRotation * Vector3.forward * _curDistance;
		pos.y = currentHeight;
		
		_mTrans.position = pos;
		_mTrans.LookAt(_targetChild);
	}
	
	/// <summary>
	/// 获取子物件上的摄像机。
	/// </summary>
	/// <returns>
	/// 摄像机COMPONENT。
	/// </returns>
	private Camera GetChildCamera()
	{
		// Checks direct children only, in index order, and returns null when no child has a
		// Camera.
		int count = _mTrans.childCount;
		Transform child;
		Camera camera;
		
		for(int i = 0; i < count; ++i)
		{
			child = _mTrans.GetChild(i);
			camera = child.GetComponent<Camera>();
			
			if(null != camera)
			{
				return camera;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// 初始化NGUI界面摄像机。
	/// </summary>
	private void InitUltraCamera()
	{
		if(null == _camera)
		{
			return;
		}
		
		if(null == _ultraCamera)
		{
			return;
		}
		
		// Copies the field of view so the child camera's view matches the main camera.
		_ultraCamera.fieldOfView = _camera.fieldOfView;
	}
	
#region UPDATE操作
	
	/// <summary>
	/// 生成镜头目标。
	/// </summary>
	private void GenerateCameraTarget()
	{
		// The target starts at the ectype initPoint, else at the race initCenterPoint, else at (1,
		// 0, 0). The child is parented to the target, and the target's world yaw is then set to
		// 180.
		_target = new GameObject("CameraTarget").transform;
		
		if(null != _ectypeStart)
		{
			_target.position = _ectypeStart.initPoint.position;
		}
		else if(null != _raceStart)
		{
			_target.position = _raceStart.initCenterPoint.position;
		}
		else
		{
			_target.position = new Vector3(1, 0, 0);
		}
		
		_targetChild = new GameObject("CameraTargetChild").transform;
		_targetChild.InitParentAndTransform(_target);
		_target.SetWorldEulerY(180.0f);
	}
	
	/// <summary>
	/// 更新副本时，左边中心点。
	/// </summary>
	private void UpdateEctypeLeftCenterPos()
	{
		Vector3 total = Vector3.zero;
		List<PSBattleRole> listLeftRole = CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole;
		int count = 0;
		
		// Averages only roles whose Valid() is true.
		for(int i = 0; i < listLeftRole.Count; ++i)
		{
			if(listLeftRole[i].Valid())
			{
				total += listLeftRole[i].transform.position;
				count++;
			}
		}
		
		// If no role is valid, _ectypeLeftCenterPos and the target keep their previous values.
		// Otherwise the target eases toward the center shifted 2.5 units toward negative X. For
		// example, roles at x 0 and 4 give a center at x 2 and a goal at x -0.5.
		if(count > 0)
		{
			_ectypeLeftCenterPos = total / count;
			_target.position = Vector3.Lerp(_target.position, _ectypeLeftCenterPos + 2.5f * Vector3.left, 2.0f * GameTime.deltaTime);
		}
	}
	
	/// <summary>
	/// 副本镜头移动策略。
	/// </summary>
	private void UpdateEctypeCamera()
	{
		if(null == _ectypeControl)
		{
			return;
		}
		
		UpdateEctypeLeftCenterPos();
		
		// When the center's line has no way point, the camera settings and child stay as they are
		// this frame, although the target has already moved.
		int line = _wayLine.GetLineNo(_ectypeLeftCenterPos);
		
		if(!_wayLine.dicWayPoint.ContainsKey(line))
		{
			return;
		}
		
		PSWayPoint wayPoint = _wayLine.dicWayPoint[line];
		
		// While in battle or after the End state, the way point's battle camera settings are used
		// instead of its travel settings.
		if(_ectypeControl.isBattle || (_ectypeControl.state == PSEctypeControl.State.End))
		{
			_target.eulerAngles = wayPoint.battleCameraInfo.euler;
			_distance = wayPoint.battleCameraInfo.distance;
			_height = wayPoint.battleCameraInfo.height;
		}
		else
		{	
			_target.eulerAngles = wayPoint.cameraInfo.euler;
			_distance = wayPoint.cameraInfo.distance;
			_height = wayPoint.cameraInfo.height;
		}
		
		// The child aims at the target raised by offsetUp and pushed offsetForward along the way
		// direction, eased with t = Time.deltaTime.
		Vector3 direction = _wayLine.GetDirection(_ectypeLeftCenterPos);
		Vector3 position = _target.position;
		position.y = position.y + wayPoint.offsetUp;
		position += wayPoint.offsetForward * direction;
		
		_targetChild.position = Vector3.Lerp(_targetChild.position, position, Time.deltaTime);
	}
	
	/// <summary>
	/// 竞技摄像机移动策略。
	/// </summary>
	private void UpdateArenaCamera()
	{
		// While the animation plays, LateUpdate is switched off so the animation alone moves the
		// camera.
		if((null != _animation) && _animation.isPlaying)
		{
			_isLateUpdate = false;
			return;
		}
		
		_isLateUpdate = true;
		
		PSBattleRole pmax = CsharpSingleton<PSArenaCommon>.Instance.GetLeftMaxRole();
		PSBattleRole emax = CsharpSingleton<PSArenaCommon>.Instance.GetRightMaxRole();
		
		// When either side has no role, the target, distance and height stay unchanged, but the
		// child still eases toward the target below.
		if((null != pmax) && (null != emax))
		{
			Vector3 position = 0.5f * pmax.transform.position + 0.5f * emax.transform.position;
			_target.position = Vector3.Lerp(_target.position, position, 4.0f * GameTime.deltaTime);
			
			// Any difference below 7, including a negative one, becomes 7. For example, deltaX 10
			// gives distance 15 and height 0.19 * 15 + 2.6 = 5.45. The minimum of 7 gives distance
			// 11.7 and height 4.823.
			float deltaX = pmax.transform.position.x - emax.transform.position.x;
						
			if(deltaX < 7.0f)
			{
				deltaX = 7.0f;
			}
				
			_distance = 1.1f * deltaX + 4.0f;
			_height = 0.19f * _distance + 2.6f;
		}
		
		Vector3 dest = _target.position;
		
		_targetChild.position = Vector3.Lerp(_targetChild.position, dest, Time.deltaTime);
	}
	
	/// <summary>
	/// 竞速摄像机移动策略。
	/// </summary>
	private void UpdateRaceCamera()
	{
		List<PSRacePet> listRacePet = CsharpSingleton<PSRaceCommon>.Instance.listRacePet;
		PSRacePet runner = null;
		PSRacePet mainPlayer = null;
		
		_isLateUpdate = true;
		
		// In PreRun the followed runner is the pet with index 2. In Run it is the non-null pet
		// with the smallest X. In any other state the runner stays null and the target does not
		// move.
		if(_raceControl.state == PSRaceControl.State.PreRun)
		{
			runner = listRacePet.Find((PSRacePet info) =>
			{
				return info.index == 2;
			});
		}
		else if(_raceControl.state == PSRaceControl.State.Run)
		{
			float minPos = float.MaxValue;
			PSRacePet racePet = null;
			
			for(int i = 0; i < listRacePet.Count; ++i)
			{
				racePet = listRacePet[i];
				
				if(null == racePet)
				{
					continue;
				}
				
				if(racePet.transform.position.x < minPos)
				{
					minPos = racePet.transform.position.x;
					runner = racePet;
				}
			}
		}
		
		mainPlayer = listRacePet.Find((PSRacePet info) =>
		{
			return info.index == 2;
		});
		
		if((null != runner) && (null != mainPlayer))
		{
			// Takes Y and Z from the index 2 pet and X from the runner, then shifts 4 units toward
			// negative X.
			Vector3 position = mainPlayer.transform.position;
			position.x = runner.transform.position.x;
			position += 4.0f * Vector3.left;
			_target.position = Vector3.Lerp(_target.position, position, GameTime.deltaTime);
		}
		
		_targetChild.position = Vector3.Lerp(_targetChild.position, _target.position, 3.0f * Time.deltaTime);
	}
	
#endregion
	
	public void ShakeCamere(ShakeType shakeType)
	{
        // Maps each shake type to a preset. Any other value does nothing.
        if (shakeType == ShakeType.Horizon)
            StartShake(1, 50.0f, 0.2f, 0.2f, Vector3.forward, Mathf.PI);
        else if (shakeType == ShakeType.Vertical)
            StartShake(2, 50.0f, 0.1f, 0.2f, Vector3.up, 2.0f * Mathf.PI);
        else if (shakeType == ShakeType.Both)
            StartShake(2, 50.0f, 0.1f, 0.2f, new Vector3(1.0f,1.0f,0.0f), 2.0f * Mathf.PI);
        else if (shakeType == ShakeType.HorizonLightly)
			StartShake (2, 50.0f, 0.1f, 0.2f, Vector3.forward, 2.0f * Mathf.PI);
    }
	
	public void StartShake (int numberOfShakes, float speed, float distance, float decay, Vector3 shakeAmount, float waveLength)
	{
		// Does nothing when no CameraShake instance was found in InitShake. Otherwise it writes
		// every parameter before triggering the static Shake.
		if(null == _cameraShake)
		{
			return;
		}
		
		_cameraShake.numberOfShakes = numberOfShakes;
		_cameraShake.speed = speed;
		_cameraShake.shakeAmount = shakeAmount;
		_cameraShake.distance = distance;
		_cameraShake.decay = decay;
		_cameraShake.waveLength = waveLength;
		ThinksquirrelSoftware.Utilities.CameraShake.Shake();
	}
	
	private void InitShake()
	{
		_cameraShake = ThinksquirrelSoftware.Utilities.CameraShake.instance;
		
		if(null == _cameraShake)
		{
			return;
		}
		
		// These settings apply to every later shake, because StartShake never resets them.
		_cameraShake.rotationAmount = Vector3.zero;
		_cameraShake.multiplyByTimeScale = false;
	}
}
