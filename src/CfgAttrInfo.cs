/// <summary>
/// Holds one attribute's configured base value and its growth value.
/// </summary>
public class CfgAttrInfo
{
    public float baseValue;
    public float growValue;
}
