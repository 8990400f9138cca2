/*
 * Widens x scale once on Awake by screen aspect over _defaultWidthHeightRatio; for example, 16:9
 * with the default 1.5 scales x by about 1.185.
 */
using UnityEngine;

public class ScaleFromCamera : MonoBehaviour
{
    [SerializeField]
    private float _defaultWidthHeightRatio = 1.5f;
	// Use this for initialization
	private void Awake ()
    {
        float curScreenRatio = (float)Screen.width / (float)Screen.height;
        float scale = curScreenRatio / _defaultWidthHeightRatio;

        Vector3 lscale = transform.localScale;
        lscale.x = lscale.x * scale;
        transform.localScale = lscale;
	}
}
