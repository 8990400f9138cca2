/*
 * Holds one attribute's live value next to its table data. The constructor looks up the
 * AttrInfoData for the type, uses a default instance when none is found, and seeds both the
 * initial and actual values from its initValue. Callers then change actualValue, and offsetValue
 * and clampActualValue are worked out from it on each read.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class AttrInfo : ICloneable
{
    private AttrType _attrType;                     // 属性类型
    
    private AttrInfoData _attrInfoData;             // 属性对应的读表数据 

    private ObscuredFloat _actualValue;             // 实际数值
    private ObscuredFloat _initValue;               // 初始数值
    
    public AttrInfo(AttrType attrType)
    {
        _attrType = attrType;
        _attrInfoData = CsharpSingleton<DataLoad>.Instance.GetAttrInfoData(attrType);
        // The fallback keeps the name, min, max and formula getters from dereferencing null when
        // the table has no row for this type.
        if( null == _attrInfoData )
        {
            _attrInfoData = new AttrInfoData();
        }

                
        _initValue = _attrInfoData.initValue;
        _actualValue = _attrInfoData.initValue;
    }
    
    // 类型
    public AttrType attrType
    {
        get { return _attrType; }
    }
    
    // 对应的attr名字
    public string name
    {
        get { return _attrInfoData.name; }
    }
    
    // 属性打表的最小值
    public ObscuredInt minValue
    {
        get { return _attrInfoData.minValue; }
    }
    
    // 属性打表的最大值
    public ObscuredInt maxValue
    {
        get { return _attrInfoData.maxValue; }
    }
    
    // 与初始值的偏移量值
    public ObscuredFloat offsetValue
    {
        get { return (float)_actualValue - (float)_initValue; }
    }
    
    // 实际数值 ( 属性实际数值可能小于最小值或者大于最大值 )
    public ObscuredFloat actualValue
    {
        get { return _actualValue; }
        set { _actualValue = value; }
    }
    
    // 限定在一定范围内的值( 毕竟打表里的最大值和最小值是限定的 )
    public ObscuredFloat clampActualValue
    {
        // The bounds are cut to int before clamping. For example, an actual value of 150 with min
        // 0 and max 100 reads as 100.
        get 
        { return Mathf.Clamp((float)_actualValue, (int)minValue, (int)maxValue); }
    }
    
    // 属性形成数值的 逆波兰表达式
    public List<string> listAttachFormula
    {
        get { return _attrInfoData.listAttachFormula; }
    }
    
    // 拷贝
    public object Clone()
    {
        // The copy is rebuilt from the type, so its initial value comes from the table again. Only
        // the actual value is carried over.
        AttrInfo tAttrInfo = new AttrInfo(_attrType);
        tAttrInfo._actualValue = this._actualValue;

        return tAttrInfo;
    }
}
