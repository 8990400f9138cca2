/*
 * A recycling grid for an NGUI scroll panel: only the cells whose rectangle overlaps the panel's
 * clip area hold an Item, and the rest go back to a pool. dataList holds every entry, and itemList
 * maps a data index to the Item currently showing it. Init, SetCellSize and MaxPerLine reset the
 * panel to its start position, resize the container and call Reposition. The panel's clip-move
 * event also calls Reposition on every scroll. Insert and remove shift the keys of live items
 * before changing dataList, so each item stays paired with its data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static ScrollViewMovement;


#region 用于UI界面多项循环实现代码
public class UI_LoopGrid<Item, Data> : MonoBehaviour where Item : MonoBehaviour
{
    #region LoopGrid type define
    /// <summary>
    /// Key/value pair kept in a plain list, so every lookup in itemList is a linear scan over the
    /// live items.
    /// </summary>
    public class Entry<TValue>
    {
        public Entry() { }
        public Entry(int key, TValue value)
        {
            Key = key;
            Value = value;
        }
        public int Key;
        public TValue Value;
    }

    //Item初始化代理Handle
    public delegate void DelegateHandler(Item item, Data data);
    #endregion
    #region var define
    //Item前制体
    [SerializeField]
    Item itemPrefab = default(Item);
    //Item容器
    [SerializeField]
    UIWidget itemParent = default(UIWidget);
    //Item滚动框
    [SerializeField]
    UIPanel panel = default(UIPanel);
    //Item初始化代理
    DelegateHandler OnItemInit;
    //左右padding,正区域边界，右下区域边界
    [SerializeField]
    private int paddingWidth = 0;
    [SerializeField]
    private int paddingHeight = 0;
    //是否已经初始化
    bool binit = false;
    //滚动方向
    public Movement movement = ScrollViewMovement.Movement.UpToDown;
    //以中点为界,如UI_Item的中点为itemPivotOffset= {0.5f,0.5f},左上点为{0.0f,1.0f},右下点为{1.0f,0.0f}
    Vector2 itemPivotOffset = new Vector2(0.5f, 0.5f);
    #endregion

    #region var serializeField
    //剪切容器开始位置
    Vector2 clipOffset = Vector2.zero;
    //容器开始位置
    Vector3 startPos = Vector3.zero;
    //一行或者一列显示Item个数
    [SerializeField]
    private int maxPerLine = 1;
    //单项内容宽度
    [SerializeField]
    int cellWidth = 200;
    //单项内容高度
    [SerializeField]
    int cellHeight = 200;
    #endregion

    #region var hideInInspector
    //Item对应数据
    [HideInInspector]
    public List<Data> dataList = new List<Data>();
    //Item容器
    [HideInInspector]
    //key为dataList的索引值，value为对应的Item
    public List<Entry<Item>> itemList = new List<Entry<Item>>();
    #endregion

    /// <summary>
    /// Hidden items waiting to be reused, handed out in FIFO order. A new instance is created only
    /// when this queue is empty.
    /// </summary>
    private Queue<Item> itemPool = new Queue<Item>();


    /// <summary>
    /// When true, CalculateSize stretches the container to at least the panel's clip size, even
    /// when there are few items.
    /// </summary>
    bool bMinClip = true;


    #region unity 接口
    /// <summary>
    /// Init is guarded by binit because the public setters may run Init before Awake does.
    /// </summary>
    void Awake()
    {
        if (!binit)
            Init();
    }

    /// <summary>
    /// Saves the panel's starting localPosition and clipOffset; the reset paths restore them.
    /// Requires panel and itemPrefab to be assigned. The prefab's widget pivot decides where an
    /// item's origin sits inside its cell.
    /// </summary>
    void Init()
    {
        this.startPos = panel.transform.localPosition;
        this.clipOffset = panel.clipOffset;
        //移动回调
        panel.onClipMove += OnClipMove;
        UIWidget widget = itemPrefab.GetComponent<UIWidget>();
        if (null != widget)
            itemPivotOffset = NGUIMath.GetPivotOffset(widget.pivot);

        binit = true;
    }

    void OnDestroy()
    {
        if (null != panel)
        {
            panel.onClipMove -= OnClipMove;
        }
    }
    void OnClipMove(UIPanel panel)
    {
        Reposition();
    }
    #endregion
    #region used to 
    /// <summary>
    /// Overlap test between the bounding box of the four cell corners and the clip box. A cell that
    /// only touches an edge still counts as visible.
    /// </summary>
    bool IsVisible(ref Vector3 min, ref Vector3 max, ref Vector3 a, ref Vector3 b, ref Vector3 c, ref Vector3 d)
    {
        var minx = Mathf.Min(new float[] { a.x, b.x, c.x, d.x });
        var maxx = Mathf.Max(new float[] { a.x, b.x, c.x, d.x });
        var miny = Mathf.Min(new float[] { a.y, b.y, c.y, d.y });
        var maxy = Mathf.Max(new float[] { a.y, b.y, c.y, d.y });
        if (maxx < min.x)
        {
            return false;
        }
        if (maxy < min.y)
        {
            return false;
        }
        if (minx > max.x)
        {
            return false;
        }
        if (miny > max.y)
        {
            return false;
        }
        return true;
    }

    void Reposition()
    {
        // Refreshes the panel matrix first so that the clip bounds read below match the current
        // scroll position.
        panel.UpdateTransformMatrix();
        var min = Vector3.zero;
        var max = Vector3.zero;
        // Brings the clip bounds into itemParent's local space, the same space the cell positions
        // use. A direct child only needs its offset subtracted; otherwise the bounds go through
        // world space.
        if (itemParent.transform.parent == panel.transform)
        {
            min = new Vector3(panel.mMin.x, panel.mMin.y, 0f) - itemParent.transform.localPosition;
            max = new Vector3(panel.mMax.x, panel.mMax.y, 0f) - itemParent.transform.localPosition;
        }
        else
        {
            var tmpMin = panel.transform.localToWorldMatrix.MultiplyPoint(new Vector3(panel.mMin.x, panel.mMin.y, 0f));
            var tmpMax = panel.transform.localToWorldMatrix.MultiplyPoint(new Vector3(panel.mMax.x, panel.mMax.y, 0f));
            min = itemParent.transform.worldToLocalMatrix.MultiplyPoint3x4(tmpMin);
            max = itemParent.transform.worldToLocalMatrix.MultiplyPoint3x4(tmpMax);
        }
        var pos = Vector3.zero;
        var a = Vector3.zero;
        var b = Vector3.zero;
        var c = Vector3.zero;
        var d = Vector3.zero;
        // Visible indices that have no item yet. They are filled after the loop, so items released
        // during this pass can be reused by the pool.
        var lackPool = new Dictionary<int, Vector2>();
        for (var i = 0; i < dataList.Count; ++i)
        {
            if (movement == Movement.LeftToRight)
            {
                pos.x = i / MaxPerLine * cellWidth;
                pos.y = i % MaxPerLine * -cellHeight;
                pos.x = itemPivotOffset.x * cellWidth + pos.x - paddingWidth;
                pos.y = (itemPivotOffset.y - 1) * cellHeight + pos.y;
            }
            else if (movement == Movement.UpToDown)
            {
                // Example for UpToDown with MaxPerLine 3, 200x200 cells, pivot (0.5, 0.5) and no
                // padding: i=4 is column 1, row 1, so x = 100 + 200 = 300 and y = -100 - 200 =
                // -300.
                pos.x = i % MaxPerLine * cellWidth;
                pos.y = i / MaxPerLine * -cellHeight;
                pos.x = itemPivotOffset.x * cellWidth + pos.x;
                pos.y = (itemPivotOffset.y - 1) * cellHeight + pos.y + paddingHeight;
            }
            else if (movement == Movement.RightToLeft)
            {
                pos.x = i / MaxPerLine * -cellWidth;
                pos.y = i % MaxPerLine * -cellHeight;
                pos.x = (itemPivotOffset.x - 1) * cellWidth + pos.x - paddingWidth;
                pos.y = (itemPivotOffset.y - 1) * cellHeight + pos.y;
            }
            else if (movement == Movement.DownToUp)
            {
                pos.x = i % MaxPerLine * cellWidth;
                pos.y = i / MaxPerLine * cellHeight;
                pos.x = itemPivotOffset.x * cellWidth + pos.x;
                pos.y = itemPivotOffset.y * cellHeight + pos.y - paddingHeight;
            }
            // Turns the pivot-based position back into the cell's left, bottom, right and top
            // edges for the visibility test.
            var leftX = -itemPivotOffset.x * cellWidth + pos.x;
            var downY = -itemPivotOffset.y * cellHeight + pos.y;
            var rightX = leftX + cellWidth;
            var topY = downY + cellHeight;
            a.x = leftX;
            a.y = downY;
            b.x = leftX;
            b.y = topY;
            c.x = rightX;
            c.y = topY;
            d.x = rightX;
            d.y = downY;
            var item = GetItemFromIndex(i);
            if (IsVisible(ref min, ref max, ref a, ref b, ref c, ref d))
            {
                if (null == item)
                {
                    lackPool.Add(i, pos);
                }
                else
                {
                    item.transform.localPosition = pos;
                }
            }
            else
            {
                if (null != item)
                {
                    // The entry is removed before the item is pooled, so the index no longer
                    // points at a hidden item.
                    Remove(i);
                    EnqueueToPool(item);
                }
            }
        }
        foreach (var item in lackPool)
        {
            var pooledItem = DequeueFromPool();
            // The item is filled with data before it is activated and placed, so it is never shown
            // with stale content.
            this.InitItem(pooledItem, dataList[item.Key]);
            pooledItem.SetActiveEx(true);
            pooledItem.transform.localPosition = item.Value;
            SetItem(item.Key, pooledItem);
        }
    }
    #endregion

    #region interface
    /// <summary>
    /// Copies the given data, returns all live items to the pool and scrolls back to the start
    /// position. Null data empties the grid. The handler given here is used for every item set up
    /// later.
    /// </summary>
    public void Init(IEnumerable<Data> dataList, DelegateHandler OnItemInit)
    {
        if (!binit)
            this.Init();
        if (null == dataList)
            this.dataList.Clear();
        else
            this.dataList = new List<Data>(dataList);
        this.OnItemInit = OnItemInit;
        foreach (var item in this.itemList)
            this.EnqueueToPool(item.Value);
        this.itemList.Clear();
        this.panel.transform.localPosition = startPos;
        this.panel.clipOffset = clipOffset;
        CalculateSize();
        Reposition();
    }
    public void Clear()
    {
        // Keeps the current item handler and shows an empty grid.
        Init(new List<Data>(), OnItemInit);
    }
    /// <summary>
    /// Needs a UIScrollView on the panel object. On the first call it adds a UIScrollBar, sets the
    /// fill direction and axis to match movement, and links the bar's onChange to the scroll view.
    /// Later calls reuse that bar and only set its value.
    /// </summary>
    public void ForceScroll(float value)
    {
        if (null == panel)
            return;
        UIScrollView scrollView = panel.GetComponent<UIScrollView>();
        if (null == scrollView)
            return;

        UIScrollBar scrollBar = panel.GetComponent<UIScrollBar>();
        if (null == scrollBar)
        {
            scrollBar = panel.gameObject.AddComponent<UIScrollBar>();

            switch (movement)
            {
                case Movement.LeftToRight:
                    scrollBar.fillDirection = UIProgressBar.FillDirection.LeftToRight;
                    scrollView.horizontalScrollBar = scrollBar;
                    break;
                case Movement.UpToDown:
                    scrollBar.fillDirection = UIProgressBar.FillDirection.TopToBottom;
                    scrollView.verticalScrollBar = scrollBar;
                    break;
                case Movement.RightToLeft:
                    scrollBar.fillDirection = UIProgressBar.FillDirection.RightToLeft;
                    scrollView.horizontalScrollBar = scrollBar;
                    break;
                case Movement.DownToUp:
                    scrollBar.fillDirection = UIProgressBar.FillDirection.BottomToTop;
                    scrollView.verticalScrollBar = scrollBar;
                    break;
            }
            EventDelegate.Add(scrollBar.onChange, scrollView.OnScrollBar);
        }
        scrollBar.value = value;
        //强制刷新，没有这个调用，有可能导致这里调整了pos,但是真正的滚动条实际上的值没有改变。
        scrollView.UpdatePosition();
    }
	public int CellWidht{
		get{return cellWidth;}
	}
	public int CellHeight {
		get{return cellHeight;}
	}
    public void SetCellSize(int w, int h)
    {
        if (!binit)
            Init();
        // Sizes are clamped to at least 1 pixel. Changing them resizes the container and scrolls
        // back to the start.
        cellWidth = Mathf.Max(1, w);
        cellHeight = Mathf.Max(1, h);
        CalculateSize();
        this.panel.transform.localPosition = startPos;
        this.panel.clipOffset = clipOffset;
        Reposition();
    }
    public void MinClipSize(bool minClip)
    {
        // Only stores the flag. It takes effect at the next CalculateSize.
        bMinClip = minClip;
    }
    //最大行/列数
    public int MaxPerLine
    {
        get
        {
            // Never less than 1, which protects the divisions and remainders in Reposition and
            // CalculateSize.
            return Mathf.Max(1, maxPerLine);
        }
        set
        {
            if (!binit)
                Init();
            // Values below 1 or equal to the current count are ignored. Any other change rebuilds
            // the layout from the start position.
            if (value < 1)
                return;
            if (this.MaxPerLine == value)
                return;
            maxPerLine = value;
            CalculateSize();
            this.panel.transform.localPosition = startPos;
            this.panel.clipOffset = clipOffset;
            Reposition();
        }
    }
    #endregion

    #region used to
    void CalculateSize()
    {
        var region = panel.finalClipRegion;
        var itemParent_dataWidth = (int)region.z;
        var itemParent_dataHeight = (int)panel.finalClipRegion.w;
        int w = 0, h = 0;

        if (movement == Movement.LeftToRight || movement == Movement.RightToLeft)
        {
            // Rounds up: 10 items with MaxPerLine 3 gives (10 + 2) / 3 = 4 columns here, or 4 rows
            // in the vertical branch.
            var tempCount = (dataList.Count + MaxPerLine - 1) / MaxPerLine;
            w = tempCount * cellWidth;
            h = MaxPerLine * cellHeight;
        }
        else
        {
            var wCount = (dataList.Count + MaxPerLine - 1) / MaxPerLine;
            w = MaxPerLine * cellWidth;
            h = wCount * cellHeight;
        }
        // Example for UpToDown: 10 items in 200x200 cells gives 600x800. If the clip area is 700
        // wide, the width becomes 700 before the padding is subtracted.
        if (bMinClip)
        {
            if (w < itemParent_dataWidth)
                w = itemParent_dataWidth;
            if (h < itemParent_dataHeight)
                h = itemParent_dataHeight;
        }
        itemParent.SetDimensions(w - paddingWidth, h - paddingHeight);
        // For an inactive hierarchy the collider is resized explicitly here.
        if (!itemParent.gameObject.activeInHierarchy)
            NGUITools.UpdateWidgetCollider(itemParent.gameObject, true);
    }
    Item CreateItem()
    {
        var item = Instantiate(itemPrefab) as Item;
        // Returns null when the instance or itemParent is missing. Otherwise the item is reset to
        // sit at the parent's origin with no rotation and unit scale.
        if (null != item && null != itemParent)
        {
            item.transform.parent = itemParent.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localRotation = Quaternion.identity;
            item.transform.localScale = Vector3.one;
            return item;
        }
        return null;
    }

    void InitItem(Item item, Data data)
    {
        if (null != OnItemInit)
            OnItemInit(item, data);
    }
    #endregion

    #region interface 
    //若要从dataList中加入,dataList同时必须加入到特定的位置
    //插入项
    public void InsertItem(int newIndex, Data data)
    {
        // Runs from the end backwards, so moving key i to i+1 never overwrites an entry that has
        // not been moved yet. For example, keys 2 and 3 with an insert at 2 become 4 and then 3.
        // The new index gets an item in Reposition if it is visible.
        newIndex = Mathf.Clamp(newIndex, 0, dataList.Count);
        for (var i = dataList.Count - 1; i >= 0; --i)
        {
            if (i >= newIndex && ContainsKey(i))
            {
                SetItem(i + 1, FindItem(i));
                Remove(i);
            }
        }
        dataList.Insert(newIndex, data);
        CalculateSize();
        Reposition();
    }
    //向后插入项
    public void PushItem(Data data)
    {
        // Appends to the end. An item is created only if the new cell falls inside the clip area.
        dataList.Add(data);
        CalculateSize();
        Reposition();
    }
    public void RemoveItem(Data data)
    {
        // IndexOf finds only the first equal entry, so with duplicates the earliest one is
        // removed.
        var dataIndex = dataList.IndexOf(data);
        if (dataIndex < 0)
            return;
        RemoveOfIndex(dataIndex);
    }
    public void RemoveOfIndex(int index)
    {
        index = Mathf.Clamp(index, 0, dataList.Count - 1);
        // Runs in ascending order, so each shift from i to i-1 lands on a key that was already
        // freed. The removed index's item goes to the pool instead of being shifted.
        for (var i = 0; i < dataList.Count; ++i)
        {
            if (ContainsKey(i))
            {
                if (i == index)
                {
                    EnqueueToPool(FindItem(i));
                    Remove(i);
                }
                else if (i > index)
                {
                    SetItem(i - 1, FindItem(i));
                    Remove(i);
                }
            }
        }
        dataList.RemoveAt(index);
        CalculateSize();
        Reposition();
    }

    /// <summary>
    /// Returns null when the data is not in the list, or when its cell is scrolled out of view and
    /// has no item.
    /// </summary>
    public Item GetItem(Data data)
    {
        var dataIndex = dataList.IndexOf(data);
        if (dataIndex < 0)
            return default(Item);
        return GetItemFromIndex(dataIndex);
    }

    public Item GetItemFromIndex(int index)
    {
        var entry = FindEntry(index);
        if (null == entry)
            return default(Item);
        return entry.Value;
    }
    #endregion

    #region pool used to
    Item DequeueFromPool()
    {
        if (itemPool.Count == 0)
        {
            return CreateItem();
        }
        else
        {
            return itemPool.Dequeue();
        }
    }

    void EnqueueToPool(Item item)
    {
        // Pooled items are hidden. Reposition reactivates them when they are handed out again.
        item.SetActiveEx(false);
        itemPool.Enqueue(item);
    }
    #endregion

    #region itemList used to
    bool ContainsKey(int key)
    {
        var entry = FindEntry(key);
        if (null == entry)
            return false;
        return true;
    }

    bool Remove(int key)
    {
        var entry = FindEntry(key);
        if (null == entry)
            return false;
        return itemList.Remove(entry);
    }

    Entry<Item> FindEntry(int key)
    {
        for (var i = 0; i < itemList.Count; ++i)
        {
            var entry = itemList[i];
            if (entry.Key == key)
                return entry;
        }
        return null;
    }

    Item FindItem(int key)
    {
        for (var i = 0; i < itemList.Count; ++i)
        {
            var entry = itemList[i];
            if (entry.Key == key)
                return entry.Value;
        }
        return default(Item);
    }

    void SetItem(int key, Item item)
    {
        var entry = FindEntry(key);
        if (null == entry)
        {
            // Adds a new entry if the key is absent, otherwise replaces that entry's item. Each
            // key therefore appears at most once in itemList.
            itemList.Add(new Entry<Item>(key, item));
        }
        else
        {
            entry.Value = item;
        }
    }
    #endregion
}
#endregion
