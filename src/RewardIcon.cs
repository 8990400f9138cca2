/*
 * Shows one reward slot either as a 3D model with a star label or as an item icon with a name, an
 * intro tween and an optional effect. SetModel and SetItemIcon each hide the widgets of the other
 * mode, and HideIcon hides everything and destroys the effect. The class is a serializable field
 * container rather than a component, so its references are serialized as part of whichever object
 * holds it.
 */
using System;
using UnityEngine;

[Serializable]
internal class RewardIcon
{
    [SerializeField]
    private GameObject m_GameObject;
    [SerializeField]
    private UILabel m_LabelStar;
    [SerializeField]
    private ItemIcon m_ItemIcon;
    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UITweener m_Tweener;
    private static string[] m_Stars = new string[]
    {
        "/star",
        "/star",
        "/star",
        "/star",
        "/star"
    };
    private GameObject m_Model;
    private GameObject _Efeect;
    public RewardIcon()
    {
    }

    private void SetStars(int star)
    {
        // Star counts from 0 to 5 are shown. A value of 3 yields three copies of the entry joined
        // with no separator, and 0 gives an empty but visible label. Outside that range the label
        // is hidden.
        if (star < 0 || star > RewardIcon.m_Stars.Length)
        {
            this.m_LabelStar.SetActiveEx(false);
        }
        else
        {
            this.m_LabelStar.SetActiveEx(true);
            this.m_LabelStar.SetTextEx(string.Join(string.Empty, RewardIcon.m_Stars, 0, star));
        }
    }

    public void SetModel(GameObject obj, int star)
    {
        if (null == obj)
        {
            return;
        }
        this.m_ItemIcon.SetActiveEx(false);
        this.m_LabelName.SetActiveEx(false);
        // The previous model is detached and destroyed, so only one model is parented here at a
        // time.
        if (null != this.m_Model)
        {
            this.m_Model.transform.parent = null;
            UnityEngine.Object.Destroy(this.m_Model);
        }
        this.m_Model = obj;
        obj.transform.parent = this.m_GameObject.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = Quaternion.identity;
        PSRoleAnim component = obj.GetComponent<PSRoleAnim>();
        if (null != component)
        {
            component.Play("Idle");
        }
        this.m_GameObject.SetActiveEx(true);
        this.SetStars(star);
    }

    public void SetItemIcon(ItemData item, int num, GameObject _effectGo = null)
    {
        if (item == null)
        {
            return;
        }
        this.m_GameObject.SetActiveEx(false);
        this.m_LabelStar.SetActiveEx(false);
        this.m_ItemIcon.Init(item.ItemId, num, 0);
        this.m_ItemIcon.SetActiveEx(true);
        this.m_LabelName.SetTextEx(item.Name);
        this.m_LabelName.SetActiveEx(true);
        // Resetting the tween replays the intro each time an item is shown.
        this.m_Tweener.ResetToBeginning();
        this.m_Tweener.PlayForward();
        if (null == _effectGo)
        {
            return;
        }
        GameObject gameObject = UnityEngine.Object.Instantiate(_effectGo) as GameObject;
        gameObject.transform.parent = this.m_ItemIcon.transform;
        gameObject.transform.localPosition = Vector3.zero;
        // The effect is scaled by 52 and each object GetAllChildren returns is moved to the UI
        // layer, so it renders with the icon.
        gameObject.transform.localScale = Vector3.one * 52f;
        int num2 = LayerMask.NameToLayer("UI");
        foreach (GameObject current in gameObject.GetAllChildren())
        {
            current.layer = num2;
        }
        this._Efeect = gameObject;
    }

    public void HideIcon()
    {
        this.m_GameObject.SetActiveEx(false);
        this.m_ItemIcon.SetActiveEx(false);
        this.m_LabelStar.SetActiveEx(false);
        this.m_LabelName.SetActiveEx(false);
        if (null != this._Efeect)
        {
            UnityEngine.Object.Destroy(this._Efeect);
        }
    }
}
