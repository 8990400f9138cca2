using System.Collections.Generic;

// The configured base and growth of each attribute; an attribute is added when first written.
public class CfgHeroAttrInfo
{
    private Dictionary<AttrType, CfgAttrInfo> m_Attrs = new Dictionary<AttrType, CfgAttrInfo>();

    public CfgAttrInfo this[AttrType type]
    {
        get
        {
            CfgAttrInfo attr = GetAttrInfo(type);
            if (attr == null)
            {
                attr = new CfgAttrInfo();
                m_Attrs[type] = attr;
            }
            return attr;
        }
    }

    public CfgAttrInfo GetAttrInfo(AttrType type)
    {
        CfgAttrInfo attr = null;
        m_Attrs.TryGetValue(type, out attr);
        return attr;
    }
}
