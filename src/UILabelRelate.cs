/*
 * On Awake, replaces a sibling UILabel's text with the client tip for _clientTipsId.
 */
using UnityEngine;

public class UILabelRelate : MonoBehaviour 
{
	[SerializeField]
	private string _clientTipsId;
	
	private void Awake()
	{
		UILabel label = GetComponent<UILabel>();
		if(null != label){
			
			label.text = CsharpSingleton<DataLoad>.Instance.GetClientTips(_clientTipsId);
			
		}
	}
}
