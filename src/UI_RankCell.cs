using UnityEngine;

/// <summary>
/// Empty cell behaviour for rank rows; it holds no state.
/// </summary>
public class UI_RankCell : MonoBehaviour
{
	#region methods

	#region UNITY消息
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
	#endregion
	#endregion
}
