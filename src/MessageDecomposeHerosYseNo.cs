/*
 * Shows a confirmation dialog with a message, a scrollable grid of item icons built from (item ID,
 * count) pairs, and Yes/No buttons. SetText puts the scroll view back at the position captured on
 * first use, fills the label and grid, and stores the callback and its parameter. Either button
 * hides the dialog and destroys the icons, then invokes the stored callback with the answer and
 * that same parameter.
 */
using UnityEngine;
using System.Collections.Generic;


public class MessageDecomposeHerosYseNo : MonoBehaviour
{
    [SerializeField]
    private UILabel m_Label;   
    [SerializeField]
    private UIButton m_ButtonYes;
    [SerializeField]
    private UIButton m_ButtonNo;

    [SerializeField]
    private UIGrid _Grid;
    [SerializeField]
    private ItemIcon _itemIcon;
    [SerializeField]
    private UIPanel m_ScrollView;

    public delegate void DelegateObject(bool yes,object param);
    public DelegateObject CallbackObject;

    private object m_Param;
    private Vector3 startPos;
    private Vector2 clipOffset;
    /// <summary>
    /// startPos and clipOffset are captured once, guarded by this flag, so every later SetText can
    /// scroll the panel back to where it began.
    /// </summary>
    private bool bInit;
    private List<ItemIcon> _listIcons = new List<ItemIcon>();
    private void Awake()
    {
        if (!bInit && m_ScrollView != null)
        {
            startPos = m_ScrollView.transform.GetLocalPos();
            clipOffset = m_ScrollView.clipOffset;
            bInit = true;
        }
    }
	public void SetText(string text, List<KeyValuePair<int, int>> list, bool yesStyle, DelegateObject callback, object param = null)
    {
        if (m_ScrollView != null)
        {
            // Awake has not run if the object was never active before SetText is called, so the
            // start state may still need capturing here.
            if (!bInit)
            {
                startPos = m_ScrollView.transform.GetLocalPos();
                clipOffset = m_ScrollView.clipOffset;
                bInit = true;
            }
            m_ScrollView.transform.SetLocalPos(startPos);
            m_ScrollView.clipOffset = clipOffset;

        }
        m_Label.SetTextEx(text);
        // With yesStyle false only the Yes button is shown, so the dialog acts as a one-button
        // notice.
        if (yesStyle)
        {
            m_ButtonYes.SetActiveEx(true);
            m_ButtonNo.SetActiveEx(true);
        }
        else
        {
            m_ButtonYes.SetActiveEx(true);
            m_ButtonNo.SetActiveEx(false);
        }
        CallbackObject = callback;
        m_Param = param;
        InitItems(list);
	}


    private void InitItems(List<KeyValuePair<int, int>> list)
    {
        ClearGrid();
        if (list.IsNullOrEmpty())
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            // One icon is made per pair: the Key becomes ItemID and the Value becomes ItemNum, so
            // (1001, 5) shows item 1001 with count 5.
            ItemIcon icon = GameObject.Instantiate(_itemIcon) as ItemIcon;
            icon.transform.parent = _Grid.transform;
            icon.transform.localScale = Vector3.one;
            icon.transform.localPosition = Vector3.zero;
            CItem itemIcon = new CItem();
            itemIcon.ItemID = list[i].Key;
            itemIcon.ItemNum = list[i].Value;
            icon.Init(itemIcon);
            _listIcons.Add(icon);
        }
        _Grid.Reposition();
    }


    private void ClearGrid()
    {
        List<Transform> childs = _Grid.GetChildList();
        foreach (var t in childs)
        {
            _Grid.RemoveChild(t);
            // Detaching before Destroy matters because Destroy only takes effect at the end of the
            // frame; without it, a Reposition in the same frame would still lay out the old icons.
            t.transform.parent = null;
            GameObject.Destroy(t.gameObject);
        }
        _listIcons.Clear();
    }


    /// <summary>
    /// The dialog is hidden and its grid cleared before the callback, so the callback can open it
    /// again with a new item list.
    /// </summary>
    public void OnButtonYes()
    {
        this.SetActiveEx(false);
        ClearGrid();
        if (CallbackObject != null)
        {
            CallbackObject(true, m_Param);
        }
    }


    public void OnButtonNo()
    {
        this.SetActiveEx(false);
        ClearGrid();
        if (CallbackObject != null)
        {
            CallbackObject(false, m_Param);
        }
    }
}
