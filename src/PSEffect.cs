/*
 * Drives one pooled visual effect: a root object whose first child holds the effect content. Awake
 * caches every effect component under the root and hides the child. Each public Play overload
 * stores a PlayInfo, locks the effect, and runs the protected Play either at once or through
 * GameInvoke after the delay. Play parents and places the root, restarts the child, rescales each
 * component's timings and speeds, and queues Stop after the duration. While playing, Update moves
 * the root toward its end position over the remaining time or pins it to a followed transform, and
 * Stop or ForceStop unlocks it for reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PSEffect : PauseObject
{
	/// <summary>
	/// Describes one play request. The constructors choose between a fixed or followed spot
	/// (canMove false) and a move from start to end (canMove true), given either as vectors or as
	/// transforms.
	/// </summary>
	[System.Serializable]
	protected class PlayInfo
	{
		private Transform _parent;
		private Transform _follow;
		private float _duration;
		private Vector3 _initPos;
		private Vector3 _endPos;
		private bool _canMove;

		private bool _isUsePoint;
		private Transform _initPoint;
		private Transform _endPoint;

		/// <summary>
		/// Holds pauseTime at the moment Play ran; Update subtracts it from the current pauseTime
		/// to get the elapsed play time.
		/// </summary>
		private float _playTimePoint;

		public Transform parent{get{return _parent;}}
		public Transform follow{get{return _follow;}}
		public float duration{get{return _duration;}}
		public bool canMove{get{return _canMove;}}
		public Transform initPoint{get{return _initPoint;}}
		public Transform endPoint{get{return _endPoint;}}
		public float playTimePoint{get{return _playTimePoint;}set{_playTimePoint = value;}}
		/// <summary>
		/// With transforms in use, positions are read live on each call, so a moving bind point
		/// drags the path along. A null or destroyed point falls back to the stored vector. The
		/// third constructor leaves that vector at zero, and the fourth fills it from the points'
		/// positions at construction.
		/// </summary>
		public Vector3 initPos{get{return _isUsePoint && null != _initPoint ? _initPoint.position : _initPos;}}
		public Vector3 endPos{get{return _isUsePoint && null != _endPoint ? _endPoint.position : _endPos;}}

		public PlayInfo()
		{
		}

		public PlayInfo(Transform parent,Transform follow,float duration,Vector3 initPos)
		{
			this._parent = parent;
			this._follow = follow;
			this._duration = duration;
			this._initPos = initPos;
			this._endPos = initPos;
		}

		public PlayInfo(Transform parent,float duration,Vector3 initPos,Vector3 endPos)
		{
			this._parent = parent;
			this._duration = duration;
			this._initPos = initPos;
			this._endPos = endPos;
			this._canMove = true;
		}

		public PlayInfo(Transform parent,Transform follow,float duration,Transform initPoint)
		{
			this._parent = parent;
			this._follow = follow;
			this._duration = duration;
			this._initPoint = initPoint;
			this._endPoint = initPoint;
			this._isUsePoint = true;
		}

		public PlayInfo(Transform parent,float duration,Transform initPoint,Transform endPoint)
		{
			this._parent = parent;
			this._duration = duration;
			this._initPoint = initPoint;
			this._endPoint = endPoint;
			this._initPos = null != initPoint ? initPoint.position : Vector3.zero;
			this._endPos = null != endPoint ? endPoint.position : this._initPos;
			this._isUsePoint = true;
			this._canMove = true;
		}
	}

	private Transform _mTrans;
	private PlayInfo _playInfo;

	private Transform _child;
	private GameObject _objEffectChild;

	private Script_FadeInOut_new[] _fadeInOuts;
	private OffsetChange[] _offsetChanges;
	private ShadowBase[] _shadowBases;
	private LanteDex.FxBase[] _fxBases;
	private LanteDex.FxMirror _fxMirror;
	private LanteDex.FxLine _fxLine;
	private LanteDex.FxAim _fxAim;

	private ParticleSystem[] _particleSystems;
	private Animation[] _animations;
	private Animator[] _animators;

	private bool _isFly;
	private bool _isLeft;
	private bool _isLock;
	private bool _isBeHit;
	private bool _isRotate;
	private bool _isPlaying;
	private bool _isSingleton;

	private float _scale;
	private float _curSpeed;
	/// <summary>
	/// Speed used by the previous Play. Play divides the new speed by it because the component
	/// timings are edited in place, so they are rescaled relative to their last values, not to the
	/// prefab's originals.
	/// </summary>
	private float _lastSpeed;
	private Vector3 _extraPos;

	private PSBattleRole _role;

	public bool isFly
	{
		get{ return _isFly; }
		set{ _isFly = value; }
	}

	public bool isLock
	{
		get{ return _isLock; }
		set{ _isLock = value; }
	}

	public bool isLeft
	{
		get{ return _isLeft; }
		set{ _isLeft = value; }
	}

	public bool isBeHit
	{
		get{ return _isBeHit; }
		set{ _isBeHit = value; }
	}

	public bool isRotate
	{
		get{ return _isRotate; }
		set{ _isRotate = value; }
	}

	public bool isSingleton
	{
		get{ return _isSingleton; }
		set{ _isSingleton = value; }
	}

	public float scale
	{
		get{ return _scale; }
		set{ _scale = value; }
	}

	public float speed
	{
		get{ return _curSpeed; }
		set{ _curSpeed = value; }
	}

	public Vector3 extraPos
	{
		get{ return _extraPos; }
		set{ _extraPos = value; }
	}

	public PSBattleRole role
	{
		get{ return _role; }
		set{ _role = value; }
	}

	public Transform child
	{
		get
		{
			if (null == _child)
				_child = new GameObject("Error").transform;
			return _child;
		}
	}

	public void Play(Transform parent,Transform follow,float duration,float delayTime,Vector3 initPos)
	{
		// Locking before any delay keeps PSEffectManager.GetEffect from handing this effect to
		// another caller while it waits to start.
		_isLock = true;
		_playInfo = new PlayInfo(parent,follow,duration,initPos);
		if (delayTime <= 0.0f)
			Play();
		else
			GameInvoke(Play,delayTime,UpdateType.All);
	}

	public void Play(Transform parent,float duration,float delayTime,Vector3 initPos,Vector3 endPos)
	{
		_isLock = true;
		_playInfo = new PlayInfo(parent,duration,initPos,endPos);
		if (delayTime <= 0.0f)
			Play();
		else
			GameInvoke(Play,delayTime,UpdateType.All);
	}

	public void Play(Transform parent,Transform follow,float duration,float delayTime,Transform initPoint)
	{
		isLock = true;
		_playInfo = new PlayInfo(parent,follow,duration,initPoint);
		if (delayTime <= 0.0f)
			Play();
		else
			GameInvoke(Play,delayTime,UpdateType.All);
	}

	public void Play(Transform parent,float duration,float delayTime,Transform initPoint,Transform endPoint)
	{
		_isLock = true;
		_playInfo = new PlayInfo(parent,duration,initPoint,endPoint);
		if (delayTime <= 0.0f)
			Play();
		else
			GameInvoke(Play,delayTime,UpdateType.All);
	}

	/// <summary>
	/// Pending calls are cancelled first, so a delayed start is dropped even if nothing is playing
	/// yet. The return value tells whether a running play was stopped.
	/// </summary>
	public bool ForceStop()
	{
		_isLock = false;
		CancelInvoke();
		CancelGameInvoke();

		if (false == _isPlaying)
			return false;

		Stop ();
		return true;
	}

	/// <summary>
	/// Makes the effect face the side given by isLeft, inverted when isBeHit is set, and does
	/// nothing for flying effects. Each branch returns when the current sign already matches, so
	/// repeated calls flip at most once. Not hit with isLeft ends with a positive X scale, not hit
	/// facing right ends negative, and a hit inverts both.
	/// </summary>
	public void Mirror()
	{
		if (_isFly)
			return;

		// An FxMirror component takes over the flip entirely, and the same left and hit comparison
		// decides whether its Mirror runs.
		if (null != _fxMirror)
		{
			if (_isBeHit)
			{
				if (_isLeft != _fxMirror.isLeft)
					return;
			}
			else
			{
				if (_isLeft == _fxMirror.isLeft)
					return;
			}
			_fxMirror.Mirror();
			return;
		}
		
		if (_isBeHit)
		{
			if (_isLeft)
			{
				if (_mTrans.localScale.x < 0.0f)
					return;
			}
			else
			{
				if (_mTrans.localScale.x > 0.0f)
					return;
			}
		}
		else
		{
			if (_isLeft)
			{
				if (_mTrans.localScale.x > 0.0f)
					return;
			}
			else
			{
				if (_mTrans.localScale.x < 0.0f)
					return;
			}
		}
		
		// Besides the root flip, each particle system and animator gets its own X flip plus a 180
		// degree yaw.
		_mTrans.MulLocalScaleX(-1.0f);
		{
			ParticleSystem ps;
			for (int i = 0;i < _particleSystems.Length;i++)
			{
				ps = _particleSystems[i];
				if (null == ps)
					continue;
				ps.transform.MulLocalScaleX(-1.0f);
				ps.transform.AddLocalEulerY(180.0f);
			}
		}
		{
			Animator an;
			for (int i = 0;i < _animators.Length;i++)
			{
				an = _animators[i];
				if (null == an)
					continue;
				an.transform.MulLocalScaleX(-1.0f);
				an.transform.AddLocalEulerY(180.0f);
			}
		}
	}

	protected void Play()
	{
		_isPlaying = true;
		_playInfo.playTimePoint = pauseTime;
		
		_mTrans.parent = _playInfo.parent;
		_mTrans.position = _playInfo.initPos;

		// Turning the child off and on fires OnDisable and OnEnable on its components again before
		// the resets below.
		if (null != _objEffectChild)
		{
			_objEffectChild.SetActive(false);
			_objEffectChild.SetActive(true);
		}

		// For example, a last speed of 1 and a new speed of 2 give a rate of 2: a fade that
		// started at 1.0 now starts at 0.5, and an offset speed of 3 becomes 6. Since _lastSpeed
		// is updated at the end, replaying at the same speed leaves the values unchanged.
		float speedRate = _curSpeed / _lastSpeed;
		
		{
			Script_FadeInOut_new item;
			for (int i = 0;i < _fadeInOuts.Length;i++)
			{
				item = _fadeInOuts[i];
				if (null == item)
					continue;
				
				item.Reset();
				
				item.FadeInStartAt /= speedRate;
				item.FadeInLast /= speedRate;
				item.FadeOutStartAt /= speedRate;
				item.FadeOutLast /= speedRate;
			}
		}

		{
			OffsetChange item;
			for (int i = 0;i < _offsetChanges.Length;i++)
			{
				item = _offsetChanges[i];
				if (null == item)
					continue;
				
				item.Reset();
				
				item.AStartTime /= speedRate;
				item.BStartTime /= speedRate;
				item.AXSpeed *= speedRate;
				item.AYSpeed *= speedRate;
				item.BXSpeed *= speedRate;
				item.BYSpeed *= speedRate;
			}
		}

		{
			ShadowBase item;
			for (int i = 0;i < _shadowBases.Length;i++)
			{
				item = _shadowBases[i];
				if (null == item)
					continue;
				
				item.Reset();
			}
		}
		
		{
			LanteDex.FxBase item;
			for (int i = 0;i < _fxBases.Length;i++)
			{
				item = _fxBases[i];
				if (null == item)
					continue;
				item.Reset();
			}
		}

		{
			ParticleSystem item;
			for (int i = 0;i < _particleSystems.Length;i++)
			{
				item = _particleSystems[i];
				if (null == item)
					continue;
				
				// Stopping first makes the system restart from the beginning at the new playback
				// speed.
				item.Stop();
				item.playbackSpeed = _curSpeed;
				item.Play();
			}
		}
		
		{
			Animation item;
			for (int i = 0;i < _animations.Length;i++)
			{
				item = _animations[i];
				if (null == item)
					continue;
				
				IEnumerator iter = item.GetEnumerator();
				while (iter.MoveNext())
				{
					AnimationState state = iter.Current as AnimationState;
					if (null == state)
						continue;
					state.speed = _curSpeed;
				}
			}
		}

		{
			Animator item;
			for (int i = 0;i < _animators.Length;i++)
			{
				item = _animators[i];
				if (null == item)
					continue;

				item.speed = _curSpeed;
			}
		}

		// For plays built from vectors, these transforms are null.
		if (null != _fxLine)
			_fxLine.Play(_playInfo.initPoint,_playInfo.endPoint);
		if (null != _fxAim)
			_fxAim.Play(extraPos);

		_lastSpeed = _curSpeed;
		// Stop is queued for the play duration, so the effect unlocks itself when done.
		GameInvoke(Stop,_playInfo.duration,UpdateType.All);
	}

	/// <summary>
	/// Clears the lock and pending calls even when idle; the child is hidden only if a play was
	/// running.
	/// </summary>
	protected void Stop()
	{
		_isLock = false;
		CancelInvoke();
		CancelGameInvoke();

		if (false == _isPlaying)
			return;
		
		_isPlaying = false;
		
		if (null != _objEffectChild)
			_objEffectChild.SetActive(false);
	}

	protected virtual void Awake()
	{
		_mTrans = transform;
		// A root with no child leaves _child empty, and the child property then makes a placeholder.
		if (0 != _mTrans.childCount)
			_child = _mTrans.GetChild(0);
		if (null != _child)
			_objEffectChild = child.gameObject;

		_scale = 1.0f;
		_curSpeed = 1.0f;
		_lastSpeed = 1.0f;
		
		_playInfo = new PlayInfo();

		// Inactive objects are included because the child is disabled at the end of Awake and
		// these arrays serve every later Play.
		_fadeInOuts = GetComponentsInChildren<Script_FadeInOut_new>(true);
		_offsetChanges = GetComponentsInChildren<OffsetChange>(true);
		_shadowBases = GetComponentsInChildren<ShadowBase>(true);
		_fxBases = GetComponentsInChildren<LanteDex.FxBase>(true);
		_particleSystems = GetComponentsInChildren<ParticleSystem>(true);
		_animations = GetComponentsInChildren<Animation>(true);
		_animators = GetComponentsInChildren<Animator>(true);
		_fxMirror = GetComponentInChildren<LanteDex.FxMirror>();
		_fxLine = GetComponentInChildren<LanteDex.FxLine>();
		_fxAim = GetComponentInChildren<LanteDex.FxAim>();

		if (null != _objEffectChild)
			_objEffectChild.SetActive(false);
	}

	protected override void Update ()
	{
		base.Update ();

		if (_isPaused)
			return;
		
		if (false == _isPlaying || null == _objEffectChild || false == _objEffectChild.activeSelf)
			return;
		
		if (_playInfo.canMove)
		{
			// Each frame covers pauseDeltaTime divided by the remaining time's share of the
			// remaining distance, so the effect arrives as the time runs out. For example, with
			// duration 2 and 0.5 elapsed, 1.5 remains; at 3 units away with a 0.1 step, it moves
			// 0.2.
			float leftDuration = _playInfo.duration - (pauseTime - _playInfo.playTimePoint);
			if (leftDuration > 0.0f)
			{
				if (_isRotate)
				{
					Quaternion toRotation = Quaternion.LookRotation(_playInfo.endPos - _mTrans.position);
					// The -90 yaw before the lerp and +90 after mean the axis steered toward
					// endPos is the local negative X, not the forward axis. Forward is sampled
					// between the two turns to get that heading, and the factor 8 sets the turn
					// rate.
					_mTrans.Rotate(0.0f,-90.0f,0.0f);
					_mTrans.rotation = Quaternion.Lerp(_mTrans.rotation,toRotation,8.0f * pauseDeltaTime);
					Vector3 forward = _mTrans.forward;
					_mTrans.Rotate(0.0f,90.0f,0.0f);
					float dis = pauseDeltaTime * Vector3.Distance(_playInfo.endPos,_mTrans.position) / leftDuration;
					_mTrans.position += dis * forward;
				}
				else
				{
					_mTrans.position = _mTrans.position + pauseDeltaTime * (_playInfo.endPos - _mTrans.position) / leftDuration;
				}
			}
		}
		
		// Following overrides any movement computed above.
		if (null != _playInfo.follow)
			_mTrans.position = _playInfo.follow.position;
	}
}
