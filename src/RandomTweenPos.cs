/*
 * While enabled, a coroutine keeps cloning the TweenPosition template under the template's parent.
 * Each clone starts at a random point inside the X/Y bounds and tweens sideways by a random
 * distance. The coroutine then waits Density seconds before making the next clone. Disabling stops
 * every coroutine on this component.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 在指定区域内随机生成并播放位移动画
/// </summary>
public class RandomTweenPos : MonoBehaviour 
{
	[SerializeField]
	private TweenPosition _TweenPos;		//数据模板
	public  int YMax;						//y最大
	public  int YMin;						//y最小
	public  int XMax;						//x最大
	public  int XMin;						//x最小
	public  int XtranslationMax;			//x移动最大
	public  int XtranslationMin;			//x移动最小
	public  int speedMax;					//速度最大
	public  int speedMin;					//速度最小
	public  float Density;					//随机播放密度

	void OnEnable()
	{
		StartCoroutine(Shot()); 
	}
	
	void OnDisable( )
	{
		StopAllCoroutines( );
	}
	
	IEnumerator Shot()
	{
		if (null == _TweenPos)
		{
			yield break;
		}
		while(true)
		{
			TweenPosition NewTp = Instantiate(_TweenPos) as TweenPosition;
		
			if (null == NewTp)
			{
				yield break;
			}
		
			NewTp.transform.parent = _TweenPos.transform.parent;
		
			NewTp.transform.localScale = Vector3.one;
		
			// Random.Range with int arguments excludes the upper bound, so XMin 0 and XMax 100
			// give x values from 0 to 99.
			Vector3 v = new Vector3(Random.Range(XMin, XMax), Random.Range(YMin, YMax), 0);
			
		
		
			Vector3 v1 = new Vector3(v.x + Random.Range(XtranslationMin, XtranslationMax), v.y, 0);
		
			NewTp.transform.localPosition = v;
			NewTp.from = v;
			NewTp.to = v1;
			// A random integer from the speed range is scaled by 0.01 into seconds. For example, a
			// value of 150 gives a tween lasting 1.5 s.
			NewTp.duration = Random.Range(speedMax, speedMin)*0.01f;
			
			NewTp.SetActiveEx(true);
		
			yield return  new WaitForSeconds(Density);
		}
	}
}
