/*
 * Gathers the UITweener components on its own GameObject once and drives them as a group. It can
 * restart them forward, reverse them from the end, or ease them to a fixed factor over half a
 * second and then switch them off. With AotuEnablePaly set, enabling restarts the group and
 * disabling rewinds it. IsDisableDestroy destroys the GameObject on disable. The public Play
 * methods wrap these actions, or activate and deactivate objects, for outside callers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGUITweenPlay : MonoBehaviour 
{
	public bool AotuEnablePaly; //自动从初始化s 进行播放 
	public bool IsDisableDestroy;//刚刚在Awake里面获取所有Tween动画负责，在OnEnable的时候进行播放（进行初始化），在OnDisable时候判断是否自动播放Reset；
	private List<UITweener> m_ListTween = new List<UITweener>();
	void Awake()
	{
		GetTweens();
	}
	private void GetTweens( )
	{
		if(null == gameObject)
		{
			return;
		}
		
		// The list is filled only once. When ResetToPlay calls this after Awake, it keeps the
		// tweeners found the first time, and tweeners added later are not picked up.
		if(m_ListTween.Count > 0)
		{
			return;
		}
		
		m_ListTween.Clear();
		
		gameObject.GetComponents<UITweener>(m_ListTween);
	}
	void OnEnable()
	{
		if(AotuEnablePaly)
		{
			ResetToPlay();
		}
	}
	void OnDisable()
	{
		if (AotuEnablePaly)
		{
			Reset();
		}
		// When both flags are set, the tweens are rewound by Reset before the object is destroyed.
		if (IsDisableDestroy)
		{
			PlayToDestroy();
		}
	}
	void Reset()
	{
		for(int i = 0; i < m_ListTween.Count; ++i)
		{
			if (null == m_ListTween[i])
			{
				continue;
			}
			m_ListTween[i].tweenFactor = 0;
			m_ListTween[i].ResetToBeginning();
		}
	}
	/// <summary>
	/// 播放动画终止
	/// </summary>
	void Stop(float factor = 0.5f)
	{
		for(int i = 0; i < m_ListTween.Count; ++i)
		{
			if (null == m_ListTween[i])
			{
				continue;
			}
			
			StartCoroutine(StopTween(m_ListTween[i],factor));
		}
	}
	IEnumerator  StopTween(UITweener tween, float factor = 0.5f)
	{
		if(null == tween)
		{
			yield break;
		}
		
		float CurFactor = tween.tweenFactor;
		
		float curTime = 0f;
		
		float Lerpfactor = CurFactor;
		
		// Blends over a fixed 0.5 s from the current factor to the target. For example, going from
		// 0.2 to the default 0.5, the sample at curTime 0.25 is 0.35. curTime can overshoot 0.5,
		// so the Sample after the loop sets the exact target.
		while(curTime < 0.5f)
		{
			curTime += Time.deltaTime;
			
			Lerpfactor = Mathf.Lerp(CurFactor, factor, curTime/0.5f);
			
			tween.Sample(Lerpfactor, true);
		
			yield return null;
		}

		
		tween.Sample(factor, true);
		
		tween.SetEnableEx(false);
		
	}
	/// <summary>
	/// 播动画从头开始
	/// </summary>
	void ResetToPlay()
	{
		GetTweens();
		for(int i = 0; i < m_ListTween.Count; ++i)
		{
			if (null == m_ListTween[i])
			{
				continue;
			}
			m_ListTween[i].tweenFactor = 0;
			m_ListTween[i].PlayForward();
		}
	}
	/// <summary>
	/// 播放动画从头开始
	/// </summary>
	public void PalyTween()
	{
		ResetToPlay();
	}
	public void PlayToFalse()
	{
		this.SetActiveEx(false);
	}
	public void PlayToFalseGo(GameObject Go)
	{
		if ( Go != null )
		{
			Go.SetActiveEx(false);
		}
	}
	public void PlayToStop()
	{
		Stop();
	}
	public void PlayToDestroy()
	{
		if (null != this.gameObject)
		{
			Destroy(gameObject);
		}
	}
	/// <summary>
	/// 反向播放
	/// </summary>
	public void PlayReverse()
	{
		for(int i = 0; i < m_ListTween.Count; ++i)
		{
			if (null == m_ListTween[i])
			{
				continue;
			}
			// Starting at factor 1 makes the reverse play run the whole span back to the
			// beginning.
			m_ListTween[i].tweenFactor = 1;
			m_ListTween[i].PlayReverse();
		}
	}
	/// <summary>
	/// 播放组物体
	/// </summary>
	public void PlayComObjectTogo(GameObject Go)
	{
		
		if (null != Go)
		{
			Go.SetActiveEx(true);
		}
	}
}
