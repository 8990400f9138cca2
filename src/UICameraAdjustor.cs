/*
 * In Awake, if the screen is narrower than 3:2 (960/640 = 1.5), the camera's viewport height is
 * set to deviceRatio / 1.5 and centred vertically. A 4:3 screen, for example, gets height 0.889
 * with bands of about 0.056 at the top and bottom. Wider screens keep their viewport unchanged.
 */
using UnityEngine;

public class UICameraAdjustor : MonoBehaviour {
	//设备参照分辨率,以960x640为标准
	private float standard_width = 960f;					
	private float standard_height = 640f;					
	void Awake()
	{
		SetCameraSize();
	}
	//等比设定相机视野位置
	void SetCameraSize()
	{

		float normalizedViewPortHeight = 0;			
		float IphoneRatio = standard_width/standard_height;			
		float deviceRatio = (float)Screen.width/(float)Screen.height;		
		if(deviceRatio < IphoneRatio)				
		{
			normalizedViewPortHeight = deviceRatio / IphoneRatio;			
		
			Rect viewPortRect = new Rect(0, (1 - normalizedViewPortHeight)/ 2 , 1, normalizedViewPortHeight);
			
			camera.rect = viewPortRect;
		}

	}
	
}
