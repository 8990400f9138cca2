/*
 * Animates fillAmount on a UISprite, or on a UITexture if there is no sprite, from `from` to `to`
 * over Duraition seconds. Each run starts StartDelay seconds after the component is enabled. When
 * a run finishes, it restarts every tweener in _TweenComPlay from the start and, with IsLoop,
 * schedules the next run after the same delay. Disabling cancels any pending run and coroutine and
 * sets the fill back to from.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TweenSpriteFillAmount : MonoBehaviour 
{
	public float StartDelay;//开始延迟
	public float Duraition;//每次播放时间
	public bool IsLoop;//是否循环
	public float from;//起始值
	public float to;//终止值
	
	private UIBasicSprite _sprite;//斜图片类
	public List<UITweener> _TweenComPlay = new List<UITweener>();		//tween动画组播放
	void Awake()
	{
		_sprite = this.gameObject.GetComponent<UISprite>();//滑动条
		if (_sprite == null)//如果没成功，则换另一种方式确定
		{
			_sprite = this.gameObject.GetComponent<UITexture>();
		}
	}
	
	void OnEnable ()
	{
		Invoke("PlayTween",StartDelay);
	}
	
	void OnDisable ()
	{
		CancelInvoke("PlayTween");
		StopAllCoroutines();
		if (null == _sprite)
		{
			return;
		}
		_sprite.fillAmount = from;
	}
	
	void PlayTween()
	{
		if (null == _sprite)
		{
			return;
		}
		// A coroutine cannot start on an inactive object, so the delayed call skips it in that
		// case.
		if(gameObject.activeInHierarchy)
		StartCoroutine(PlayTweenfill());
	}
	IEnumerator PlayTweenfill()
	{
		float CurTime = 0.0f;
		if (null == _sprite)
		{
			yield break;
		}
		// Fill goes linearly over time. With from 0, to 1 and Duraition 2, it reads 0.5 at 1 s. If
		// Duraition is 0 or less, the loop is skipped and fill jumps straight to `to`.
		while (CurTime < Duraition)
		{
		_sprite.fillAmount = Mathf.Lerp(from,to,CurTime/Duraition);
		CurTime += Time.deltaTime;
		yield return null;
		}
		_sprite.fillAmount = to;
		PlayCom();
		if(IsLoop)
		Invoke("PlayTween",StartDelay);
	}
	/// <summary>
	/// 播放组件组
	/// </summary>
	void PlayCom()
	{
		for(int i = 0; i < _TweenComPlay.Count;++i)
		{
			if (null == _TweenComPlay[i] )
			{
				continue;
			}
			_TweenComPlay[i].tweenFactor = 0f;
			_TweenComPlay[i].PlayForward();
		}
	}
}
