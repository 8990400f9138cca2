/*
 * Exposes the inspector-assigned PSSceneNpc array through a read-only property.
 */
using UnityEngine;

public class PSSceneInfo : MonoBehaviour 
{
	#region Property
	public PSSceneNpc[] sceneNpcs
	{
		get
		{
			return _sceneNpcs;
		}
	}
	[SerializeField] private PSSceneNpc[] _sceneNpcs;
	#endregion
}
