/*
 * Sets up a child Projector as a shadow when Reset is called. Map info picks either a free
 * projector with height and clip from the map, or an intensity-based clip and field of view. The
 * result is then scaled by the owner's box collider. Awake records the projector's starting field
 * of view so a free projector returns to it.
 */
using UnityEngine;

public class ShadowProjector : ShadowBase
{
    private Projector _projector;
    private float _baseFieldOfView;

    public ShadowProjector()
        : base()
    { }

    public override void Reset()
    {
        base.Reset();

        // Without map info, the default intensity of 1 is used.
        if (null != _mapInfo)
        {
            // A free projector takes its height and far clip from the map and keeps its original
            // field of view.
            if (_mapInfo.isFreeProjector)
            {
                _projector.transform.SetLocalPosY(_mapInfo.projectorHeight);
                _projector.farClipPlane = _mapInfo.projectorFarClipPlane;
                _projector.fieldOfView = _baseFieldOfView;
            }
            else
            {
                SetIntensity(_projector, _mapInfo.shadowIntensity);
            }
        }
        else
        {
            SetIntensity(_projector, DEFAULT_INTENSITY);
        }

        SetSize(_projector);
    }

    protected override void Awake()
    {
        base.Awake();
        _projector = GetComponentInChildren<Projector>();
        if (null != _projector)
        {
            _baseFieldOfView = _projector.fieldOfView;
        }
    }

    private void SetIntensity(Projector projector, float intensity)
    {
        if (null == projector)
        {
            return;
        }

        // Intensity 1 gives far clip 10 and field of view 20; 0.5 gives 7.5 and 17.5.
        projector.farClipPlane = 5f + 5f * intensity;
        projector.fieldOfView = 15f + 5f * intensity;
    }

    private void SetSize(Projector projector)
    {
        if (null == projector)
        {
            return;
        }

        BoxCollider boxCollider = GetBoxCollider();

        if (null == boxCollider) { return; }

        Vector3 size = boxCollider.size;
        // Every Reset branch sets both values first, so these multiplications don't compound
        // across calls. A box of 2 by 1 multiplies the field of view by 1.5.
        projector.farClipPlane *= transform.localScale.y;
        projector.fieldOfView *= 0.5f * (size.x + size.z);
    }
}
