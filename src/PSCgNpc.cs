/*
 * Builds an NPC model for a cutscene role when Start runs, if the cgInfo says this role type is
 * needed or force-generate is checked. The prefab goes under _mTrans, is scaled and may get a
 * shadow; the object then stays hidden until Show.
 */
using UnityEngine ;


public class PSCgNpc : PSCgRole
{
	//checktag 是否强制生成实例
	[SerializeField] private bool _isForceGenerate ;
	//checktag 是否显示阴影
	[SerializeField] private bool _isShowShadow ;
	
	//描述角色动画的信息
	private PSCgInfo _cgInfo ;

	public PSCgNpc()
	{
	}

	/// <summary>
	/// Read only in Start, so it must be assigned before Start to matter.
	/// </summary>
	public PSCgInfo cgInfo
	{
		set
		{
			_cgInfo = value ;
		}
	}
	
	public override void Show()
	{
		gameObject.SetActive(true) ;
	}
	
	public override void Hide()
	{
		gameObject.SetActive(false) ;
	}
	
	#region MonoBehaviour
	protected override void Start()
	{
		//只有在播放过程中才把角色实例化
		if( null != _cgInfo && _cgInfo.IsNeed(_cgRoleType) || _isForceGenerate )
		{
			// Since && binds before ||, force-generate builds the model even with no cgInfo.
			GenerateNpc() ;
		}
		
		base.Start() ;
		
		// Deactivated after base.Start, so it stays invisible until Show.
		gameObject.SetActive(false) ;
	}
	#endregion
	
	//生成角色实例
	private void GenerateNpc()
	{
		if( !_prefabName.Valid() )
		{
			return ;
		}
		
		GameObject tmpObject = null ;
		if( _editorMode )
		{
			// Editor mode loads the prefab asset by path and clones it.
			tmpObject = Resources.LoadAssetAtPath("Assets/" + prefabPath + _prefabName + ".prefab", typeof(GameObject)) as GameObject ;
			if( null != tmpObject )
			{
				tmpObject = GameObject.Instantiate(tmpObject) as GameObject ;
			}
		}
		else
		{
			tmpObject = PSLoadPrefab.Instance.InstantiateModel(_prefabName) ;
		}
		if( null == tmpObject )
		{
			return ;
		}
		tmpObject.name = _prefabName ;
		tmpObject.transform.parent = _mTrans ;
		tmpObject.transform.InitLocalTransform() ;
		tmpObject.transform.SetLocalScale(_modelScale) ;
		
		//生成对应的阴影
		if( _isShowShadow )
		{
			GenerateShadow() ;
		}
	}
	
	private void GenerateShadow()
	{
		string shadowName = null ;
		//平铺的地表也需要quad
		PSMapInfo mapInfo = PSEctypeCommon.Instance.mapInfo ;
		// A null map info falls back to the projector shadow.
		if( null != mapInfo && mapInfo.shadowType == ShadowBase.ShadowType.Quad )
		{
			//checktag if 平铺的地表
			shadowName = "ShadowQuad" ;
		}
		else
		{
			shadowName = "ShadowProjector" ;
		}
		PSEffect shadowObject = PSEffectManager.Instance.GetEffect(shadowName, _isLeft) ;
		if( null == shadowObject )
		{
			return ;
		}
		
		// An infinite duration means no timer ends the shadow.
		shadowObject.Play(_mTrans, _mTrans, float.PositiveInfinity, 0f, _mTrans) ;
	}
}
