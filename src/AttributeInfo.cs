// One attribute change of a status: a flat value and a percent (in ten-thousandths), each growing
// by its Add part per level above 1.
public class AttributeInfo
{
    public int index;
    public int percent;
    public int value;
    public int percentAdd;
    public int valueAdd;

    public AttributeInfo(int index, int percent, int value, int percentAdd, int valueAdd)
    {
        this.index = index;
        this.percent = percent;
        this.value = value;
        this.percentAdd = percentAdd;
        this.valueAdd = valueAdd;
    }

    public bool isPositive
    {
        get { return value > 0 || percent > 0; }
    }

    public bool isNegative
    {
        get { return value < 0 || percent < 0; }
    }

    public int GetCurValue(int level)
    {
        return value + valueAdd * (level - 1);
    }

    public int GetCurPercent(int level)
    {
        return percent + percentAdd * (level - 1);
    }
}
