/*
 * Scrolls the UV rect of the UITexture on the same object by SpeedX and SpeedY every frame,
 * keeping its width and height. It does nothing if no UITexture is found in Start.
 */
using UnityEngine;
/// <summary>
/// 控制UITexture的动画
/// </summary>
public class OffsetUVRect : MonoBehaviour {
	
	UITexture _Texture;
	public float SpeedX;//X方向的速度
	public float SpeedY;//y方向的速度
	
	public bool  Loop;//是否循环
	private  float rectX = 0;//x方向的矩形大小
	private  float rectY = 0;//y方向的矩形大小
	
	void  Start (){
		_Texture = GetComponent<UITexture>();
		if (null == _Texture)
		{
			return;
		}
		rectX = _Texture.uvRect.x;
		rectY = _Texture.uvRect.y;
	}

	void  Update (){
		if (null == _Texture)
		{
			return;
		}
		rectX += SpeedX;//X方向的矩形大小逐渐加上速度
		rectY += SpeedY;//y方向的矩形大小逐渐加上速度
		// Each offset wraps at the edges. With SpeedX 0.3 and rectX 0.9, the sum 1.2 resets to 0
		// rather than 0.2. A value below 0 jumps to 1.
		if (rectX > 1)
		{
			rectX = 0.0f;
		}
		if (rectY > 1)
		{
			rectY = 0.0f;
		}
		if(rectX < 0)
		{
			rectX = 1.0f;
		}
		if (rectY < 0)
		{
			rectY = 1.0f;
		}
			
		_Texture.uvRect = new Rect(rectX,rectY,_Texture.uvRect.width,_Texture.uvRect.height);
	}
}
