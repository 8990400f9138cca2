/*
 * Cycles a renderer's colour through the Colors array. Each entry blends into the next over
 * ChangeInterval seconds, and the last wraps back to the first. The colour is written to whichever
 * of _Color and _TintColor the material has.
 */
using UnityEngine;

/// <summary>
/// 改变颜色
/// </summary>
public class ColorChange : MonoBehaviour
{
    public  Color[] Colors = new Color[0];
    public  float   ChangeInterval = 1.0f;

    /// <summary>
    /// Counts completed intervals and only grows; it is reduced modulo Colors.Length where it is
    /// used.
    /// </summary>
    private int m_iCurrentIndex = 0;
    private float m_fIntervalTime = 0.0f;

    private bool    m_bHaveColor = false;
    private bool    m_bHaveTintColor = false;
    private Renderer m_Render;

    void Start()
    {
        m_iCurrentIndex = 0;
        m_fIntervalTime = 0.0f;
        m_Render        = gameObject.GetComponent<Renderer>();
        if (m_Render != null)
        {
            m_bHaveColor     = m_Render.material.HasProperty("_Color");
            m_bHaveTintColor = m_Render.material.HasProperty("_TintColor");
            if (m_bHaveColor)
                m_Render.material.SetVector("_Color", (Vector4)Colors[0]);
            if (m_bHaveTintColor)
                m_Render.material.SetVector("_TintColor", (Vector4)Colors[0]);
        }
    }

    void Update()
    {
        // Example with three colours and an interval of 1: at index 4 with 0.5 s elapsed, this is
        // halfway between Colors[1] and Colors[2].
        var ReturnColor = Color.Lerp(Colors[m_iCurrentIndex % Colors.Length], Colors[(m_iCurrentIndex + 1 ) % Colors.Length], m_fIntervalTime / ChangeInterval);
        if (m_Render != null)
        {
            m_bHaveColor = m_Render.material.HasProperty("_Color");
            m_bHaveTintColor = m_Render.material.HasProperty("_TintColor");
            if (m_bHaveColor)
                m_Render.material.SetVector("_Color", (Vector4)ReturnColor);
            if (m_bHaveTintColor)
                m_Render.material.SetVector("_TintColor", (Vector4)ReturnColor);
        }
        m_fIntervalTime += Time.deltaTime;
        if (m_fIntervalTime >= ChangeInterval)
        {
            // Resetting to zero instead of subtracting the interval drops any overshoot, so a step
            // can last slightly longer than ChangeInterval.
            m_fIntervalTime = 0.0f;
            m_iCurrentIndex++;
        }
    }
}
