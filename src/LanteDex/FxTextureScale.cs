/*
 * Pulses the main texture's scale around the middle of _scaleRange and keeps it centred, adding
 * the offset returned by MTFunction.SimpleHarmonic. It edits the shared material, so every
 * renderer using it changes too.
 */
using UnityEngine;

namespace LanteDex
{
    /// <summary>
    /// 纹理缩放
    /// </summary>
	public class FxTextureScale : MonoBehaviour
	{
        [SerializeField]
        private Vector2 _scaleRange;  // x = min, y = max
        [SerializeField]
        private float _cycle;         // 缩放周期

        private float _startTimePoint;
        private Material _material;
        private float _amplitude;
        private float _initScale;

        private void Awake()
        {
            _material = renderer.sharedMaterial;
            if (null == _material)
                return;

            // For example, a range of (0.8, 1.2) gives a centre scale of 1.0 and an amplitude of
            // 0.2.
            _initScale = 0.5f * (_scaleRange.y + _scaleRange.x);
            _amplitude = 0.5f * (_scaleRange.y - _scaleRange.x);
            MaterialSetScale(ref _material, _initScale);
        }

        private void Start()
        {
            _startTimePoint = Time.time;
        }

        private void Update()
        {
            if (null == _material)
                return;

            float scale = _initScale + MTFunction.SimpleHarmonic(Time.time - _startTimePoint, _amplitude, _cycle);
            MaterialSetScale(ref _material, scale);
        }
        
        private void MaterialSetScale(ref Material mat, float scale)
        {
            mat.SetTextureScale("_MainTex", new Vector2(scale, scale));
            // The offset keeps the texture centred: scale 0.8 gives offset 0.1, so the visible UVs
            // run from 0.1 to 0.9.
            mat.SetTextureOffset("_MainTex", new Vector2(0.5f * (1.0f - scale), 0.5f * (1.0f - scale)));
        }
	}
}
