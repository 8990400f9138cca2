/*
 * Animates the _TintColor of the shared material. Awake reads the starting colour. Update sets
 * each enabled channel from its curve at the seconds since Start, and disabled channels keep their
 * start values. Every renderer sharing the material is affected.
 */
using UnityEngine;

public class Particles_Additive_Color_Anim : MonoBehaviour
{
    [SerializeField]
    protected  bool _changColorR;
    [SerializeField]
    protected  AnimationCurve _curveColorR;
    [SerializeField]
    protected bool _changColorG;
    [SerializeField]
    protected  AnimationCurve _curveColorG;
    [SerializeField]
    protected  bool _changColorB;
    [SerializeField]
    protected AnimationCurve _curveColorB;
    [SerializeField]
    protected  bool _changColorA;
    [SerializeField]
    protected AnimationCurve _curveColorA;

    protected  float _startTimePoint;
    protected  Material _material;
    protected  Color _color;

    private void Awake()
    {
        _material = GetMaterial(renderer);
        _color = _material.GetColor("_TintColor");
    }
    private void Start()
    {
        _startTimePoint = Time.time;
    }

    private void Update()
    {
        // Past a curve's last key, the value follows that curve's wrap mode.
        float t = Time.time - _startTimePoint;
        if (_changColorR && null != _curveColorR)
            _color.r = _curveColorR.Evaluate(t);
        if (_changColorG && null != _curveColorG)
            _color.g = _curveColorG.Evaluate(t);
        if (_changColorB && null != _curveColorB)
            _color.b = _curveColorB.Evaluate(t);
        if (_changColorA && null != _curveColorA)
            _color.a = _curveColorA.Evaluate(t);
        _material.SetColor("_TintColor", _color);
    }

    protected Material GetMaterial(Renderer renderer)
    {
        return renderer.sharedMaterial;
    }
}
