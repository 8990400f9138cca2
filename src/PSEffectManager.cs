/*
 * Pools PSEffect instances per effect name. It reuses an idle effect or a matching singleton, and
 * otherwise builds a new root with the loaded prefab as its child.
 */
using System.Collections.Generic;
using UnityEngine;

public class PSEffectManager : CsharpSingleton<PSEffectManager>
{
	private Dictionary<string,List<PSEffect>> _dicEffect = new Dictionary<string, List<PSEffect>>();
	
	public PSEffect GetEffect(string name,bool isLeft = true)
	{
		if (false == StringHelper.Valid(name))
			return null;
		
		if (false == _dicEffect.ContainsKey(name))
			_dicEffect.Add(name,new List<PSEffect>());
		else if (null == _dicEffect[name])
			_dicEffect[name] = new List<PSEffect>();
		
		List<PSEffect> items = _dicEffect[name];
		PSEffect item;
		for (int i = 0;i < items.Count;i++)
		{
			item = items[i];
			if (null == item)
				continue;
			
			// A singleton on the requested side is returned even while locked, with its pending
			// calls cancelled; otherwise the first unlocked effect is reused.
			if (item.isSingleton && item.isLeft == isLeft)
			{
				item.CancelInvoke();
				item.CancelGameInvoke();
				return item;
			}
			
			if (false == item.isLock)
				return item;
		}
		
		PSEffect newItem = GenerateEffect(name);
		_dicEffect[name].Add(newItem);
		return newItem;
	}

	public void DestroyAllEffect()
	{
		foreach (List<PSEffect> dicItem in _dicEffect.Values)
		{
			if (null == dicItem)
				continue;

			PSEffect item;
			for (int i = 0;i < dicItem.Count;i++)
			{
				item = dicItem[i];
				if (null == item)
					continue;

				Object.Destroy(item.gameObject);
			}
		}
		// Clearing the pool makes the next GetEffect build fresh effects.
		_dicEffect.Clear();
	}
	
	private PSEffect GenerateEffect(string name)
	{
		GameObject root = new GameObject(name);
		GameObject obj = PSLoadPrefab.Instance.InstantiateEffect(name);
		if (null == obj)
			obj = new GameObject(name);
		obj.name = name;
		obj.transform.parent = root.transform;
		// The component is added after the prefab is parented, so PSEffect.Awake finds it as child
		// 0. A failed load gets an empty object of the same name.
		return root.AddComponent<PSEffect>();
	}
}
