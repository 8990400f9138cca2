/*
 * Keeps every material on the child renderers found in Start at its shader's render queue plus
 * mRendererQueue, reapplying this each frame, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetRenderQueue : MonoBehaviour {
	public int mRendererQueue = 0;
    private Renderer[] mRd;
	// Use this for initialization
	void Start () {
        mRd = this.GetComponentsInChildren<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
        if (mRd != null && mRd.Length>0)
        {
            foreach (Renderer r in mRd)
            {
                if (r != null && r.sharedMaterials != null && r.sharedMaterials.Length > 0)
                {
                    foreach (Material m in r.sharedMaterials)
                    {
                        // sharedMaterials changes the material assets themselves, so other
                        // renderers using them shift too; shader queue 3000 with offset 5 gives
                        // 3005.
                        m.renderQueue = m.shader.renderQueue + mRendererQueue;
                    }
                }
            }
        }
	}
}
