/*
 * Sets the render queue of the shared material on each direct child's renderer to Depth, in Start
 * and then every frame, unless runOnlyOnce disables the component during play.
 */
using UnityEngine;
/// <summary>
/// 控制在此脚本父子到下面的所有子对象，并修改材质球渲染队列
/// </summary>
public class EffectSetRenderQue : MonoBehaviour {
	public bool  runOnlyOnce;
	public int Depth = 1;
	void  Start (){
		Update();
	}


	void  Update (){
		for(int i=0;i  <  transform.childCount;i++)
		{
			GameObject go = transform.GetChild(i).gameObject;
			if(go.renderer != null && go.renderer.sharedMaterial != null)
				go.renderer.sharedMaterial.renderQueue = Depth;

			if( runOnlyOnce  &&  Application.isPlaying)
				enabled = false;
		}
	}
}
