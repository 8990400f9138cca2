///
///docu UI_Grid 的帮助类，以便生成物品获取途径
///

public class ItemPathGrid : UI_LoopGrid<ItemPathIcon, int> { }
