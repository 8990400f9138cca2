/*
 * Keeps a UI icon over a world object. It projects m_Target to screen space through the main
 * camera, then back into the space of the UI camera found among its parents. This runs on enable
 * and on each Reposition call. It also shows or hides a first-time tip, and hides the icon below a
 * player level.
 */
using UnityEngine;

public class MainCityIcon : MonoBehaviour
{
    [SerializeField]
    private Transform m_Target;

    [SerializeField]
    private GameObject m_FirstTip;

    private Camera m_Camera;
    private Camera m_UICamera;

    private GameObject m_obj;

    private void Awake()
    {
        m_obj = gameObject;

        m_Camera = Camera.main;

        // If GetComponentInParent finds nothing, the first entry of GetComponentsInParent is tried
        // instead.
        m_UICamera = GetComponentInParent<Camera>();
        if (null == m_UICamera)
        {
            Camera[] cs = GetComponentsInParent<Camera>();
            if (cs.Length > 0)
            {
                m_UICamera = cs[0];
            }
        }
    }

    private void OnEnable()
    {
        Reposition();
    }

    public void ShowFirstTip(bool show)
    {
        m_FirstTip.SetActiveEx(show);
    }

    public bool IsShowFirstTip()
    {
        return m_FirstTip.activeSelf;
    }
 
    public void Reposition()
    {
        if (null == m_Target)
        {
            return;
        }

        if (null == m_Camera)
        {
            return;
        }

        if (null == m_UICamera)
        {
            return;
        }

        Vector3 screenPosition = m_Camera.WorldToScreenPoint(m_Target.position);
        Vector3 worldPoint = m_UICamera.ScreenToWorldPoint(screenPosition);
        // A point with negative z after the round trip hides the icon instead of placing it.
        if (worldPoint.z < 0)
        {
            m_obj.SetActiveEx(false);
        }
        else
        {
            // Converts into the UI camera's local space and flattens z, so the icon sits on the UI
            // plane.
            Vector3 localposition = m_UICamera.transform.worldToLocalMatrix.MultiplyPoint(worldPoint);
            localposition.z = 0;
            this.transform.localPosition = localposition;
        }
    }

    public void LockLevel(int level)
    {
        // Shows the icon only once the player's level reaches the given level.
        this.SetActiveEx(PlayerData.Instance.Level >= level);
    }
}
