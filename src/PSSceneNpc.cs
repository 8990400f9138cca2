/*
 * Animates a scene NPC from inspector event lists. A model is attached with SetModel or
 * GenerateNpc; either one mirrors it along X when _isLeft is false, looks up its PSRoleAnim and
 * builds a ground point for an optional shadow effect. Play then schedules the once events as
 * delayed coroutines with cumulative delays, and after them, if there are any loop events, starts
 * a coroutine chain that cycles them. Move events only set a target; Update steers toward it each
 * frame while _isMove is set and keeps the shadow point under the footsteps bone.
 */
using UnityEngine;
using System.Collections;

public class PSSceneNpc : MonoBehaviour 
{
	#region Enum
	public enum EventType
	{
		None = 0,		// 空
		Move = 1,		// 移动
	}
	
	public enum ShadowType
	{
		None = 0,		// 无
		Quad = 1,		// Quad
		Projector = 2,	// Projector
	}
	#endregion
	
	#region Inspector Field
	[SerializeField] private bool _isLeft = true;
	[SerializeField] private string _prefabName;
	[SerializeField] private float _moveSpeed;
	[SerializeField] private ShadowType _shadowType;
	[SerializeField] private NpcEventInfo[] _onceEventInfos;
	[SerializeField] private NpcEventInfo[] _loopEventInfos;
	#endregion

	#region Member Field
	private Transform _mTrans;
	private GameObject _objNpc;
	private PSRoleAnim _roleAnim;
	private PSEffect _shadowEffect;
	private Transform _bottomPoint;
	private Transform _bip01FootstepsPoint;
	private bool _isMove;
	private Vector3 _desPos;
	/// <summary>
	/// Last move destination, starting at the spawn position; used only to estimate move durations.
	/// </summary>
	private Vector3 _initPos;
	private float _initDelay;
	private int _loopNum;	// num of loop events
	#endregion
	
	#region ReadWrite Property
	public string prefabName
	{
		get
		{
			return _prefabName;
		}
	}
	
	/// <summary>
	/// Must be called before the model is attached for the name and facing to apply.
	/// </summary>
	public void ResetPara(bool isLeft, string prefabName, float moveSpeed)
	{
		_isLeft = isLeft;
		_prefabName = prefabName;
		_moveSpeed = moveSpeed;
	}
	#endregion

	#region Function
	public void SetModel(GameObject Go, float scale = 1.0f)
	{
		if (null == Go)
		{
			return;
		}
		_objNpc = Go;
		_objNpc.name = _prefabName;
		// Filled here as well as in Awake, so SetModel also works if it runs first.
		if (null == _mTrans)
		{
			_mTrans = transform;
		}
		_objNpc.transform.InitParentAndTransform(_mTrans);
		_objNpc.transform.localScale = Vector3.one * scale;
		if (!_isLeft)
		{
			_objNpc.transform.MulLocalScaleX(-1f);
		}
		_roleAnim = _objNpc.GetComponentInChildren<PSRoleAnim>();
		// Generate BottomPoint
		InitBottomPoint();
		// Generate Shadow
		GenerateShadow();
	}
	
	public void GenerateNpc(Object prefab)
	{
		if (null == prefab)
		{
			return;
		}
		_objNpc = Instantiate(prefab) as GameObject;
		if (null == _objNpc)
		{
			return;
		}
		_objNpc.name = _prefabName;
		_objNpc.transform.InitParentAndTransform(_mTrans);
		if (!_isLeft)
		{
			_objNpc.transform.MulLocalScaleX(-1f);
		}
		_roleAnim = _objNpc.GetComponentInChildren<PSRoleAnim>();
		// Generate BottomPoint
		InitBottomPoint();
		// Generate Shadow
		GenerateShadow();
	}
	
	/// <summary>
	/// 播放模型
	/// </summary>
	public void Play()
	{
		// Needs a model attached first; without a PSRoleAnim nothing is scheduled.
		if (null == _roleAnim)
		{
			return;
		}
		// First Execute Once Event
		_initDelay = 0f;
		int onceLen = _onceEventInfos.Length;
		for (int index = 0; index < onceLen; index++)
		{
			_initDelay += _onceEventInfos[index].delay;
			EventType eventType = _onceEventInfos[index].eventType;
			if (EventType.Move == eventType)
			{
				Vector3 desPos = _onceEventInfos[index].desPos;
				StartCoroutine(IMoveOnce(desPos, _initDelay));
				_initDelay += GetMoveTime(_initPos, desPos);
				_initPos = desPos;
			}
			else
			{
				string animName = _onceEventInfos[index].animName;
				StartCoroutine(IPlayAnimOnce(animName, _initDelay));
				_initDelay += _roleAnim.GetAnimLength(animName);
			}
		}
		// Second Goto Loop Event
		_loopNum = _loopEventInfos.Length;
		if (_loopNum > 0)
		{
					StartCoroutine(IExecuteEventLoop(0, _initDelay));
		}
	}
	#endregion

	#region ScriptCallback
	private void Awake()
	{
		_mTrans = transform;
		_initPos = _mTrans.position;
	}
	
	private void Update()
	{
		// Update Shadow Pos
		UpdateBottomPoint();
		// Move To DesPos
		if (_isMove)
		{
			MoveTo(_desPos);
		}
	}
	#endregion

	#region Coroutine
	/// <summary>
	/// Generate Shadow Effect
	/// </summary>
	private void GenerateShadow()
	{
		if (ShadowType.None == _shadowType)
		{
			return;
		}
		string shadowName;
		if (ShadowType.Quad == _shadowType)
		{
			shadowName = "ShadowQuad";
		}
		else
		{
			shadowName = "ShadowProjector";
		}

		_shadowEffect = CsharpSingleton<PSEffectManager>.Instance.GetEffect(shadowName, true);
		_shadowEffect.Play(_bottomPoint, null, float.PositiveInfinity, 0f, _bottomPoint);
	}
	
	/// <summary>
	/// Move To DesPos
	/// </summary>
	/// <param name='desPos'>
	/// Desired position.
	/// </param>
	private void MoveTo(Vector3 desPos)
	{
		Quaternion lookRot = Quaternion.LookRotation(desPos - _mTrans.position);
		// Turning and moving at once makes the path curve; there is no arrival check, so forward
		// motion continues until an animation event clears _isMove.
		_mTrans.rotation = Quaternion.Lerp(_mTrans.rotation, lookRot, 0.75f * _moveSpeed * Time.deltaTime);
		_mTrans.position += _mTrans.forward * _moveSpeed * Time.deltaTime;
	}
	
	private float GetMoveTime(Vector3 initPos, Vector3 desPos)
	{
		// Duration estimate from horizontal distance at _moveSpeed; a move event lasts exactly
		// this long before the next event is reached.
		return Vector2.Distance(initPos.To2D(), desPos.To2D()) / _moveSpeed;
	}

	private IEnumerator IMoveOnce(Vector3 desPos, float delay)
	{
		yield return new WaitForSeconds(delay);
		_isMove = true;
		_desPos = desPos;
		if (null != _roleAnim)
		{
			_roleAnim.Play("Run");
		}
	}
	
	private IEnumerator IPlayAnimOnce(string animName, float delay)
	{
		yield return new WaitForSeconds(delay);
		_isMove = false;
		if (null != _roleAnim)
		{
			_roleAnim.Play(animName);
		}
	}

	private IEnumerator IExecuteEventLoop(int index, float initDelay = 0f)
	{
		// Wraps past the last loop event back to the first, so the chain does not end on its own.
		if (index >= _loopNum)
		{
			index = 0;
		}
		// initDelay applies only to the first call; later calls use the default 0 and wait just
		// the event's random delay.
		yield return new WaitForSeconds(initDelay + _loopEventInfos[index].delay);
		float executeTime = 0f;
		EventType eventType = _loopEventInfos[index].eventType;
		if (EventType.Move == eventType)
		{
			Vector3 desPos = _loopEventInfos[index].desPos;
			_isMove = true;
			_desPos = desPos;
			if (null != _roleAnim)
			{
				_roleAnim.Play("Run");
			}
			executeTime = GetMoveTime(_initPos, desPos);
			_initPos = desPos;
		}
		else
		{
			string animName = _loopEventInfos[index].animName;
			_isMove = false;
			if (null != _roleAnim)
			{
				_roleAnim.Play(animName);
			}
			if (null != _roleAnim)
			{
				executeTime = _roleAnim.GetAnimLength(animName);
			}
		}
		yield return new WaitForSeconds(executeTime);
		// Each step starts a fresh coroutine for the next index instead of looping inside this
		// one.
		StartCoroutine(IExecuteEventLoop(++index));
	}
	#endregion

	#region Shadow Point
	private void InitBottomPoint()
	{
		// Without this bone UpdateBottomPoint never moves the point, so the shadow stays at its
		// initial place.
		_bip01FootstepsPoint = _objNpc.transform.GetAllChild("Bip01 Footsteps");
		// Create And Init Bottom Point
		_bottomPoint = new GameObject("Bottom Point").transform;
		_bottomPoint.InitParentAndTransform(_objNpc.transform);
	}
	
	private void UpdateBottomPoint()
	{
		if (null == _shadowEffect)
		{
			return;
		}
		if (null == _bip01FootstepsPoint)
		{
			return;
		}
		// Takes the bone's horizontal position but the NPC root's height, keeping the shadow at
		// root height.
		_bottomPoint.position = _bip01FootstepsPoint.position;
		_bottomPoint.SetWorldPosY(_mTrans.GetWorldPosY());
	}
	#endregion

	#region InnerClass
	[System.Serializable]
	public class NpcEventInfo
	{
		#region Property
		public EventType eventType
		{
			get
			{
				return _eventType;
			}
		}		
		public Vector3 desPos
		{
			get
			{
				// Read at access time, so moving the target object changes later moves.
				return _desPoint.position;
			}
		}
		public float delay
		{
			get
			{
				// Re-rolled on every read, so Play and each loop pass draw a new delay.
				return Random.Range(_delayRange.x, _delayRange.y);
			}
		}
		public string animName
		{
			get
			{
				return AnimationName.GetAnimationName(_animType);
			}
		}
		#endregion

		#region Inspector Field
		[SerializeField] private Vector2 _delayRange;
		[SerializeField] private EventType _eventType;
		[SerializeField] private AnimationType _animType;
		[SerializeField] private Transform _desPoint;
		#endregion
	}
	#endregion
}
