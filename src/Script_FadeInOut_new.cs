/*
 * Fades the alpha of child renderers' _Color and _TintColor along a repeating timeline. Alpha is
 * hidden until FadeInStartAt, rises linearly over FadeInLast, stays full until FadeOutStartAt,
 * falls over FadeOutLast, then stays hidden for FadeLoopInterval. This repeats FadeLoopCount
 * times, or forever when the count is 0. UseAlpha scales the result by FadeAlpha/255. Awake
 * snapshots the public settings into the hidden fields. Reset copies them back, which OnEnable
 * does when IsAutoPlayOnEnable is set, so the timeline restarts from the elapsed value captured in
 * Awake.
 */
using UnityEngine;

//ご注意：3D用
//[Must Read]
//typeが3Dのオブジェクトに使う、FadeAlpha値は0～255の範囲
//FadeAlpha value is 0 to 255 range, For 3D object
public class Script_FadeInOut_new : MonoBehaviour
{
    private const int MaxAlpha = 255;

    public bool UseFadeInOut = true;

    public float FadeInStartAt = 0;
    public float FadeInLast = 1;
    public float FadeOutStartAt = 2;
    public float FadeOutLast = 1;
    public int FadeLoopCount = 1;
    public float FadeLoopInterval = 2;

    public bool UseAlpha = true;
    public float FadeAlpha = 128;

    /// <summary>
    /// Accumulated in Update; the timeline position is this value taken modulo one cycle.
    /// </summary>
    private float m_Elapse;

    /// <summary>
    /// true이면 GameTime 대신 Time.deltaTime으로 경과 시간을 계산함
    /// </summary>
    public bool ignoreTimeScale = false;

    public bool IsAutoPlayOnEnable = false;

    #region HideInInspector
    /// <summary>
    /// Snapshot of the inspector values filled by Memory in Awake and restored by Reset.
    /// </summary>
    [HideInInspector]
    public bool _UseFadeInOut = true;

    [HideInInspector]
    public float _FadeInLast = 1;
    [HideInInspector]
    public float _FadeOutStartAt = 2;
    [HideInInspector]
    public float _FadeOutLast = 1;
    [HideInInspector]
    public int _FadeLoopCount = 1;
    [HideInInspector]
    public float _FadeLoopInterval = 2;

    [HideInInspector]
    public bool _UseAlpha = true;
    [HideInInspector]
    public float _FadeAlpha = 128;
    [HideInInspector]
    public float _FadeInStartAt;
    [HideInInspector]
    private float _m_Elapse;
    #endregion

    void Awake()
    {
        Memory();
    }

    void OnEnable()
    {
        // Without this flag, re-enabling keeps the current m_Elapse and resumes mid-timeline.
        if (IsAutoPlayOnEnable)
        {
            Reset();
        }
    }

    public void Reset()
    {
        UseFadeInOut = _UseFadeInOut;

        FadeInStartAt = _FadeInStartAt;
        FadeInLast = _FadeInLast;
        FadeOutStartAt = _FadeOutStartAt;
        FadeOutLast = _FadeOutLast;
        FadeLoopCount = _FadeLoopCount;
        FadeLoopInterval = _FadeLoopInterval;
        UseAlpha = _UseAlpha;
        FadeAlpha = _FadeAlpha;
        m_Elapse = _m_Elapse;
    }

    void Memory()
    {
        _UseFadeInOut = UseFadeInOut;

        _FadeInStartAt = FadeInStartAt;
        _FadeInLast = FadeInLast;
        _FadeOutStartAt = FadeOutStartAt;
        _FadeOutLast = FadeOutLast;
        _FadeLoopCount = FadeLoopCount;
        _FadeLoopInterval = FadeLoopInterval;
        _UseAlpha = UseAlpha;
        _FadeAlpha = FadeAlpha;
        _m_Elapse = m_Elapse;
    }

    private Renderer[] rds;
    // Use this for initialization
    void Start()
    {
        rds = this.gameObject.GetComponentsInChildren<Renderer>(true);
        // Runs only when fading is on and the fade-in is delayed; UseAlpha plays no part here.
        // Reading .material gives each renderer its own material instance, so shared assets are
        // left unchanged.
        if (UseFadeInOut && FadeInStartAt > 0)
        {
            for (int i = 0; i < rds.Length; i++)
            {
                if (rds[i].material.HasProperty("_Color"))
                {
                    Vector4 c = rds[i].material.GetVector("_Color");
                    c.w = 0;
                    rds[i].material.SetVector("_Color", c);
                }
                if (rds[i].material.HasProperty("_TintColor"))
                {
                    Vector4 c = rds[i].material.GetVector("_TintColor");
                    c.w = 0;
                    rds[i].material.SetVector("_TintColor", c);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (rds == null)
        {
            return;
        }
        // Time keeps accumulating even when both fade and alpha are off.
        m_Elapse += !ignoreTimeScale ? GameTime.deltaTime : Time.deltaTime;

        if (!UseFadeInOut && !UseAlpha)
        {
            return;
        }
        float Factor = 0.0f;

        if (UseFadeInOut)
        {
            // If fade-in and fade-out overlap, the materials are left untouched this frame.
            if (FadeOutStartAt < FadeInStartAt + FadeInLast)
            {
                return;
            }
            float jl = FadeOutStartAt + FadeOutLast + FadeLoopInterval;
            // Guards the division and modulo below against a zero or negative cycle length.
            if (jl <= 0)
            {
                return;
            }

            // After FadeLoopCount full cycles, Factor stays 0 and the objects end invisible. With
            // the defaults, jl = 2 + 1 + 2 = 5, so the effect ends after 5 s.
            if (FadeLoopCount != 0 && m_Elapse >= jl * FadeLoopCount)
            {
            }
            else
            {
                // Position within the current cycle; for example, m_Elapse 7.3 with jl 5 gives 7.3
                // − 1 × 5 = 2.3.
                float TimePos = m_Elapse - (int)(m_Elapse / jl) * jl;

                //如果TimePos<FadeInStartAt，则表示动画尚未播放，透明度为0
                if (TimePos < FadeInStartAt)
                {
                    Factor = 0;
                }
                //如果TimePos在FadeIn范围呢？做个计算透明度
                else if (TimePos < (FadeInStartAt + FadeInLast))
                {
                    // With FadeInStartAt 0 and FadeInLast 1, TimePos 0.4 gives 0.4; a zero length
                    // jumps straight to full.
                    Factor = FadeInLast > 0 ? ((TimePos - FadeInStartAt) / FadeInLast) : 1;
                }
                //如果TimePos在FadeIn和FadeOut之间，透明度为1
                else if (TimePos < FadeOutStartAt)
                {
                    Factor = 1;
                }
                //如果TimePos在Fadeout范围呢？做个计算透明度
                else if (TimePos < (FadeOutStartAt + FadeOutLast))
                {
                    // With FadeOutStartAt 2 and FadeOutLast 1, TimePos 2.25 gives 0.75.
                    Factor = FadeOutLast > 0 ? 1.0f - ((TimePos - FadeOutStartAt) / FadeOutLast) : 0.0f;
                }
                else if (TimePos < jl)
                {
                    Factor = 0;
                }
            }
        }
        float UseAlphaFactor = 1.0f;
        if (UseAlpha)
        {
            // FadeAlpha 128 gives a ceiling of about 0.502; combined with a Factor of 0.4, alpha
            // is about 0.2.
            UseAlphaFactor = FadeAlpha / MaxAlpha;
        }
        if (UseFadeInOut)
        {
            UseAlphaFactor *= Factor;
        }

        // Only the w component is overwritten, so the RGB read from each property is kept.
        for (int i = 0; i < rds.Length; i++)
        {
            if (rds[i].material.HasProperty("_Color"))
            {
                Vector4 c = rds[i].material.GetVector("_Color");
                c.w = UseAlphaFactor;
                rds[i].material.SetVector("_Color", c);
            }
            if (rds[i].material.HasProperty("_TintColor"))
            {
                Vector4 c = rds[i].material.GetVector("_TintColor");
                c.w = UseAlphaFactor;
                rds[i].material.SetVector("_TintColor", c);
            }
        }
    }
}
