/// <summary>
/// Sort kinds with implicit values: None 0, BagSort 1, DecomposeSort 2.
/// </summary>
public enum SortType
{
    None,
    BagSort,
    DecomposeSort,
}
