/*
 * When the object starts, it hides one assigned object and shows another, once.
 */
using UnityEngine;

public class StartHide : MonoBehaviour
{
	[SerializeField]
	private GameObject m_HideObj;

	[SerializeField]
	private GameObject m_ShowObj;

	void Start()
	{
        MTExtensions.SetActiveEx(m_HideObj, false);
        MTExtensions.SetActiveEx(m_ShowObj, true);
	}
}
