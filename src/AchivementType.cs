/// <summary>
/// Achievement type numbers; only the value 5 is named here.
/// </summary>
public enum AchivementType
{
    AchivementType_5 = 5,
}
