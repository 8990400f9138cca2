/*
 * Attribute definition row: value range and start value, formula strings, a flag for whether a
 * positive value is a debuff, display priority, format and scale, and pet display strings.
 */
using System.Collections.Generic;

public class AttrInfoData
{
    public AttrType attrType;
    public string name;
    public int minValue;
    public int maxValue;
    public int initValue;
    public List<string> listAttachFormula = new List<string>();
    public bool positiveIsDebuff;
    public int showPriority;
    public string powerMappingsTag;
    public string equipShowFormat;
    public int equipShowScale;
    public string petColor;
    public string petIcon;
    public string specialStr;
}
