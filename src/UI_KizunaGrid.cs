/// <summary>
/// Loop grid binding KizunaData entries to UI_KizunaCell items, adding nothing to its base.
/// </summary>
public class UI_KizunaGrid : UI_LoopGrid<UI_KizunaCell, KizunaData>
{
}
