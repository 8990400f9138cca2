/*
 * Tints a role's model while this component is enabled. Awake looks up two shaders by name.
 * OnEnable switches the model's material to the transparent colour shader and sets _Color, and
 * OnDisable switches it back to the texture shader. Each handler does nothing when the material or
 * its shader is missing.
 */
using UnityEngine;

public class ChangeRoleColor : MonoBehaviour
{
    private Shader _initShader = null;
    private Shader _changeShader = null;
    [SerializeField]
    private Color _changeColor = Color.white;

	// Use this for initialization
	private void Awake ()
    {
        _initShader = Shader.Find("Velvovik/Unlit/Texture");
        _changeShader = Shader.Find("Velvovik/Unlit/Transparent(Color)");
    }
    private void OnEnable()
    {
        var mat = GetMaterial();
        if (null != mat && null != _changeShader)
        {
            mat.shader = _changeShader;
            mat.SetColor("_Color", _changeColor);
        }
    }
    private void OnDisable()
    {
        var mat = GetMaterial();
        if (null != mat && null != _initShader)
        {
            mat.shader = _initShader;
        }
    }

    /// <summary>
    /// Walks from the nearest PSEffect on this object or a parent to its role, then to the role's
    /// child of the same name, then to that child's own same-named child; any missing link returns
    /// null.
    /// </summary>
    private Material GetMaterial()
    {
        var epEffect = GetComponentInParent<PSEffect>();
        if (null == epEffect) return null;
        var roleFllow = epEffect.role;
        if (null == roleFllow) return null;
        var modelTrans = roleFllow.transform.FindChild(roleFllow.name);
        if (null == modelTrans) return null;
        modelTrans = modelTrans.Find(modelTrans.name);
        if (null == modelTrans) return null;
        var roleRenderer = modelTrans.renderer;
        if (null == roleRenderer) return null;
        return roleRenderer.material;
    }
}
