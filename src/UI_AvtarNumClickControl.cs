/*
 * Stores a number and a handler given to Init; OnAvtarClick later passes that number to the
 * handler when one is set.
 */
using UnityEngine;

/// <summary>
/// 改变形象界面上点击得到数字
/// </summary>
public class UI_AvtarNumClickControl : MonoBehaviour
{
    public delegate void AvtarNumHandler(int index);
    private AvtarNumHandler DelegateClick;
    private int index;
    public void Init(int index, AvtarNumHandler hander)
    {
        this.index = index;
        DelegateClick = hander;
    }

    public void OnAvtarClick()
    {
        if (DelegateClick!= null)
        {
            DelegateClick(index);
        }
    }
}
