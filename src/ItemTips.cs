/*
 * Shows a tooltip for an item and places it next to the clicked widget. Both Init overloads run
 * CanShow first. CanShow uses ShowEquipSetName to set CanChangeLabel, which is true for equipment
 * with a set attribute. That flag then picks the description label and background used by InitTip,
 * ReTipBackHeight and Reposition, so CanShow must run before InitTip. SetBagNum adds a
 * compose-progress line for items that need pieces. Reposition moves the tooltip under the scene
 * camera and anchors it beside the widget according to the widget's screen quadrant.
 */
using UnityEngine;
using clientmsg;


public class ItemTips : ItemDes
{
    [SerializeField]
    private ItemIcon _ItemIcon;             /// 物品图标
    [SerializeField]
    private UILabel _LabelItemName;         /// 物品名称
    [SerializeField]
    private UILabel _LabelDes;              /// 描述
    [SerializeField]
    private UIWidget _TipTopWidget;         /// 上部提示Widegt
    [SerializeField]
    private UIWidget _TipBackWidget;        /// 背景提示
    [SerializeField]
    private UILabel m_EquipSetLabel;
    [SerializeField]
    private UILabel m_LabelDse;
    [SerializeField]
    private UIWidget m_spriteBg;
    [SerializeField]
    private UILabel m_LabelBagItemNum;
    /// <summary>
    /// Filled in Reposition just before the pivot change and written back afterwards, so the label
    /// and top widget keep their world positions.
    /// </summary>
    private Vector3 LabelPos;        /// label的位置
    private Vector3 TopWidgetPos;    /// 点击的物品位置
    /// <summary>
    /// Set by CanShow; true only when the item is equipment with a set attribute.
    /// </summary>
    private bool CanChangeLabel;     /// 是否可以修改 背景物体


    /// <summary>
    /// If the item data is missing, this returns after CanShow, leaving the labels toggled but not
    /// filled; num is only passed to the icon.
    /// </summary>
    public void Init(int itemId, UIWidget widget, Camera cameraUI, int num = 0)
    {
        CanShow(itemId);
        var item = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        if (item == null)
            return;

        _ItemIcon.Init(itemId, num);

        InitTip(item, widget, GetNonBagItemDes(itemId), cameraUI);
        SetBagNum(itemId);
        
    }

    /// <summary>
    /// heroid is used only for building the bag-item description.
    /// </summary>
    public void Init(CItem item, UIWidget widget, Camera cameraUI, int heroid = 0)
    {
        CanShow((int)item.ItemID);

        _ItemIcon.Init(item, false, false);

        InitTip(item.ItemData, widget, GetBagItemDes(item, heroid), cameraUI);
        SetBagNum((int)item.ItemID);
    }


    private void SetBagNum(int ItemId)
    {
        var itemdata = CsharpSingleton<DataLoad>.Instance.GetItemData(ItemId);
        if (itemdata == null)
            return;

        // A ComposeNum above zero is the piece count needed to compose. For example, owning 7 of
        // 10 shows a red "7" followed by "/10".
        int num = itemdata.ComposeNum;
        bool hasnum = num > 0;    /// 碎片合成需要的物品数量
        MTExtensions.SetActiveEx(m_LabelBagItemNum, hasnum);
        if (hasnum)
        {
            var needitem = PlayerData.Instance.GetItemNumFromID(ItemId);
            string strcolor;
            if (needitem < num)
                strcolor = "[ff0000]" + needitem.ToString() + "[-]";
            else
                strcolor = "[00ff00]" + needitem.ToString() + "[-]";
            NGUIExtensions.SetTextEx(m_LabelBagItemNum, CsharpSingleton<DataLoad>.Instance.GetClientTips("ItemTips1") + strcolor + "/" + num.ToString());//"合成所需:"
        }
    }

    /// <summary>
    /// 根据是否有套装属性，选择显示的描述Label
    /// </summary>
    /// <param name="itemId">物品id</param>
    private void CanShow(int itemId)
    {
        // Cleared before ShowEquipSetName runs, so the previous item's value does not carry over.
        CanChangeLabel = false;
        /// 装备详情
        ///如果装备有套装属性,赋值  m_EquipSetLabel,并且要将  _LabelDes 设置为可用,其他 m_LabelDse设置为 false
        ///如果装备没有套装属性 则不做改变
        MTExtensions.SetActiveEx(m_LabelDse, false);
        MTExtensions.SetActiveEx(_LabelDes, false);
        ShowEquipSetName(itemId);
        if (CanChangeLabel)
        {
            MTExtensions.SetActiveEx(_LabelDes, true);
        }
        else
        {
            MTExtensions.SetActiveEx(m_LabelDse, true);
        }
    }

    private void ShowEquipSetName(int itemID)
    {
        // The set-name label is hidden first and shown again only when both the equipment data and
        // its SetAttr exist.
        MTExtensions.SetActiveEx(m_EquipSetLabel.gameObject, false);
        var equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(itemID);
        if (equipData == null)
            return;
        if (equipData.SetAttr == null)
            return;

        MTExtensions.SetActiveEx(m_EquipSetLabel.gameObject, true);
        CanChangeLabel = true;
        NGUIExtensions.SetTextEx(m_EquipSetLabel, equipData.SetAttr.SetName);
    }


    /// <summary>
    /// 根据ugi物体位置，和ugi摄像机，重新刷新tip的位置
    /// </summary>
    private void InitTip(ItemData Item, UIWidget widget, string DesText, Camera cameraUI)
    {
        NGUIExtensions.SetTextEx(_LabelItemName, Item.Name);
        if (CanChangeLabel)
        {
            NGUIExtensions.SetTextEx(_LabelDes, DesText);
            ReTipBackHeight(_TipBackWidget);
        }
        else
        {
            NGUIExtensions.SetTextEx(m_LabelDse, DesText);
            ReTipBackHeight(m_spriteBg);
        }
        // Runs after the text and background height are set, because the bottom offset in
        // Reposition depends on that height.
        Reposition(widget, cameraUI);
    }

    /// <summary>
    /// 根据Label高度，反算tip 背景板高度
    /// </summary>
    /// <param name="wigdet"></param>
    private void ReTipBackHeight(UIWidget wigdet)
    {
        if (CanChangeLabel)
        {
            // Background height is the top part plus the label plus extra lines: 2.5 lines with
            // the set label, 1.25 without. For example, top 60, label 40, fontSize 20 and spacingY
            // 4 with the set label gives 60 + 40 + 60 = 160.
            wigdet.height = _TipTopWidget.height + _LabelDes.height + (int)((_LabelDes.fontSize + _LabelDes.spacingY) * 2.5f);
        }
        else
        {
            wigdet.height = _TipTopWidget.height + m_LabelDse.height + (int)((m_LabelDse.fontSize + m_LabelDse.spacingY) * 1.25f);
        }
    }

    /// <summary>
    /// 重新摆放位置
    /// </summary>
    /// <param name="wigdet">点击物品的ugi控件</param>
    /// <param name="cameraUI">ugi摄像机</param>
    private void Reposition( UIWidget wigdet, Camera cameraUI)
    {
        if (null == wigdet) 
            return;

        var CameraToggle = SceneCommon.Instance.Camera;
        if (null == CameraToggle) 
            return;

        // Reparented under the scene camera with unit scale, so the conversion below places it in
        // that camera's space.
        transform.parent = CameraToggle.transform;
        transform.localScale = Vector3.one;

        if (CanChangeLabel)
        {
            LabelPos = _LabelDes.transform.position;
        }
        else
        {
            LabelPos = m_LabelDse.transform.position;
        }
        
        TopWidgetPos = _TipTopWidget.transform.position;

        var uiwidget = GetComponent("UIWidget") as UIWidget;
        if (null == uiwidget) 
            return;
        
        Vector3 cen = wigdet.worldCenter;
        Vector3[] corners = wigdet.worldCorners;

        // The screen position of the widget's centre decides the quadrant; a centre exactly on a
        // midline takes the first matching branch.
        Vector3 pos = cameraUI.WorldToScreenPoint(cen);	/// 点击物体的屏幕坐标

        /// 判断点击物体在屏幕坐标的哪一个象限
        if (pos.x <= Screen.width / 2 && pos.y <= Screen.height / 2)
        {
            // Widgets in the left half anchor the tooltip at worldCorners[3], the bottom-right
            // corner, so it opens to the right. Widgets in the right half use worldCorners[0], the
            // bottom-left corner, so it opens to the left. The pivot makes the tooltip open upward
            // in the lower half and downward in the upper half.
            uiwidget.pivot = UIWidget.Pivot.BottomLeft;

            if (CanChangeLabel)
            {
                _LabelDes.transform.position = LabelPos;
            }
            else
            {
                m_LabelDse.transform.position = LabelPos;
            }

            _TipTopWidget.transform.position = TopWidgetPos;
            transform.position = corners[3];
        }
        else if (pos.x <= Screen.width / 2 && pos.y >= Screen.height / 2)
        {
            uiwidget.pivot = UIWidget.Pivot.TopLeft;

            if (CanChangeLabel)
            {
                _LabelDes.transform.position = LabelPos;
            }
            else
            {
                m_LabelDse.transform.position = LabelPos;
            }

            _TipTopWidget.transform.position = TopWidgetPos;
            transform.position = corners[3];
        }
        else if(pos.x >= Screen.width / 2 && pos.y <= Screen.height / 2)
        {
            uiwidget.pivot = UIWidget.Pivot.BottomRight;

            if (CanChangeLabel)
            {
                _LabelDes.transform.position = LabelPos;
            }
            else
            {
                m_LabelDse.transform.position = LabelPos;
            }

            _TipTopWidget.transform.position = TopWidgetPos; 
            transform.position = corners[0];
        }
        else if (pos.x >= Screen.width / 2 && pos.y >= Screen.height / 2)
        {
            uiwidget.pivot = UIWidget.Pivot.TopRight;

            if (CanChangeLabel)
            {
                _LabelDes.transform.position = LabelPos;
            }
            else
            {
                m_LabelDse.transform.position = LabelPos;
            }
            
            _TipTopWidget.transform.position = TopWidgetPos;
            transform.position = corners[0];
        }

        Vector3 temp = Vector3.zero;
        // Converts from cameraUI's world space to the scene camera's world space through viewport
        // coordinates.
        temp = cameraUI.WorldToViewportPoint(transform.position);
        temp = CameraToggle.ViewportToWorldPoint(temp);        
        
        transform.position = temp;

        /// 底部的时候，偏移一个位置
        if (uiwidget.pivot == UIWidget.Pivot.BottomLeft || uiwidget.pivot == UIWidget.Pivot.BottomRight)
        {
            if (CanChangeLabel)
            {
                // The upward shift grows with the square of the background height. For a height of
                // 200 it is 0.00178125 × 200 × 200 + 6 = 77.25.
                transform.localPosition += (0.00178125f * _TipBackWidget.height * (_TipBackWidget.height) + 6f) * Vector3.up;
            }
            else
            {
                // For a height of 200, the shift is 0.00246875 × 200 × 180 − 20 = 68.875.
                transform.localPosition += (0.00246875f * m_spriteBg.height * (m_spriteBg.height - 20) - 20f) * Vector3.up;
            }
        }        
    }
}
