/*
 * Sets the render queue of the shared material on each direct child's renderer to 3000 + Depth ×
 * 5, either every frame or only once.
 */
using UnityEngine;

public class SetEmitterDepth : MonoBehaviour
{
    public bool runOnlyOnce;

    public int Depth = 1;

    private void Start()
    {
        // Depth 1 becomes 3005. The field itself is overwritten and holds the queue value
        // afterwards. Calling Update here applies it before the first frame.
        this.Depth = 3000 + this.Depth * 5;
        this.Update();
    }

    private void Update()
    {
        for (int i = 0; i < base.transform.childCount; i++)
        {
            GameObject gameObject = base.transform.GetChild(i).gameObject;
            if (gameObject.renderer != null && gameObject.renderer.sharedMaterial != null)
            {
                // sharedMaterial is the material asset shared by every renderer that uses it, so
                // the queue changes for all of them.
                gameObject.renderer.sharedMaterial.renderQueue = this.Depth;
            }
            if (this.runOnlyOnce && Application.isPlaying)
            {
                base.enabled = false;
            }
        }
    }
}
