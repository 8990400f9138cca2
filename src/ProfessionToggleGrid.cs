/// <summary>
/// Specializes UI_LoopGrid with ProfessionToggleIcon items, each bound to an int profession type.
/// </summary>
public class ProfessionToggleGrid : UI_LoopGrid<ProfessionToggleIcon,int>
{
}
