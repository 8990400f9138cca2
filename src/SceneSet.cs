using UnityEngine;

/// <summary>
/// 场景属性设置
/// </summary>
public class SceneSet : MonoBehaviour
{
	public float CameraAngle;
	public int LayerCull;
	public float CullDistances;

	// Use this for initialization
	void Start ()
	{
		//场景小物体视距裁剪
		//在每层的基础上增加了视距裁剪权限控制
		float[] flt = new float[32];
		// LayerCull must be 0–31. Every other layer gets 0, which falls back to the camera's far
		// clip plane. This replaces any distances already set on the main camera.
		flt [LayerCull] = CullDistances;
		Camera.main.layerCullDistances = flt;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
