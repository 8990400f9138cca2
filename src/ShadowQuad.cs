/*
 * Quad shadow: Reset sets the child renderer material's alpha from map intensity, or the default,
 * and scales the renderer uniformly to the owner's box footprint. Update turns the quad every
 * frame to the angle the map gives for its current position.
 */
using UnityEngine;

public class ShadowQuad : ShadowBase
{
    private Transform _mTrans;
    private Renderer _renderer;

    public ShadowQuad()
        : base()
    { }

    public override void Reset()
    {
        base.Reset();

        if (null != _mapInfo)
        {
            SetIntensity(_renderer, _mapInfo.shadowIntensity);
        }
        else
        {
            SetIntensity(_renderer, DEFAULT_INTENSITY);
        }

        SetSize(_renderer);
    }

    protected override void Awake()
    {
        base.Awake();

        _mTrans = transform;
        _renderer = GetComponentInChildren<Renderer>();
    }

    private void Update()
    {
        if (null != _mapInfo)
        {
            _mTrans.localEulerAngles = _mapInfo.GetAngle(_mTrans.position);
        }
    }

    private void SetIntensity(Renderer render, float intensity)
    {
        if (null == render)
        {
            return;
        }

        Material material = render.GetMaterial();

        if (null == material)
        {
            return;
        }

        Color color = material.color;
        // Intensity is used directly as alpha, so 1 is fully opaque.
        color.a = intensity;
        material.color = color;
    }

    private void SetSize(Renderer render)
    {
        if (null == render)
        {
            return;
        }

        BoxCollider boxCollider = GetBoxCollider();

        if (null == boxCollider) { return; }

        Vector3 size = boxCollider.size;
        // Average of width and depth in the collider's local size; a 1.2 by 0.8 box gives a scale
        // of 1.0 on all three axes.
        float localScale = 0.5f * (size.x + size.z);
        render.transform.localScale = new Vector3(localScale, localScale, localScale);
    }
}
