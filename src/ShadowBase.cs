/*
 * Base for shadow components. Awake takes map info from the PSEctypeCommon singleton, or from
 * PSArenaCommon when that is null, for subclasses to read in Reset. GetBoxCollider finds the
 * collider that sizes the shadow.
 */
using UnityEngine;

public class ShadowBase : MonoBehaviour
{
    public enum ShadowType
    {
        Projector,
        Quad,
    }

    protected const float DEFAULT_INTENSITY = 1f;
    protected PSMapInfo _mapInfo;

    public virtual void Reset()
    { }

    protected virtual void Awake()
    {
        _mapInfo = CsharpSingleton<PSEctypeCommon>.Instance.mapInfo;

        if (null == _mapInfo)
        {
            _mapInfo = CsharpSingleton<PSArenaCommon>.Instance.mapInfo;
        }
    }

    /// <summary>
    /// Prefers the collider of the role on an enclosing PSEffect; "as" yields null if it isn't a
    /// box, falling back to a BoxCollider on this object or its ancestors. The result may be null.
    /// </summary>
    protected BoxCollider GetBoxCollider()
    {
        BoxCollider boxCollider = null;

        PSEffect effect = GetComponentInParent<PSEffect>();
        if (null != effect)
        {
            PSBattleRole selectRole = effect.role;

            if (null != selectRole)
            {
                boxCollider = selectRole.collider as BoxCollider;
            }
        }

        if (null == boxCollider)
        {
            boxCollider = GetComponentInParent<BoxCollider>();
        }

        return boxCollider;
    }
}
