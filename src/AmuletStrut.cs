/*
 * Pairs a list of amulet data entries with an integer index, both set by the constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class AmuletStrut {
    public int Index;
    public List<AmuletData> m_lstAmuletData = new List<AmuletData>();

    public AmuletStrut(List<AmuletData> lst, int index) {
        m_lstAmuletData = lst;
        Index = index;
    }
}
