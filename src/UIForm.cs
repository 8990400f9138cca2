/*
 * Registers the form with UIManager under its inspector-set UIID in Awake; subclasses override
 * OnShowForm to receive extra data.
 */
using UnityEngine;

public class UIForm : MonoBehaviour
{
    [SerializeField]
    private UIFlag m_UIID;
    public UIFlag UIID
    {
        get { return m_UIID; }
    }

    void Awake()
    {
        CsharpSingleton<UIManager>.Instance.RegisterUI(UIID, this);
    }

    public virtual void OnShowForm(object exData)
    {
    }
}
