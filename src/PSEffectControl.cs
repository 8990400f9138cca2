/*
 * Base for components that place skill effects. It caches its transform and gives subclasses hooks
 * to connect and disconnect delegates over its lifetime. It also offers helpers that check an
 * effect entry in the skill data, find bind points, rescale a pooled PSEffect and sum its start
 * delay. Destroying it also destroys the object held in _effectParent.
 */
using UnityEngine;
using System;

public class PSEffectControl : MonoBehaviour
{
	protected Transform _mTrans;
	protected Transform _effectParent;
	protected Vector3 DEFAULT_DIRECTION = new Vector3(-1.0f,0.0f,0.0f);
	
	protected PSEffectManager _effectManager = PSEffectManager.Instance;
	
	protected virtual void Awake()
	{
		_mTrans = transform;
		ConnDelegate();
	}
	
	protected virtual void OnEnable()
	{
	}
	
	protected virtual void OnDisable()
	{
	}
	
	protected virtual void Start()
	{
	}

	protected virtual void OnDestroy()
	{
		DisConnDelegate();
		if (null != _effectParent)
			Destroy(_effectParent.gameObject);
	}
	
	protected virtual void ConnDelegate()
	{
	}
	
	protected virtual void DisConnDelegate()
	{
	}
	
	/// <summary>
	/// An entry is valid when the name, its SkillFx record, the record's path and the Fx behind
	/// that path all exist. Trace and FixedTrace types also need both bind points, while other
	/// types need at least one of the two.
	/// </summary>
	protected bool ValidFxName(string name)
	{
		if (false == StringHelper.Valid(name))
			return false;
		
		SkillFx skillFx = DataLoad.Instance.GetSkillFx(name);
		if (null == skillFx)
			return false;
		
		if (false == StringHelper.Valid(skillFx.path))
			return false;
		
		Fx fx = DataLoad.Instance.GetFx(skillFx.path);
		if (null == fx)
			return false;

		if (skillFx.fxType == FxType.Trace || skillFx.fxType == FxType.FixedTrace)
		{
			if (false == StringHelper.Valid(skillFx.initBindPoint) ||
			    false == StringHelper.Valid(skillFx.endBindPoint))
				return false;
		}
		else
		{
			if (false == StringHelper.Valid(skillFx.initBindPoint) &&
			    false == StringHelper.Valid(skillFx.endBindPoint))
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Applies the same checks as ValidFxName.
	/// </summary>
	protected bool ValidEffectNameAndPrintLog(string name)
	{
		if (false == StringHelper.Valid(name))
			return false;
		
		SkillFx skillFx = DataLoad.Instance.GetSkillFx(name);
		if (null == skillFx)
			return false;
		
		if (false == StringHelper.Valid(skillFx.path))
			return false;
		
		Fx fx = DataLoad.Instance.GetFx(skillFx.path);
		if (null == fx)
			return false;
		
		if (skillFx.fxType == FxType.Trace || skillFx.fxType == FxType.FixedTrace)
		{
			if (false == StringHelper.Valid(skillFx.initBindPoint) ||
			    false == StringHelper.Valid(skillFx.endBindPoint))
				return false;
		}
		else
		{
			if (false == StringHelper.Valid(skillFx.initBindPoint) &&
			    false == StringHelper.Valid(skillFx.endBindPoint))
				return false;
		}
		
		return true;
	}
	
	protected Transform GetBindPoint(Transform trans,string strPoint)
	{
		if (false == StringHelper.Valid(strPoint))
	    {
	    	return null;
	    }
	    // Trimming lets names with stray spaces in the data still match.
	    strPoint = strPoint.Trim();
	    return trans.GetBestAllChild(strPoint);
	}
	
	protected void ScaleEffectToTarget(PSEffect effect,float targetScale)
	{
		if (null == effect)
			return;
		if (0 == effect.transform.childCount)
			return;
		// The effect remembers its applied scale, so only the ratio is applied. An effect at 1
		// asked for 1.5 grows by 1.5, and a later request for 3 grows it by 2 more.
		float baseScale = effect.scale;
		float extraScale = targetScale / baseScale;
		effect.scale = targetScale;
		ScaleEffect(effect.transform.GetChild(0).gameObject,extraScale);
	}
	
	private void ScaleEffect(GameObject objEffect,float scale)
	{
		if (null == objEffect)
			return;
		objEffect.MulLocalScale(scale);
		foreach (ParticleSystem item in objEffect.GetComponentsInChildren<ParticleSystem>(true))
		{
			// Start size and speed are multiplied along with the transform, so emitted particles
			// match the new scale.
			item.startSize *= scale;
			item.startSpeed *= scale;
		}
	}
	
	protected float GetEffectDelay(SkillFx skillFx,Fx fx)
	{
		float ret = 0.0f;
		// Either argument may be null and then adds nothing.
		if (null != skillFx)
			ret += skillFx.startDelay;
		if (null != fx)
			ret += fx.delay;
		return ret;
	}
}
