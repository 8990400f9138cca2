/*
 * Drives a showcase character. Start attaches a shadow effect unless a shadow child already
 * exists, then loops: "Win" plays for its full length, then "Idle" for a random wait. PlayWin and
 * PlayIdle stop that loop and hold one animation. When a shadow is created, a "Bottom Point"
 * object serves as its anchor, kept under "Bip01 Footsteps" each frame. Disabling returns to Idle
 * and removes this component.
 */
using UnityEngine;
using System.Collections;

public class ShowSelfControl : MonoBehaviour
{
    private Transform _mTrans;
    private PSRoleAnim _roleAnim;
    private Transform _bottomPoint;
    private Transform _bip01FootstepsPoint;
    private Transform _transShadowEffect;
    private string _shadowEffectName;

    private void Awake()
    {
        _mTrans = transform;
        _roleAnim = GetComponent<PSRoleAnim>();
    }

    private void Start()
    {
        PlayShadowEffect();
        AutoShow();
    }

    private void Update()
    {
        UpdateBottomPoint();
    }

    private void AutoShow()
    {
        StartCoroutine(Show_Win());
    }

    public void PlayWin()
    {
        StopAllCoroutines();
        _roleAnim.Play("Win");
    }

    public void PlayIdle()
    {
        StopAllCoroutines();
        _roleAnim.Play("Idle");
    }

    private IEnumerator Show_Win()
    {
        _roleAnim.Play("Win");
        yield return new WaitForSeconds(_roleAnim.GetAnimLength("Win"));
        // Win and Idle start each other in turn, so the cycle lasts until coroutines are stopped.
        StartCoroutine(Show_Idle());
    }

    private IEnumerator Show_Idle()
    {
        _roleAnim.Play("Idle");
        // The int overload excludes the maximum, so the wait is a whole number from 10 to 24
        // seconds.
        yield return new WaitForSeconds(Random.Range(10, 25));
        StartCoroutine(Show_Win());
    }

    private void OnDisable()
    {
        _roleAnim.Play("Idle");
        StopAllCoroutines();
        // Removes only this component, so re-enabling the object does not resume the show.
        Destroy(this);
    }

    private void OnDestory()
    {
        _roleAnim.Play("Idle");
        StopAllCoroutines();
    }

    private void InitBottomPoint()
    {
        // FindChild looks at direct children; the bottom point is parented alongside "BeHit Point"
        // and raised 0.1 in world height.
        Transform trans = _mTrans.FindChild("BeHit Point");
        if (null == trans) { return; }

        _bip01FootstepsPoint = _mTrans.GetAllChild("Bip01 Footsteps");
        _bottomPoint = new GameObject("Bottom Point").transform;

        TransformExtensions.InitParentAndTransform(_bottomPoint, trans.parent);
        _bottomPoint.AddWorldPosY(0.1f);
    }

    private void UpdateBottomPoint()
    {
        // Tracking runs only when this script created the shadow, and only when the footsteps bone
        // was found.
        if (null != _transShadowEffect) { return; }
        if (null == _bip01FootstepsPoint) { return; }

        _bottomPoint.position = _bip01FootstepsPoint.position;
        // Keeps the feet's horizontal position but pins height to 0.1 above this object's origin.
        _bottomPoint.SetWorldPosY(_mTrans.GetWorldPosY() + 0.1f);
    }

    private void PlayShadowEffect()
    {
        PSMapInfo mapInfo = CsharpSingleton<PSArenaCommon>.Instance.mapInfo;
        // Only arena map info is consulted here, and only a Quad shadow type selects the quad;
        // everything else uses the projector.
        if (null != mapInfo && mapInfo.shadowType == ShadowBase.ShadowType.Quad)
        {
            _shadowEffectName = "ShadowQuad";
        }
        else
        {
            _shadowEffectName = "ShadowProjector";
        }

        _transShadowEffect = _mTrans.FindChild(_shadowEffectName);

        if (null == _transShadowEffect)
        {
            InitBottomPoint();

            // The effect is fetched under the same name that was searched for, and anchored on the
            // bottom point.
            PSEffect ef = CsharpSingleton<PSEffectManager>.Instance.GetEffect(_shadowEffectName, true);
            ef.Play(_mTrans, _bottomPoint, float.PositiveInfinity, 0.0f, _bottomPoint);
        }
    }
}
