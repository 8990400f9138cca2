/*
 * Swaps between two views on toggle: selection hides every title object, shows _ActionGo and hides
 * _ActivityItem, while deselection reverses the two views without touching the titles.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_ActivityMounthAward : MonoBehaviour
{
    [SerializeField]
    private GameObject _ActivityItem;
    [SerializeField]
    private GameObject _ActionGo;
    [SerializeField]
    List<GameObject> m_LstGobjTittle = new List<GameObject>();

    void Init()
    {
        for (int i = 0; i < m_LstGobjTittle.Count; i++)
        {
            m_LstGobjTittle[i].SetActiveEx(false);
        }

    }

    public void OnToggle(bool value)
    {
        if (value)
        {
            Init();
        }
        _ActionGo.SetActiveEx(value);
        _ActivityItem.SetActiveEx(!value);
    }

    public void BtnOnPay()
    {
    }

    public void BtnAward()
    {

    }
}
