/*
 * Holds one enchant entry: a top enchant level and, for each of the numbered sets 1 to 5, a
 * material count, gold, ratio, attribute and attribute value. The numbered sets are separate
 * fields, alongside a list of ints.
 */
using System.Collections.Generic;

public class EquipEnchantData
{
    public int EnchantIndex;
    public int MaxEnchantLv;
    public int MatNum1;
    public int GoldNum1;
    public int EnchantRatio1;
    public int EnchantAttr1;
    public int EnchantValue1;
    public int MatNum2;
    public int GoldNum2;
    public int EnchantAttr2;
    public int EnchantValue2;
    public int EnchantRatio2;
    public int MatNum3;
    public int GoldNum3;
    public int EnchantRatio3;
    public int EnchantAttr3;
    public int EnchantValue3;
    public int MatNum4;
    public int GoldNum4;
    public int EnchantAttr4;
    public int EnchantValue4;
    public int EnchantRatio4;
    public int MatNum5;
    public int GoldNum5;
    public int EnchantAttr5;
    public int EnchantValue5;
    public int EnchantRatio5;
    public List<int> m_lstEnchantRation = new List<int>();
}
