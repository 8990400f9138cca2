/*
 * Lets a drag turn and raise a target transform. OnDrag adds drag amounts to running totals, and
 * RePosition rebuilds position and rotation from those totals each time.
 */
using UnityEngine;

public class PlayerScrutinizeControl : MonoBehaviour{
	
	
	Transform TargetPlayer = null;
	
	//触摸值
	float m_xDistance = 0.0f;
	float m_yDistance = 0.0f;
	
	//旋转角度
	float m_Rotation = 0.0f;
	
	//初始值
	Quaternion m_BeginRotation = new Quaternion(0, 1 ,0, 0);
	
	//最远点
	Vector3 m_Far = new Vector3(0f, 2.0f, 5f);
	//最近点点
	Vector3 m_Top = new Vector3(0f, 0.1f, 0f);
	//默认值
	Vector3 m_Bottom = new Vector3(0f, 0, 0f);
	
	
	//垂直系数
	float m_Vertical = 100;
	
	//初始化查看玩家
	public void InitScrutinize(Transform target)
	{
		TargetPlayer = target;
		if(TargetPlayer != null)
		{
			m_BeginRotation = TargetPlayer.localRotation;
		}
		m_Rotation = 0.0f;
		
	}
	
	void OnDrag(Vector2 delta)
	{
		if(TargetPlayer == null)
		{
			return;
		}
		if(Input.touchCount > 1)
		{
			return;
		}
		// The larger axis of each drag wins, so a drag changes either the angle or the height,
		// never both.
		if(Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
		{
			m_Rotation += delta.x;
		}
		else
		{
			float percent = delta.y;
			// A vertical drag of 50 adds 0.5. With m_xDistance at 0, that gives localPosition (0,
			// 0.05, 0).
			m_yDistance += percent/m_Vertical;
		}
		RePosition();
		
	}
	
	
	
	void RePosition()
	{
		m_xDistance = Mathf.Clamp(m_xDistance, 0.0f, 1.0f);
		m_yDistance = Mathf.Clamp(m_yDistance ,0.0f, 1.0f);
		
		Vector3 viewTop = Vector3.Lerp(m_Top,m_Far,m_xDistance);
		Vector3 viewBottom = Vector3.Lerp(m_Bottom,m_Far,m_xDistance);
		
		TargetPlayer.localPosition = Vector3.Lerp(viewBottom, viewTop, m_yDistance);
		
		// Resetting first makes m_Rotation an absolute angle from the start pose rather than a
		// step added to last frame.
		TargetPlayer.localRotation = m_BeginRotation;
		
		TargetPlayer.RotateAround(TargetPlayer.position,Vector3.down, m_Rotation);
	}
	
}
