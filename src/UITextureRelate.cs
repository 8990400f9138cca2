/*
 * Fills the attached UITexture from PSLoadPrefab by _textureName and clears it again, either once
 * per object life (Awake and OnDestroy) or on every enable and disable. _texturePath picks the
 * texture or no-pack route for both steps.
 */
using UnityEngine;

public class UITextureRelate : MonoBehaviour 
{
	public enum TexturePath{
		
		NoPack,
		Texture,
	}
	public enum RelateTime{
		
		Awake,
		OnEnable,
	}
	
	[SerializeField]
	private RelateTime _relateTime;
	[SerializeField]
	private TexturePath _texturePath;
	[SerializeField]
	private string _textureName;
	
	[SerializeField]
	private bool _makePixelPerfect;
	
	private UITexture _uiTexture;
	
	private void Awake()
	{
		// Caching here is required because Unity runs Awake before the first OnEnable, which may
		// call RelateTexture.
		_uiTexture = GetComponent<UITexture>();
		
		if(RelateTime.Awake == _relateTime){
			
			RelateTexture();
		}
	}
	
	private void OnDestroy()
	{
		if(RelateTime.Awake == _relateTime){
			
			UnrelateTexture();
		}
		_uiTexture = null;
	}
	
	private void OnEnable()
	{
		if(_relateTime != RelateTime.OnEnable){
			
			return;
		}
		RelateTexture();
	}
	
	
	private void OnDisable()
	{
		if(_relateTime != RelateTime.OnEnable){
			
			return;
		}
		UnrelateTexture();
	}
	
	
	
	
	private void RelateTexture()
	{
		switch(_texturePath){
		case TexturePath.Texture:
			_uiTexture.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture(_textureName), _makePixelPerfect);
			break;
			
		case TexturePath.NoPack:
			_uiTexture.SetNoPackEx(CsharpSingleton<PSLoadPrefab>.Instance.GetNoPack(_textureName), _makePixelPerfect);
			break;
		}
	}
	
	private void UnrelateTexture()
	{
		switch(_texturePath){
		case TexturePath.Texture:
			// Clearing passes true for pixel-perfect whatever _makePixelPerfect is.
			_uiTexture.SetTextureEx(null, true);
			break;
			
		case TexturePath.NoPack:
			_uiTexture.SetNoPackEx(null, true);
			break;
		}
	}
}
