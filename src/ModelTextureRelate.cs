/*
 * On Awake, gives the attached renderer's shared material a model texture looked up by
 * _modelTextureName, but only when it has none yet.
 */
using UnityEngine;

public class ModelTextureRelate : MonoBehaviour 
{
	[SerializeField]
	private string _modelTextureName;
	
	private Material _sharedMaterial;
	
	private void Awake()
	{
		_sharedMaterial = GetSharedMaterial();
		
		
		SetSharedMaterialTexture();
	}
	
	private Material GetSharedMaterial()
	{
		Renderer renderer = base.renderer;
		if(null == renderer){
			
			return null;
		}
		return renderer.sharedMaterial;
	}
	
	private void SetSharedMaterialTexture()
	{
		if(null == _sharedMaterial){
			
			return;
		}
		if(null != _sharedMaterial.mainTexture){
			
			return;
		}
		// Because the material is shared, every renderer using it shows this texture.
		_sharedMaterial.mainTexture = CsharpSingleton<PSLoadPrefab>.Instance.GetModelTexture(_modelTextureName);
		
	}
}
