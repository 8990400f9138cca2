/*
 * Shows the bread count gained on a cloned icon, which destroys its own object when OnBreadPlayCom
 * is called.
 */
using System;
using UnityEngine;

public class UI_BreadAddIcon : MonoBehaviour
{
	[SerializeField]
	private UILabel _LabelBread;

	public void Init(BreadBuy breadbuy,int breads)
	{
		_LabelBread.SetTextEx( breads.ToString() );
	}
	
	public void OnBreadPlayCom()
	{
		if(gameObject != null)
		{
			UnityEngine.Object.Destroy(gameObject);
		}	
	}
}
