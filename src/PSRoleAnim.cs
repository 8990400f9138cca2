/*
 * Wraps either a legacy Animation or an Animator found on the same object behind one API, and adds
 * inspector tables of clip lengths and timed teleport offsets. Awake first detects which component
 * exists, preferring Animation, then builds name-keyed dictionaries from both tables. Every
 * name-based call first checks that the name is in the length table, so a clip missing from
 * _animLengthInfo is silently ignored even if the component has it. The Animator path addresses
 * states on layer 0 by name, uses layer 1 only in Blend, and derives times from normalized time
 * and the table lengths.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PSRoleAnim : MonoBehaviour
{
	#region Inspector Field
	[SerializeField] private AnimLengthInfo[] _animLengthInfo;
	[SerializeField] private AnimTeleportInfo[] _animTeleportInfo;
	#endregion

	#region Member Field
	private bool _isUseAnimation;
	private bool _isUseAnimator;
	private Animation _animation;
	private Animator _animator;
	/// <summary>
	/// Starts empty so lookups work when the inspector tables are empty; the Generate methods
	/// replace these dictionaries.
	/// </summary>
	private Dictionary<string, float> _dicAnimLength = new Dictionary<string, float>();
	private Dictionary<string, List<OnceTeleportInfo>> _dicAnimTeleportInfo = new Dictionary<string, List<OnceTeleportInfo>>();
	#endregion

	#region Read Property
	/// <summary>
	/// general: only one anim play
	/// </summary>
	public bool isPlaying
	{
		get
		{
			if (_isUseAnimation)
			{
				return _animation.isPlaying;
			}
			if (_isUseAnimator)
			{
				// normalizedTime's integer part counts completed loops, so on the Animator path
				// this is true only while layer 0's current state is in its first pass.
				return _animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f;
			}
			return false;
		}
	}
	#endregion

	#region Function
	public void Play(string animName)
	{
		if (!ValidAnimName(animName))
		{
			return;
		}
		if (_isUseAnimation)
		{
			_animation.Play(animName);
		}
		else if (_isUseAnimator)
		{
			_animator.Play(animName, 0);
		}
	}
	
	/// <summary>
	/// With Animation this only moves the clip's time without starting it. With Animator it
	/// converts seconds to normalized time; e.g. time 0.5 on a clip of length 2 plays from 0.25.
	/// </summary>
	public void Play(string animName, float time)
	{
		if (!ValidAnimName(animName))
		{
			return;
		}
		if (_isUseAnimation)
		{
			_animation[animName].time = time;
		}
		else if (_isUseAnimator)
		{
			_animator.Play(animName, 0, time / GetAnimLength(animName));
		}
	}
	
	public void Blend(string animName, float weighting)
	{
		if (!ValidAnimName(animName))
		{
			return;
		}
		if (_isUseAnimation)
		{
			_animation.Blend(animName, weighting);
		}
		else if (_isUseAnimator)
		{
			// The Animator path ignores weighting and restarts the state on layer 1.
			_animator.Play(animName, 1, 0f);
		}
	}
	
	public void PlayQueued(string animName)
	{
		if (!ValidAnimName(animName))
		{
			return;
		}
		// Animator has no queue here, so this call does nothing on that path.
		if (_isUseAnimation)
		{
			_animation.PlayQueued(animName);
		}
	}
	
	public void SetSpeed(float speed)
	{
		if (_isUseAnimation)
		{
			// Every clip state gets the same speed; the Animator path sets one speed for the whole
			// controller.
			foreach (var item in _animation)
			{
				AnimationState state = item as AnimationState;
				if (null == state)
				{
					continue;
				}
				state.speed = speed;
			}
		}
		else if (_isUseAnimator)
		{
			_animator.speed = speed;
		}
	}
	
	public float GetSpeed(string animName)
	{
		if (!ValidAnimName(animName))
		{
			return 0f;
		}
		if (_isUseAnimation)
		{
			return _animation[animName].speed;
		}
		else if (_isUseAnimator)
		{
			// Animator speed is shared, so the name only matters for validation.
			return _animator.speed;
		}
		return 0f;
	}
	
	public float GetTime(string animName)
	{
		if (!ValidAnimName(animName))
		{
			return 0f;
		}
		if (_isUseAnimation)
		{
			return _animation[animName].time;
		}
		if (_isUseAnimator)
		{
			AnimatorStateInfo animInfo = _animator.GetCurrentAnimatorStateInfo(0);
			// Returns 0 unless layer 0 is currently in the state named Base Layer.<animName>.
			if (!animInfo.IsName("Base Layer." + animName))
			{
				return 0f;
			}
			float normalizedTime = animInfo.normalizedTime;
			// Keeps only the fraction of the current loop; e.g. normalizedTime 2.25 on a 4 s clip
			// gives 1 s.
			return (normalizedTime - (int)normalizedTime) * GetAnimLength(animName);
		}
		return 0f;
	}
	
	public bool IsPlaying(string animName)
	{
		if (!ValidAnimName(animName))
		{
			return false;
		}
		if (_isUseAnimation)
		{
			return _animation.IsPlaying(animName);
		}
		if (_isUseAnimator)
		{
			AnimatorStateInfo animInfo = _animator.GetCurrentAnimatorStateInfo(0);
			return (animInfo.normalizedTime < 1f) && animInfo.IsName("Base Layer." + animName);
		}
		return false;
	}
	
	/// <summary>
	/// Unlike the other getters, this skips ValidAnimName and returns 0 for names not in the table.
	/// </summary>
	public float GetAnimLength(string animName)
	{
		if (_dicAnimLength.ContainsKey(animName))
		{
			return _dicAnimLength[animName];
		}
		return 0f;
	}
	
	public bool IsTeleportAnim(string animName)
	{
		if (!ValidAnimName(animName))
		{
			return false;
		}
		if  (!_dicAnimTeleportInfo.ContainsKey(animName))
		{
			return false;
		}
		if (ListHelper.IsNullOrEmpty(_dicAnimTeleportInfo[animName]))
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Number of timed teleports listed for the clip; the index passed to the getters below runs
	/// from 0 to this count minus 1.
	/// </summary>
	public int GetTeleprotNum(string animName)
	{
		if (!ValidAnimName(animName))
		{
			return 0;
		}
		if (!_dicAnimTeleportInfo.ContainsKey(animName))
		{
			return 0;
		}
		if (ListHelper.IsNullOrEmpty(_dicAnimTeleportInfo[animName]))
		{
			return 0;
		}
		return _dicAnimTeleportInfo[animName].Count;
	}
	
	public float GetTeleportTime(string animName, int count)
	{
		if (!ValidAnimName(animName))
		{
			return 0f;
		}
		if (!_dicAnimTeleportInfo.ContainsKey(animName))
		{
			return 0f;
		}
		if (ListHelper.IsNullOrEmpty(_dicAnimTeleportInfo[animName]))
		{
			return 0f;
		}
		// Out-of-range indices return 0 rather than throwing, as do unknown names.
		if (count < 0 || count >= _dicAnimTeleportInfo[animName].Count)
		{
			return 0f;
		}
		return _dicAnimTeleportInfo[animName][count].time;
	}
	
	public Vector3 GetTeleportRelativeOffset(string animName, int count)
	{
		if (!ValidAnimName(animName))
		{
			return Vector3.zero;
		}
		if (!_dicAnimTeleportInfo.ContainsKey(animName))
		{
			return Vector3.zero;
		}
		if (ListHelper.IsNullOrEmpty(_dicAnimTeleportInfo[animName]))
		{
			return Vector3.zero;
		}
		if (count < 0 || count >= _dicAnimTeleportInfo[animName].Count)
		{
			return Vector3.zero;
		}
		return _dicAnimTeleportInfo[animName][count].relativeOffset;
	}
	
	public Vector3 GetTeleportAbsoluteOffset(string animName, int count)
	{
		if (!ValidAnimName(animName))
		{
			return Vector3.zero;
		}
		if (!_dicAnimTeleportInfo.ContainsKey(animName))
		{
			return Vector3.zero;
		}
		if (ListHelper.IsNullOrEmpty(_dicAnimTeleportInfo[animName]))
		{
			return Vector3.zero;
		}
		if (count < 0 || count >= _dicAnimTeleportInfo[animName].Count)
		{
			return Vector3.zero;
		}
		return _dicAnimTeleportInfo[animName][count].absoluteOffset;
	}
	#endregion

	#region Read-Write Utility Function
	private void Awake()
	{
		// Component detection must run before any Play call; the two tables do not depend on it.
		FindAnim();
		GenerateAnimLength();
		GenerateTeleportTime();
	}
	
	/// <summary>
	/// Find Which Animation Do Use
	/// </summary>
	private void FindAnim()
	{
		// If both components exist, Animation wins and the Animator is never read.
		_animation = GetComponent<Animation>();
		if (null != _animation)
		{
			_isUseAnimation = true;
		}
		else
		{
			_animator = GetComponent<Animator>();
			if (null != _animator)
			{
				_isUseAnimator = true;
			}
		}
	}
	
	private void GenerateAnimLength()
	{
		if (ArrayHelper.IsNullOrEmpty(_animLengthInfo))
		{
			return;
		}
		int intLen = _animLengthInfo.Length;
		_dicAnimLength = new Dictionary<string, float>(intLen);
		for (int index = 0; index < intLen; index++)
		{
			if (null == _animLengthInfo[index])
			{
				continue;
			}
			// A repeated name overwrites the earlier entry.
			_dicAnimLength[_animLengthInfo[index].name] = _animLengthInfo[index].length;
		}
	}
	
	private void GenerateTeleportTime()
	{
		if (ArrayHelper.IsNullOrEmpty(_animTeleportInfo))
		{
			return;
		}
		int intLen = _animTeleportInfo.Length;
		_dicAnimTeleportInfo = new Dictionary<string, List<OnceTeleportInfo>>(intLen);
		for (int index = 0; index < intLen; index++)
		{
			if (null == _animTeleportInfo[index])
			{
				continue;
			}
			// Entries with no teleport array get no key, so IsTeleportAnim reports false for them.
			if (null == _animTeleportInfo[index].onceTeleportInfos)
			{
				continue;
			}
			int intOnceLen = _animTeleportInfo[index].onceTeleportInfos.Length;
			List<OnceTeleportInfo> ListTemp = new List<OnceTeleportInfo>(intOnceLen);
			for	(int indexOnce = 0; indexOnce < intOnceLen; indexOnce++)
			{
				if (null == _animTeleportInfo[index].onceTeleportInfos[indexOnce])
				{
					continue;
				}
				// Null steps are dropped, so counts and indices refer to the compacted list.
				ListTemp.Add(_animTeleportInfo[index].onceTeleportInfos[indexOnce]);
			}
			_dicAnimTeleportInfo[_animTeleportInfo[index].name] = ListTemp;
		}
	}
	
	private bool ValidAnimName(string animName)
	{
		if (!StringHelper.Valid(animName))
		{
			return false;
		}
		if (!_dicAnimLength.ContainsKey(animName))
		{
			return false;
		}
		return true;
	}
	#endregion
	
	#region Inner Class
	[Serializable]
	private sealed class AnimLengthInfo
	{
		public AnimLengthInfo(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
		
		public string name;
		public float length;
	}

	[Serializable]
	private sealed class AnimTeleportInfo
	{
		public AnimTeleportInfo(string name, OnceTeleportInfo[] onceTeleportInfos)
		{
			this.name = name;
			this.onceTeleportInfos = onceTeleportInfos;
		}

		public string name;
		public OnceTeleportInfo[] onceTeleportInfos;
	}
	
	[Serializable]
	private sealed class OnceTeleportInfo
	{
		public OnceTeleportInfo(float time, Vector3 relativeOffset, Vector3 absoluteOffset)
		{
			this.time = time;
			this.relativeOffset = relativeOffset;
			this.absoluteOffset = absoluteOffset;
		}
		
		public float time;
		public Vector3 relativeOffset;
		public Vector3 absoluteOffset;
	}
	#endregion
}
