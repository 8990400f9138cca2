using System.Collections.Generic;

// an item that stands in the list while locked
public class ListParam<T> : ILockable
{
    List<T> m_List;
    T m_Item;

    public ListParam(List<T> list, T item)
    {
        m_List = list;
        m_Item = item;
    }

    public void Lock()
    {
        m_List.Add(m_Item);
    }

    public void Unlock()
    {
        m_List.Remove(m_Item);
    }
}
